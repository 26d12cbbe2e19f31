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
		RaceTests.Start_Track(1, 0, () => XML_DB.lis_CarData[0].nL_Engine = XML_DB.Get_Max_CarDetail_Parts(1) - 1);
		RaceTests.Go();
		Game.Frames(120);
		Assert.Equal("1", Game.Element("label2").label.text);
		Assert.All(RaceTests.Cars.Where(c => !c.g_bPlayerControl), c => Assert.Equal(1.5f, c.g_f_CPU_Car_Speed_T2));
		Assert.Equal(1f, RaceTests.Player.g_f_CPU_Car_Speed_T2);
	}
}
