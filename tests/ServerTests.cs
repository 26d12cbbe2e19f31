/*
 * Runs the game against a GameServer inside the test process and checks what it posts and shows.
 * Each test gets its own server, and the game is pointed at it through environment variables.
 * Tests call Menu first, drive the UI by element names, and use Until to wait for replies arriving
 * on other threads. Dispose stops the server and clears the variables.
 */
using System;
using System.Linq;
using System.Threading;
using ArmoredCarServer;
using iGUI;
using UnityEngine;
using Xunit;

// The menu with the stand-in game server running in this process on a free port.
public abstract class ServerTest : GameTest, IDisposable
{
	protected readonly GameServer server = new GameServer();

	protected ServerTest()
	{
		server.Start(0);
		Environment.SetEnvironmentVariable("ARMOREDCAR_SERVER", server.Url);
		// Clearing the player id leaves each test signed out unless it sets one, as the backup
		// tests do.
		Environment.SetEnvironmentVariable("ARMOREDCAR_FB_USER", null);
	}

	// a new run of the game on the saves (a new process: gpic fetches its list again)
	protected void Menu()
	{
		// Clearing the flag makes the restarted game run its init again instead of keeping the
		// previous run's.
		gpic.g_b_InitDone = false;
		Game.Start();
		Game.Frames(30);
		// Each dialog is dismissed only when it shows, so Menu works whichever ones appear.
		if (E("container18").enabled) Run("click button1");
		Until(() => !E("container1").enabled && !E("container17").enabled);
		if (E("container25").enabled) Run("click button61");
		if (E("container30").enabled) Run("click button87");
		Game.Frames(5);
	}

	protected static iGUIElement E(string name) { return Game.Element(name); }

	// frames until the condition holds (the server answers on other threads)
	protected static void Until(Func<bool> done)
	{
		// Polls for up to 600 frames with a 2 ms pause each; the final Assert fails the test if
		// the condition never held.
		for (int i = 0; i < 600 && !done(); i++)
		{
			Game.Frames(1);
			Thread.Sleep(2);
		}
		Assert.True(done());
	}

	protected GameServer.Post[] Posts(string endpoint)
	{
		// Copies to an array while holding the lock, so callers can index the result after it is
		// released.
		lock (server) return server.Data.Posts.Where(p => p.Endpoint == endpoint).ToArray();
	}

	// back from a race with a prize: the name asked, then the score posted
	protected void RaceScore(string name, int score, int car)
	{
		// These values stand in for a finished race. The tests expect the posted total to be 100
		// above score: 5000 posts 5100 and shows 5,100.
		XML_DB.g_lis_GV_I[18].nValue = score;
		XML_DB.g_lis_GV_I[33].nValue = car;
		XML_DB.g_lis_GV_I[49].nValue = 100;
		XML_DB.g_lis_GV_I[44].nValue = 1;
		Until(() => E("container19").enabled);
		Run("type textfield1 " + name, "click button42");
		Until(() => Posts("postindiv.php").Length > 0);
	}

	/// <summary>
	/// Declared with new and listed under IDisposable, so this is the Dispose that gets called; it
	/// chains to GameTest's.
	/// </summary>
	public new void Dispose()
	{
		server.Stop();
		Environment.SetEnvironmentVariable("ARMOREDCAR_SERVER", null);
		Environment.SetEnvironmentVariable("ARMOREDCAR_FB_USER", null);
		base.Dispose();
	}
}

[Collection("game")]
public class ServerTests : ServerTest
{
	[Fact]
	public void RankingBoardListsTwoPlayersBestFirstWithTheirCars()
	{
		Menu();
		RaceScore("Ann", 5000, 2);
		// A separate save folder makes the second run a different player, so the board gets two
		// entries.
		Environment.SetEnvironmentVariable("ARMOREDCAR_SAVE_DIR", System.IO.Path.Combine(saveDir, "bob"));
		Menu();
		RaceScore("Bob", 9000, 3);
		Until(() => E("container11").enabled);
		Run("click button15", "click button11", "click button6");
		Until(() => !E("dropDownList1").passive);
		Run("select dropDownList1 14");
		Until(() => E("label195").enabled);
		Assert.Equal(new[] { "Bob", "Ann" }, new[] { E("label194").label.text, E("label195").label.text });
		Assert.Equal(new[] { "9,100", "5,100" }, new[] { E("label204").label.text, E("label205").label.text });
		Assert.Equal("car/rank_car3", E("image250").image.name);
		// the board chosen stays chosen when the ranking opens again
		Until(() => !E("dropDownList1").passive);
		// Closing and reopening the ranking must keep index 14 selected.
		Run("click button49", "click button6");
		Assert.Equal(14, ((iGUIDropDownList)E("dropDownList1")).selectedIndex);
	}

	[Fact]
	public void TheDailyBoardTellsTheHoursLeftInTheDayAlsoLateInTheServersDay()
	{
		// 86400 × 20000 is a midnight, plus 20.5 hours; the next 16:00 is 19.5 hours away, shown
		// as 19.
		server.Now = () => 86400L * 20000 + 20 * 3600 + 1800;	// 20:30: the day ends at 16:00
		Menu();
		Until(() => XML_DB.g_lis_GV_LG[2].lValue != 0);
		Run("click button6");
		Assert.StartsWith("Day ends in 19 \" ", E("label50").label.text);
	}

	[Fact]
	public void ScoreAfterARaceAndStatsAfterAPurchaseArePostedAndTheRegionStored()
	{
		Menu();
		RaceScore("Ann", 5000, 2);
		Assert.Equal(new[] { "Ann", "5100", "2" }, new[] { "name", "tscore", "carid" }.Select(k => Posts("postscoret3.php")[0].Fields[k]));
		Assert.Equal(new[] { "race", E("label52").label.text }, new[] { "type", "daily" }.Select(k => Posts("postindiv.php")[0].Fields[k]));
		Until(() => XML_DB.g_str_Region == "US");
		Assert.Equal(10001, (int)XML_DB.g_lis_GV_I[25].nValue);
		// a track bought with coins: the stats go up without asking the name again
		Until(() => E("container11").enabled && !E("container19").enabled);
		Run("drag intHorizontalSlider1 2", "click button68");
		Until(() => Posts("postothert3.php").Length > 0 && !E("container19").enabled);
		Assert.Equal(new[] { "10001", "Ann", "1" }, new[] { "uid", "name", "scenes" }.Select(k => Posts("postothert3.php")[0].Fields[k]));
	}

	[Fact]
	public void CloudBackupThenChangedProgressThenRestoreBringsItBack()
	{
		Environment.SetEnvironmentVariable("ARMOREDCAR_FB_USER", "fb-ann");
		Menu();
		Run("click button65", "click button140");
		Until(() => E("label225").label.text == "Backup done");
		// Changing the coins after the backup gives the restore something to undo. Setting the
		// flag refreshes the labels, so the last check sees them return to 10,000.
		XML_DB.g_lis_GV_I[0].nValue = 1;
		XML_DB.g_b_Req_Money_Label_Update = true;		// the labels show 1 coin
		Run("click button141");
		Until(() => E("label225").label.text == "Restore done");
		Assert.Equal(10000, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal("10,000", E("label4").label.text);
	}

	[Fact]
	public void BackupWithoutASignedInPlayerSendsNothing()
	{
		Menu();
		Run("click button65", "click button140");
		Game.Frames(20);
		// With no player id, nothing is posted, the button stays usable, and one login failure is
		// counted.
		Assert.Empty(Posts("databackup.php"));
		Assert.True(E("button140").enabled);
		Assert.Equal(1, welvitra_fb_work.g_n_loginFail);
	}

	[Fact]
	public void GameInitStoresServerTimeAndStoreLinksAndTellsOfANewVersion()
	{
		server.Now = () => 2000000000;
		server.Version = "1.2.0";
		Menu();
		Until(() => XML_DB.g_strGoogleLink == server.LinkGoogle);
		Assert.Equal(server.LinkIOS, XML_DB.g_strIOSLink);
		// Ticks divided by 10^7 gives local seconds. The stored offset must bring them within ten
		// seconds of the server's 2000000000.
		Assert.InRange(System.DateTime.Now.Ticks / 10000000 + XML_DB.g_lis_GV_LG[2].lValue, 2000000000L, 2000000010L);
		Assert.Equal("Version 1.2.0 is out", E("label57").label.text);
		Run("click button57");
		Assert.Equal(server.LinkGoogle, Application.lastOpenedURL);
	}

	[Fact]
	public void AFailedScorePostIsSentAgainWithTheRetryButton()
	{
		Menu();
		// Clearing the address makes the score post fail, which shows the retry button. Restoring
		// it before the click lets the retry reach the server.
		Environment.SetEnvironmentVariable("ARMOREDCAR_SERVER", null);
		XML_DB.g_lis_GV_I[49].nValue = 100;
		XML_DB.g_lis_GV_I[44].nValue = 1;
		Until(() => E("container19").enabled);
		Run("type textfield1 Ann", "click button42");
		Until(() => E("button41").enabled && E("image203").enabled);
		Environment.SetEnvironmentVariable("ARMOREDCAR_SERVER", server.Url);
		Run("click button41");
		Until(() => Posts("postindiv.php").Length > 0);
		Assert.Equal("Ann", Posts("postscoret3.php")[0].Fields["name"]);
	}
}
