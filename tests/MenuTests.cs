/*
 * Brings the game from its splash to the main menu and checks what the player sees there, mostly
 * through element visibility, label texts and XML_DB game values. ToMenu is the shared entry point
 * for this class and the other menu and lobby tests: it picks sound on, waits out the opening, and
 * closes the language and daily-reward dialogs only when they show. That way it works both on a
 * first start and on later ones. Tests that call Restart check what survives into the next start.
 */
using UnityEngine;
using Xunit;

// The menu screen (level 1) as a player uses it: start, sound, language, exit, item shop, FBs, daily reward.
[Collection("game")]
public class MenuTests : GameTest
{
	/// <summary>
	/// These are the same lookups as in the garage tests: a game value by index, whether a named
	/// iGUI element is enabled, and its label text.
	/// </summary>
	static int GV(int n) { return XML_DB.g_lis_GV_I[n].nValue; }
	static bool On(string name) { return Game.Element(name).enabled; }
	static string Text(string name) { return Game.Element(name).label.text; }

	// from the splash to the main menu: sound on, then the first-start dialogs (language, daily reward) closed
	public static void ToMenu()
	{
		// Ten frames after the start bring up the sound choice, container18, as the sound test
		// checks.
		Game.Start();
		Game.Frames(10);
		// button1 picks sound on, which plays the sfx0 click checked below; 200 frames let the
		// opening end.
		Game.Run("click button1");
		Game.Frames(200);
		// The language dialog shows only while no language has been chosen, so it is closed only
		// if present; one more frame lets the daily reward dialog appear before it is checked.
		if (On("container25")) Game.Run("click button61");
		Game.Frames(1);
		if (On("container30")) Game.Run("click button87");
	}

	[Fact]
	public void MenuOpensOnTheMainMenuAfterTheOpening()
	{
		// The last one-shot is cleared so the assertion sees only sounds played from here on.
		AudioSource.lastOneShot = null;
		ToMenu();
		Assert.Equal("sfx0", AudioSource.lastOneShot?.name);		// the click's sound, sound on
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(On("container2") && !Game.Element("container2").passive);
		Assert.False(On("container1"));
		// The progress bar at 100 shows that loading finished.
		Assert.Equal(100f, ((iGUI.iGUIProgressBar)Game.Element("progressBar2")).value);
		Assert.Equal("PLAY", Text("button98"));
		// The coin label groups thousands with "#,0", for example 12345 shows as "12,345".
		Assert.Equal(GV(0).ToString("#,0"), Text("label4"));
		// no server: the ranking day starts as the server counts it (seconds since 1970)
		Assert.Equal(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400 * 86400, (long)GV(32));
	}

	[Fact]
	public void SoundChoiceSetsVoiceAndMusicThenTheOpeningFollows()
	{
		AudioSource.lastOneShot = null;
		Game.Start();
		Game.Frames(10);
		Assert.True(On("container18"));
		// button2 picks sound off, which leaves both sound values, GV(13) and GV(14), at 0.
		Run("click button2");
		Assert.Equal(0, GV(13));
		Assert.Equal(0, GV(14));
		Assert.True(On("container17"));
		Game.Frames(200);
		Assert.False(On("container17") || On("container18") || On("container1"));
		Assert.True(On("container2"));
		// With sound off, the music is not playing, and a menu click plays no one-shot.
		Assert.False(Object.FindObjectOfType<iGUICode_World>().bgmMusic.isPlaying);
		Run("click button98");
		Assert.Null(AudioSource.lastOneShot);
	}

	[Fact]
	public void FlagChangesEveryTextAndOkKeepsTheLanguage()
	{
		// a first launch left before the opening: the language question comes at the next one
		Game.Start();
		Game.Frames(13);
		// The restart comes before the first start reached the menu, so the language question was
		// never answered and shows after this start's opening.
		Restart();
		Game.Frames(10);
		Run("click button1");
		Game.Frames(200);
		Assert.True(On("container25"));
		// The dialog is answered and the daily reward closed, then button62 opens the language
		// dialog again from the menu.
		Run("click button61", "click button87");
		Run("click button62");
		Assert.True(On("container25"));
		Run("click image47", "click button61");
		// Every text switches to the flag's language; a text without a translation keeps its
		// English.
		Assert.Equal("開始", Text("button98"));
		Assert.Equal("FREE COINS", Text("button70"));		// no translation: the English text
		// The chosen flag is drawn fully opaque.
		Assert.Equal(1f, Game.Element("image47").opacity);
		Restart();
		ToMenu();
		// After a restart the language code is still BIG5, so the choice was saved.
		Assert.Equal("BIG5", XML_DB.g_str_Lang);
		Assert.Equal("車庫", Text("button5"));
	}

	[Fact]
	public void ExitAsksNoStaysYesQuits()
	{
		// The quit flag is cleared before and after, so a value left by another test can neither
		// pass nor fail this one.
		Application.quitRequested = false;
		ToMenu();
		Run("click button10");
		// While the exit dialog shows, the main menu is passive; No clears both.
		Assert.True(On("container26") && Game.Element("container2").passive);
		Run("click button64");
		Assert.False(On("container26") || Game.Element("container2").passive);
		Assert.False(Application.quitRequested);
		Run("click button10", "click button63");
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
	}

	[Fact]
	public void ItemShopShowsStocksAndAnItemsDetail()
	{
		ToMenu();
		Run("click button4");
		Assert.True(On("container9"));
		// The shop's stock labels mirror GV(2) and GV(7).
		Assert.Equal(GV(2).ToString(), Text("label8"));
		Assert.Equal(GV(7).ToString(), Text("label175"));
		Run("click button131");
		Assert.True(On("container10"));
		Assert.Equal("Zeus missile", Text("label13"));
		Assert.Equal("In stock: " + GV(6), Text("label15"));
		Run("click button33");
		Assert.True(On("container2") && !On("container9"));
	}

	[Fact]
	public void GarageRankingAndSetUpLeadBackAndTheCarChosenRaces()
	{
		ToMenu();
		// Car 1 is unlocked directly, so the garage can select it without buying.
		XML_DB.lis_CarData[1].nLock = 0;
		Run("click button5", "swipe 180", "click button74", "click button94");
		Assert.True(On("container31") && !On("container32"));
		Run("click button30", "click button6");
		Assert.False(On("container15") || On("button47"));
		Run("click button48");
		// After button48, the drop-down list shows index 1.
		Assert.Equal(1, ((iGUI.iGUIDropDownList)Game.Element("dropDownList1")).selectedIndex);
		Assert.True(On("button47"));
		Run("click button49", "click button7", "click button89");
		Assert.True(On("container2") && !On("container20") && !On("container7"));
		// Back on the main menu, button42 takes no click.
		Assert.Equal("button42 does nothing", Run("click button42"));
		Run("click button98", "click button12", "click button16", "click button134", "click button29");
		// The race started with car 1 shown stores 1 as the owner's selected car.
		Assert.Equal(1, (int)XML_DB.g_lis_Owner[0].nCarSel);
	}

	[Fact]
	public void FBsConvertToCoins()
	{
		ToMenu();
		// The FB count is set to 3, so two can be converted and one is left.
		XML_DB.g_lis_GV_I[23].nValue = 3;
		int coins = GV(0);
		Run("click button70", "click button85");
		Assert.Equal("3", Text("label132"));
		// These clicks lower the amount to convert from 3 to 2.
		Run("click button76", "click image63", "click button75");
		Assert.Equal("2", Text("label132"));
		Run("click button77");
		// Each FB converts at g_lis_BaseValue_I[11] coins; at a rate of 500, two give 1000 coins,
		// and GV(23) falls from 3 to 1.
		Assert.Equal(coins + 2 * (int)XML_DB.g_lis_BaseValue_I[11].nValue, GV(0));
		Assert.Equal(1, GV(23));
		Assert.Equal(GV(0).ToString("#,0"), Text("label4"));
		Assert.True(On("label136"));
		Run("click button78", "click button82");
		Assert.False(On("container28"));
		// Run returns an empty text when the click took effect, so the menu takes clicks again
		// once the dialog has closed.
		Assert.Equal("", Run("click button4"));
	}

	[Fact]
	public void DailyRewardOnceADayAndShownAgainOnRequest()
	{
		int speed = 0;
		Game.Start();
		// The stock is read after the start but before ToMenu, where the daily reward is granted.
		speed = GV(2);
		ToMenu();
		// The reward amount is kept in GV(37), from 5 to 15, and added to GV(2).
		Assert.Equal(speed + GV(37), GV(2));
		Assert.InRange(GV(37), 5, 15);
		Restart();
		ToMenu();
		Game.Frames(5);
		// A second start on the same day shows no reward dialog and adds nothing.
		Assert.False(On("container30"));
		Assert.Equal(speed + GV(37), GV(2));
		Run("click button88");
		Assert.True(On("container30"));
		Assert.Equal("+" + GV(37), Text("label141"));
		// button88 shows the last reward again, along with the time left until the next one.
		Assert.StartsWith("Next reward in 2", Text("label145"));
	}
}
