/*
 * Checks race rules by loading a track through RaceTests.Start_Track, placing or striking cars
 * directly, and reading car fields after fixed numbers of frames. Cars are moved with
 * RaceTests.Put_Car or Car_Ahead, and damage is read from g_nArmorDefend. Start_Track seeds Random
 * with 7, so each run repeats the same race.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Rules of the race: the computer cars' pace, hits and damage.
[Collection("game")]
public class RaceRuleTests : GameTest
{
	[Fact]
	public void ComputerCarsSpeedUpWhenThePlayerLeadsPastHalfTheTrack()
	{
		// The player's engine is set to the top level, the maximum count minus one, so the player
		// leads.
		RaceTests.Start_Track(1, 0, () => XML_DB.lis_CarData[0].nL_Engine = XML_DB.Get_Max_CarDetail_Parts(1) - 1);
		RaceTests.Go();
		Game.Frames(120);
		Assert.Equal("1", Game.Element("label2").label.text);
		// Every computer car's g_f_CPU_Car_Speed_T2 is 1.5, while the player's stays 1.
		Assert.All(RaceTests.Cars.Where(c => !c.g_bPlayerControl), c => Assert.Equal(1.5f, c.g_f_CPU_Car_Speed_T2));
		Assert.Equal(1f, RaceTests.Player.g_f_CPU_Car_Speed_T2);
	}

	[Fact]
	public void TheShieldHoldsAHitAndAWreckedCarGetsItsArmourBack()
	{
		RaceTests.Start_Track(1, 0);
		RCar2 car = RaceTests.Car_Ahead(30);
		// Car_Touch_Ctrl with 12 gives the car a shield, which shows as a ShieldUp child.
		car.Car_Touch_Ctrl(12, 0, 0, 0);
		Assert.True(car.GetComponentInChildren<ShieldUp>());
		int nArmor = car.g_nArmorDefend;
		Game.Run("click button11");
		Game.Frames(3);
		// A gun shot three frames later leaves the shielded car's armour unchanged.
		Assert.Equal(nArmor, car.g_nArmorDefend);
		Game.Frames(100);
		Assert.Null(car.GetComponentInChildren<ShieldUp>());							// the shield is down after its time

		RCar2.Hit_Object(car.gameObject, 1000);
		// A strike of 1000 leaves the armour at 0, not below it.
		Assert.Equal(0, car.g_nArmorDefend);
		Game.Frames(20);
		Assert.Equal(0, car.g_CarCtrl.speed, 1);										// wrecked: it stands
		Game.Frames(30);
		// Fifty frames after the strike, the armour is back at its maximum.
		Assert.Equal(car.g_nArmorDefendMax, car.g_nArmorDefend);
	}

	[Fact]
	public void ABulletHitsTheFirstCarOnItsWayAndIsRemovedOutOfRange()
	{
		RaceTests.Start_Track(1, 0);
		RCar2 car = RaceTests.Car_Ahead(15);
		int nArmor = car.g_nArmorDefend;
		Vector3 v3Dir = RaceTests.Player.transform.forward;
		GameObject blt = (GameObject)Object.Instantiate(Resources.Load("PreFabWeap/BulletT2"), RaceTests.Player.transform.position + v3Dir * 5, Quaternion.identity);
		// A power of 7 makes the armour loss show that the bullet hit exactly once.
		blt.GetComponent<bullet>().g_nDestoryPower = 7;
		blt.rigidbody.velocity = v3Dir * 300;
		Game.Frames(2);
		Assert.Equal(nArmor - 7, car.g_nArmorDefend);
		// A destroyed Unity object compares as false.
		Assert.False(blt);

		// The second bullet flies straight up away from every car, so only its range can remove
		// it.
		blt = (GameObject)Object.Instantiate(Resources.Load("PreFabWeap/BulletT2"), new Vector3(0, 50, 0), Quaternion.identity);
		blt.rigidbody.velocity = Vector3.up * 300;
		Game.Frames(40);
		Assert.False(blt);
	}

	[Fact]
	public void AZeusMissileHitsEveryCarRoundItsTarget()
	{
		RaceTests.Start_Track(1, 0);
		RCar2[] cpu = RaceTests.Cars.Where(c => !c.g_bPlayerControl).ToArray();
		// The first two cars are placed six units apart, close together; the third, at 80, is
		// outside the blast.
		RaceTests.Put_Car(cpu[0], 30);
		RaceTests.Put_Car(cpu[1], 36);
		RaceTests.Put_Car(cpu[2], 80);
		Game.Frames(30);
		int[] nArmor = cpu.Select(c => c.g_nArmorDefend).ToArray();
		Game.Run("click button2");
		Game.Frames(15);
		Assert.True(cpu[0].g_nArmorDefend < nArmor[0] && cpu[1].g_nArmorDefend < nArmor[1]);
		Assert.Equal(nArmor[2], cpu[2].g_nArmorDefend);
		// The blast area object is still in the scene.
		Assert.NotNull(Object.FindObjectOfType<Nuke_Area>());
	}

	[Fact]
	public void ATimeTrialEndsWithoutPrizeWhenTheArmourIsGone()
	{
		// Mode 2 is the time trial on track 0, with the player's car alone.
		RaceTests.Start_Track(2, 0);
		int nCoins = XML_DB.g_lis_GV_I[0].nValue;
		RaceTests.Go();
		Game.Frames(20);
		RCar2.Hit_Object(RaceTests.Player.gameObject, 1000);
		Game.Frames(2);
		Assert.True(Game.Element("container2").enabled);
		// Coins are unchanged, so the wrecked run paid no prize.
		Assert.Equal(nCoins, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.False(Game.Element("button5").enabled);								// no next track
	}

	[Fact]
	public void ABattleIsWonByTheLeadItsTrackAsks()
	{
		RaceTests.Start_Track(3, 0, () => XML_DB.lis_CarData[0].nL_Engine = XML_DB.Get_Max_CarDetail_Parts(1) - 1);
		// Mode 3 races two cars.
		Assert.Equal(2, RaceTests.Cars.Length);
		RaceTests.Go();
		Game.Frames(300);
		Assert.True(Game.Element("container2").enabled);
		// The result shows the second field of scene 0's PrizeType2.
		Assert.Equal(XML_DB.g_lis_Scene[0].PrizeType2.Split('_')[1], Game.Element("label8").label.text);
	}
}
