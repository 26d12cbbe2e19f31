/*
 * Loads a track the way the menu would, then drives the race screen through Game.Run clicks and
 * frame counts. Start_Track starts the game and seeds Random with 7, so computer cars behave alike
 * in every run. It lets the caller change saved data through _Before, writes the mode and track
 * into GV(50) and GV(51), and loads that track's scene; Go then waits until the countdown's GO.
 * Player and Cars search the scene on every call, so they find the new objects after a reload.
 * Car_Ahead and Put_Car, also used by RaceRuleTests, move a computer car by copying the player's
 * race-line position and lane and adding an offset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The race: a track loaded with the selection the menu sets, driven through the race screen.
[Collection("game")]
public class RaceTests : GameTest
{
	/// <summary>
	/// A fresh search on every call, since a reloaded scene creates new car objects and a kept
	/// reference would point to destroyed ones.
	/// </summary>
	public static RCar2 Player { get { return Object.FindObjectsOfType<RCar2>().First(c => c.g_bPlayerControl); } }
	public static RCar2[] Cars { get { return Object.FindObjectsOfType<RCar2>(); } }

	// the game past its splash, the menu's choices set, the track loaded
	public static void Start_Track(int _nMode, int _nTrack, System.Action _Before = null)
	{
		Game.Start();
		// _Before runs once the game has started, and before the track loads, so the race is built
		// with its changes.
		Game.Frames(6);
		Random.InitState(7);
		if (_Before != null) _Before();
		XML_DB.g_lis_GV_I[50].nValue = _nMode;
		XML_DB.g_lis_GV_I[51].nValue = _nTrack;
		// The scene name comes from the track's entry; two frames let the scene set itself up.
		Application.LoadLevel(XML_DB.g_lis_Scene[_nTrack].strLoadScene);
		Game.Frames(2);
	}

	// frames until the countdown's GO
	public static void Go() { Game.Frames(101); }

	static string Text(string _name) { return Game.Element(_name).label.text; }

	[Fact]
	public void SetUpCountsDownAndStartsEveryCar()
	{
		Start_Track(1, 0);
		Assert.Equal("Track1", Application.loadedLevelName);
		Assert.Equal(4, Cars.Length);											// track 1 races four cars
		Assert.Same(Player.transform, Camera.main.GetComponent<camfollow>().target);
		Assert.All(Cars, c => Assert.Equal(0, c.g_nRunStage));
		// The lap label starts at the first of two laps.
		Assert.Equal("1  /  2", Text("label1"));
		Assert.True(Game.Element("image18").enabled);								// a minimap icon for each car
		Assert.False(Game.Element("image19").enabled || Game.Element("image20").enabled || Game.Element("image21").enabled);

		Game.Frames(40);
		Assert.True(Game.Element("image11").enabled);								// 3, 2, 1 ...
		Vector3 v3Start = Player.transform.position;
		Game.Frames(50);
		Assert.Equal(v3Start, Player.transform.position);							// nobody moves before GO
		Go();
		// Depending on frame timing, either the GO image shows or the countdown image is already
		// gone.
		Assert.True(Game.Element("image12").enabled || !Game.Element("image11").enabled);
		Assert.All(Cars, c => Assert.Equal(1, c.g_nRunStage));
		// Traps are allowed only once the race has started.
		Assert.True(CreateTraps.g_b_Allow);
		Assert.NotEqual(v3Start, Player.transform.position);
	}

	[Fact]
	public void DrivingShowsSpeedTimeRankAndSteersTheLane()
	{
		Start_Track(1, 0);
		Go();
		Game.Frames(60);
		// The speed, time and minimap icon position are read, and after 20 more frames each must
		// have changed.
		string strSpeed = Text("label4"), strTime = Text("label3");
		Vector2 v2Icon = Game.Element("image15").position;
		Game.Frames(20);
		Assert.NotEqual(strSpeed, Text("label4"));
		Assert.EndsWith("km/h", Text("label4"));
		Assert.NotEqual(strTime, Text("label3"));
		Assert.NotEqual(v2Icon, Game.Element("image15").position);					// the minimap follows the car
		Assert.InRange(int.Parse(Text("label2")), 1, 4);
		// The gear label shows currentGear plus one, since the field counts from 0.
		Assert.Equal((Player.g_CarCtrl.currentGear + 1).ToString(), Text("label64"));
		WheelCollider w = Player.g_CarCtrl.FrontLeftWheelCollider;
		// rpm equals speed over wheel circumference times 60; for example, 20 m/s with radius 0.4
		// gives 20 / 2.513 × 60 ≈ 477.5.
		Assert.Equal(Player.rigidbody.velocity.magnitude / (2 * Mathf.PI * w.radius) * 60f, w.rpm, 0);	// the wheels turn with the car
		Assert.NotNull(GameObject.Find("RoadSign").GetComponent<Renderer>().material.mainTexture);	// the scenery runs
		Assert.NotEqual(0f, Player.GetComponentInChildren<WheelRot>().transform.localEulerAngles.x);

		// The car starts in lane 0; image7 moves it one lane over, and two image6 clicks cannot go
		// below lane 0.
		Assert.Equal(0f, Player.g_fRaceTrackLineID);
		Game.Run("click image7");
		Game.Frames(20);
		Assert.Equal(1f, Player.g_fRaceTrackLineID);
		Game.Run("click image6");
		Game.Run("click image6");
		Assert.Equal(0f, Player.g_fRaceTrackLineID);								// no lane left of the first

		Game.Run("click image44");
		// GV(11) at 10 marks the rear view, so the camera sits ahead of the car and the dot
		// product is positive.
		Assert.Equal(10, (int)XML_DB.g_lis_GV_I[11].nValue);						// rear view
		Assert.True(Vector3.Dot(Camera.main.transform.position - Player.transform.position, Player.transform.forward) > 0);
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeGoesOn()
	{
		// The language is set before the track loads, so the race screen is built in Spanish.
		Start_Track(1, 0, () => XML_DB.g_str_Lang = "SPA");
		Go();
		Game.Run("click image5");
		Assert.True(Game.Element("container3").enabled);
		// With timeScale at 0, the time label and the car's position stay frozen for 30 frames.
		Assert.Equal(0f, Time.timeScale);
		string strTime = Text("label3");
		Vector3 v3 = Player.transform.position;
		Game.Frames(30);
		Assert.Equal(strTime, Text("label3"));
		Assert.Equal(v3, Player.transform.position);
		Assert.Equal("Pausa", Text("label29"));										// the chosen language
		Assert.Equal("Anti slip-out: off", Text("button31"));						// English where it has no text

		// button7 resumes, and the clock runs again.
		Game.Run("click button7");
		Game.Frames(10);
		Assert.False(Game.Element("container3").enabled);
		Assert.NotEqual(strTime, Text("label3"));
	}

	[Fact]
	public void TheResultPaysThePrizeUnlocksTheNextTrackAndRestarts()
	{
		// the player's car with the best engine, so it wins
		Start_Track(1, 0, () => XML_DB.lis_CarData[0].nL_Engine = XML_DB.Get_Max_CarDetail_Parts(1) - 1);
		// Coins and GV(49) are read before the race, so each can be checked against the prize.
		int nCoins = XML_DB.g_lis_GV_I[0].nValue, nPrize = XML_DB.g_lis_GV_I[49].nValue;
		Go();
		Game.Frames(600);
		Assert.True(Game.Element("container2").enabled);
		int nRank = int.Parse(Text("label6"));
		Assert.InRange(nRank, 1, 3);
		// The prize list is split on "_" and indexed by rank; for "a_b_c", rank 2 picks b.
		int nAward = int.Parse(XML_DB.g_lis_Scene[0].PrizeType0.Split('_')[nRank - 1]);
		Assert.Equal(nAward.ToString(), Text("label8"));
		Assert.Equal(nCoins + nAward, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(nPrize + nAward, (int)XML_DB.g_lis_GV_I[49].nValue);
		// Finishing unlocks track 1, and the saved string equals the current data.
		Assert.Equal(0, (int)XML_DB.lis_SceneData[1].nLock);
		Assert.True(Game.Element("label22").enabled);
		Assert.Equal(XML_DB.Data_Int_set_Get(), PlayerPrefs.GetString("XML_DB_Data"));	// saved

		// button4 reloads the same track with every car back at stage 0.
		Game.Run("click button4");
		Game.Frames(2);
		Assert.Equal("Track1", Application.loadedLevelName);
		Assert.False(Game.Element("container2").enabled);
		Assert.All(Cars, c => Assert.Equal(0, c.g_nRunStage));

		Go();
		Game.Run("click image5");
		Game.Run("click button15");
		Game.Frames(1);
		Assert.Equal(1, Application.loadedLevel);									// the menu takes the prize from here
		// Quitting to the menu leaves GV(44) at 1.
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[44].nValue);
	}

	[Fact]
	public void ATimeTrialEndsAtItsDistance()
	{
		Start_Track(2, 0);
		// A time trial has only the player's car.
		Assert.Single(Cars);
		Go();
		Game.Frames(200);
		Assert.True(Game.Element("container2").enabled);
		Assert.Equal("1000 / 1000", Text("label2"));
		Assert.Equal("1500", Text("label8"));										// PrizeType1 "1000_1500"
		Assert.Equal("Time trial result", Text("label28"));
	}

	// a computer car put on the player's lane, that far ahead on the race line (it is there a few frames later)
	public static RCar2 Car_Ahead(float _fAhead)
	{
		// The first computer car is used; 30 frames let it settle at the new place.
		RCar2 car = Cars.First(c => !c.g_bPlayerControl);
		Put_Car(car, _fAhead);
		Game.Frames(30);
		return car;
	}

	public static void Put_Car(RCar2 car, float _fAhead)
	{
		// The car gets the player's block, distance and lane, plus the offset on run length; a
		// negative offset puts it behind the player.
		car.g_Race_nLastSetBlock = Player.g_Race_nLastSetBlock;
		car.g_Race_fAccDistance = Player.g_Race_fAccDistance;
		car.g_Race_fRunLength = Player.g_Race_fRunLength + _fAhead;
		car.g_fRaceTrackLineID = Player.g_fRaceTrackLineID;
	}

	static int Power(int _nTop, int _nChild, int _nIdx)
	{
		// The weapon's content is a "_" separated list, and the index picks one field; for
		// "a_b_c", index 1 gives b.
		return int.Parse(XML_DB.Get_WeaponDetail_Content(_nTop, _nChild, 0).Split('_')[_nIdx]);
	}

	[Fact]
	public void WeaponsHitTheCarAheadAndAnEmptyStockOpensTheShop()
	{
		// The stocks in GV(6) and GV(7) are emptied before loading, so their buttons open the
		// shop.
		Start_Track(1, 0, () => { XML_DB.g_lis_GV_I[6].nValue = 0; XML_DB.g_lis_GV_I[7].nValue = 0; });
		RCar2 car = Car_Ahead(30);
		int nArmor = car.g_nArmorDefend;

		Game.Run("click button11");
		Game.Frames(3);
		// Each weapon's damage is taken from the running nArmor, and the button text shows the
		// stock that is left.
		Assert.Equal(nArmor -= Power(2, 0, 5), car.g_nArmorDefend);					// the gun's power
		Assert.Equal("99", Text("button11"));
		Game.Run("click button12");
		Game.Frames(15);
		Assert.Equal(nArmor -= Power(1, 0, 2), car.g_nArmorDefend);					// a ground missile's
		Assert.Equal("4", Text("button12"));
		Game.Run("click button1");
		Game.Frames(15);
		Assert.Equal(nArmor -= Power(1, 1, 2), car.g_nArmorDefend);					// an air missile's
		// No missile objects remain after they hit.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Missile"));

		Game.Run("click button13");
		Game.Frames(15);
		Put_Car(car, -4);															// the car reaches the mine
		Game.Frames(2);
		// The mine's damage is checked against nArmor without updating it, since no later check
		// needs it.
		Assert.Equal(nArmor - Power(3, 0, 0), car.g_nArmorDefend);
		Assert.Equal("4", Text("button13"));

		Game.Run("click button2");													// no Zeus missile left: the shop
		Assert.True(Game.Element("container7").enabled);
		Assert.Equal(0f, Time.timeScale);
		Game.Run("click button21");													// an ad watched for Zeus missiles
		// A watched ad adds g_lis_BaseValue_I[18] Zeus missiles; a second ad doubles the count.
		Assert.Equal(XML_DB.g_lis_BaseValue_I[18].nValue.ToString(), Text("button2"));
		Game.Run("click button32");
		Assert.False(Game.Element("container7").enabled);
		Assert.Equal(1f, Time.timeScale);

		Go();
		Game.Frames(80);
		float fTop = Player.g_CarCtrl.speed;
		Game.Run("click button10");
		Game.Frames(30);
		// Thirty frames after the boost, speed is more than 1.2 times the speed before it, and 100
		// frames later it is back.
		Assert.True(Player.g_CarCtrl.speed > fTop * 1.2f);							// boost
		Game.Frames(100);
		Assert.Equal(fTop, Player.g_CarCtrl.speed, 1);
		Game.Run("click button8");													// no shield left: the shop again
		Game.Run("click image83");													// Zeus chosen
		Game.Run("click button21");													// a second ad
		Assert.Equal((2 * XML_DB.g_lis_BaseValue_I[18].nValue).ToString(), Text("button2"));
		Game.Run("click button32");

		Game.Run("click image5");
		Game.Run("click button15");													// the stocks left are kept
		// GV(1) and GV(2) keep the 99 and 4 that the buttons showed.
		Assert.Equal(99, (int)XML_DB.g_lis_GV_I[1].nValue);
		Assert.Equal(4, (int)XML_DB.g_lis_GV_I[2].nValue);
	}

	[Fact]
	public void TheResultIsSharedOnFacebookAndASuccessfulPostIsRewarded()
	{
		Start_Track(2, 0);
		Go();
		Game.Frames(200);
		// The share and FB counts are read before sharing, so each step's change can be measured.
		int nShares = XML_DB.g_lis_GV_I[21].nValue, nFB = XML_DB.g_lis_GV_I[23].nValue;
		Game.Run("click button16");
		Game.Frames(5);
		Assert.StartsWith("Capturing (", Text("label23"));
		Game.Frames(40);
		Assert.Equal("Post to Facebook", Text("button16"));
		Assert.True(Game.Element("image33").enabled);								// the screenshot

		// Clearing the setting means nobody is signed in, so the post fails and pays nothing.
		System.Environment.SetEnvironmentVariable(Facebook.FB.UserSetting, null);
		Game.Run("click button16");													// nobody signed in: no reward, try again
		Game.Frames(2);
		Assert.Equal("Not signed in, tap to try again", Text("button16"));
		Assert.Equal(nShares, (int)XML_DB.g_lis_GV_I[21].nValue);

		// Setting a user name signs someone in; the finally block clears it so later tests start
		// signed out.
		System.Environment.SetEnvironmentVariable(Facebook.FB.UserSetting, "ann");
		try
		{
			Game.Run("click button16");
			Game.Frames(2);
		}
		finally { System.Environment.SetEnvironmentVariable(Facebook.FB.UserSetting, null); }
		// A successful post adds one share and one FB, hides the button, and saves.
		Assert.Equal(nShares + 1, (int)XML_DB.g_lis_GV_I[21].nValue);
		Assert.Equal(nFB + 1, (int)XML_DB.g_lis_GV_I[23].nValue);
		Assert.False(Game.Element("button16").enabled);
		Assert.Equal(XML_DB.Data_Int_set_Get(), PlayerPrefs.GetString("XML_DB_Data"));
		Game.Frames(30);
		// Thirty frames later the count is unchanged, so the reward is paid only once.
		Assert.Equal(nShares + 1, (int)XML_DB.g_lis_GV_I[21].nValue);				// once
	}
}
