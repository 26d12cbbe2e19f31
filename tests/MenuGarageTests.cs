/*
 * Drives the menu with Game.Run clicks, swipes and drags, then checks the saved values in XML_DB:
 * coins in GV(0), cores in GV(22), the lock flags of tracks and cars, and each car's part, weapon
 * and colour levels. Tests of persistence call Restart and then ToMenu again, so a value passes
 * only if it was saved and read back at the next start. Every test begins from MenuTests.ToMenu,
 * which gets past the splash and the first-start dialogs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu's tracks and garage: choose and buy tracks and cars, start a race, car parts, weapons, paint.
[Collection("game")]
public class MenuGarageTests : GameTest
{
	/// <summary>
	/// GV reads the integer game value at index n; tests read it before and after a click to
	/// measure exactly what a purchase took.
	/// </summary>
	static int GV(int n) { return XML_DB.g_lis_GV_I[n].nValue; }
	/// <summary>
	/// On looks up a named iGUI element through Game and reports whether it is enabled, which is
	/// how these tests see which panel or button is showing.
	/// </summary>
	static bool On(string name) { return Game.Element(name).enabled; }
	static string Text(string name) { return Game.Element(name).label.text; }
	static XML_DB.clsCarData Car(int n) { return XML_DB.lis_CarData[n]; }

	[Fact]
	public void TrackBoughtWithCoinsStaysUnlocked()
	{
		MenuTests.ToMenu();
		// Coins are read before the purchase so the assertion below measures exactly the track's
		// price.
		int coins = GV(0);
		Run("click button98", "click button12", "swipe 180");
		// The swipe moved the selection one track on; GV(51) holds the selected track index, the
		// same value RaceTests.Start_Track writes before it loads a track.
		Assert.Equal(1, GV(51));
		Assert.True(On("container11") && On("image108"));
		Run("click button68");
		// The cost comes from the scene table; for example, 10000 coins and a price of 3000 leave
		// 7000.
		Assert.Equal(coins - (int)XML_DB.g_lis_Scene[1].Price, GV(0));
		Assert.Equal(0, (int)XML_DB.lis_SceneData[1].nLock);
		Assert.True(On("button16"));
		// The game starts over, so a lock flag still at 0 shows that the unlock was saved and not
		// only held in memory.
		Restart();
		MenuTests.ToMenu();
		Assert.Equal(0, (int)XML_DB.lis_SceneData[1].nLock);
	}

	[Fact]
	public void TrackAfterALockedTrackCannotBeBought()
	{
		MenuTests.ToMenu();
		// The slider puts the selection on track 2, whose predecessor, track 1, is still locked
		// here.
		Run("click button98", "click button13", "drag intHorizontalSlider1 3");
		Assert.Equal(2, GV(51));
		Assert.True(On("label16"));
		// Run returns this text when a click changes nothing, so the purchase is refused and the
		// lock flag stays 1.
		Assert.Equal("button68 does nothing", Run("click button68"));
		Assert.Equal(1, (int)XML_DB.lis_SceneData[2].nLock);
		Run("touch image285 3");		// the touch arrow back
		Assert.Equal(1, GV(51));
	}

	[Fact]
	public void TrackAndDrivingTypeChosenTheRaceLoads()
	{
		MenuTests.ToMenu();
		// The swipes go to track 1 and back to track 0 before the track is confirmed and a driving
		// type is picked; GV(9) records that pick.
		Run("click button98", "click button12", "swipe 180", "swipe 0", "click button16", "click button135");
		Assert.Equal(1, GV(9));
		Assert.True(On("container7") && On("button29"));
		Run("click button29");
		// The loaded level must be scene 0's, so the selection really ended on track 0.
		Assert.Equal((string)XML_DB.g_lis_Scene[0].strLoadScene, Application.loadedLevelName);
	}

	[Fact]
	public void CarBoughtWithCoinsStaysUnlocked()
	{
		MenuTests.ToMenu();
		int coins = GV(0);
		Run("click button5", "swipe 180");
		Assert.Equal(1, GV(33));
		Assert.True(On("button66"));
		// GV(33) at 1 means car 1 is shown, so this buys car 1; the buy button then hides because
		// the car is owned.
		Run("click button66");
		Assert.Equal(coins - (int)XML_DB.g_lis_Car[1].Price, GV(0));
		Assert.Equal(0, (int)Car(1).nLock);
		Assert.False(On("button66"));
		Restart();
		MenuTests.ToMenu();
		Assert.Equal(0, (int)Car(1).nLock);
		// After the restart, the menu's Car_1 model is visible, so the bought car is the one
		// shown.
		Assert.True(GameObject.Find("Car_1").GetComponent<Renderer>().enabled);
		// a locked car shown last: the race takes the owned car
		Run("click button5", "drag intHorizontalSlider2 5");
		// The race is started after another restart, so the car it uses is whatever the menu
		// chooses at start, not the locked car left on the slider.
		Restart();
		MenuTests.ToMenu();
		Run("click button98", "click button12", "click button16", "click button134", "click button29");
		Game.Frames(5);
		// Single finds the one player-controlled car; its g_n_Car_Sel must be the owned car 1.
		Assert.Equal(1, Object.FindObjectsOfType<RCar2>().Single(c => c.g_bPlayerControl).g_n_Car_Sel);
	}

	// garage, paint shop, engine tab, one level up
	void EngineNextLevel()
	{
		Run("click button5", "click button74", "click button91", "click button101");
		// The panel must be open, or the buy clicks that follow would reach nothing.
		Assert.True(On("container35"));
	}

	[Fact]
	public void PartBoughtWithCoinsIsEquippedAndKept()
	{
		MenuTests.ToMenu();
		int coins = GV(0);
		EngineNextLevel();
		Run("click button103");
		// The coins option costs 2000 here, and both engine fields, nB_Engine and nL_Engine,
		// become 1.
		Assert.Equal(coins - 2000, GV(0));
		Assert.Equal(1, (int)Car(0).nB_Engine);
		Assert.Equal(1, (int)Car(0).nL_Engine);
		Assert.Equal("Top speed:  170 km/h", Text("label1"));
		Restart();
		MenuTests.ToMenu();
		Run("click button5");
		// The top speed label is recomputed from the new level, and it shows the same after a
		// restart, so the level was saved.
		Assert.Equal("Top speed:  170 km/h", Text("label1"));
	}

	[Fact]
	public void PartBoughtWithCoinsAndCoresTakesBoth()
	{
		MenuTests.ToMenu();
		int coins = GV(0), cores = GV(22);
		EngineNextLevel();
		Run("click button104");
		Assert.Equal(coins - 1000, GV(0));
		// This option takes 1000 coins plus the number of cores given by g_lis_BaseValue_I[10].
		Assert.Equal(cores - (int)XML_DB.g_lis_BaseValue_I[10].nValue, GV(22));
		Assert.Equal(1, (int)Car(0).nL_Engine);
	}

	[Fact]
	public void OwnedLowerLevelAppliesAgain()
	{
		MenuTests.ToMenu();
		EngineNextLevel();
		// Level 1 is bought, then button100 steps back to level 0, which is already owned, so
		// button102 offers to apply it with no payment.
		Run("click button103", "click button100");
		Assert.True(On("button102"));
		Run("click button102");
		// Applying lowers only the level in use; nB_Engine stays 1, and button102 hides because
		// level 0 is now in use.
		Assert.Equal(0, (int)Car(0).nL_Engine);
		Assert.Equal(1, (int)Car(0).nB_Engine);
		Assert.False(On("button102"));
	}

	[Fact]
	public void PartTheCoinsDoNotCoverIsRefused()
	{
		MenuTests.ToMenu();
		// Coins are set one short of the 2000 price before the panel opens, so the panel sees the
		// low balance.
		XML_DB.g_lis_GV_I[0].nValue = 1999;
		EngineNextLevel();
		Assert.Equal("button103 does nothing", Run("click button103"));
		Assert.Equal(0, (int)Car(0).nB_Engine);
		Assert.Equal(1999, GV(0));
	}

	[Fact]
	public void WeaponBoughtWithCoinsIsEquippedAndOwned()
	{
		MenuTests.ToMenu();
		int coins = GV(0);
		// The weapon's price is looked up with the same indices, (2, 0, 1), that the purchase path
		// selects.
		Run("click button5", "click button74", "click button99", "click button115", "click image235", "click button127");
		Assert.Equal(coins - XML_DB.Get_WeaponDetail_Price(2, 0, 1), GV(0));
		Assert.Equal(1, (int)Car(0).nWD_L_Gun);
		// The menu car shows the Gun1 model and hides Gun0, so the equipped level shows on the
		// model.
		Assert.True(GameObject.Find("Car_0/Gun1").GetComponent<Renderer>().enabled);
		Assert.False(GameObject.Find("Car_0/Gun0").GetComponent<Renderer>().enabled);
		Restart();
		MenuTests.ToMenu();
		// WeaponDetail_Buy_Check is still true after a restart, so ownership was saved along with
		// the level.
		Assert.True(XML_DB.WeaponDetail_Buy_Check(0, 2, 0, 1));
		Assert.Equal(1, (int)Car(0).nWD_L_Gun);
	}

	[Fact]
	public void ColourBoughtIsTheCarsColourAfterARestart()
	{
		MenuTests.ToMenu();
		int coins = GV(0), cores = GV(22);
		// This colour costs 3000 coins and 3 cores, and it sets nColor to 20.
		Run("click button5", "click button74", "click image276", "click button95");
		Assert.Equal(coins - 3000, GV(0));
		Assert.Equal(cores - 3, GV(22));
		Assert.Equal(20, (int)Car(0).nColor);
		Restart();
		MenuTests.ToMenu();
		Color c = GameObject.Find("Car_0").GetComponent<Renderer>().material.color;
		// The expected colour is written as byte values divided by 255, the form Unity's Color
		// takes.
		Assert.Equal(new Color(77 / 255f, 250 / 255f, 215 / 255f, 1f), c);
	}
}
