/*
 * Checks the game's tables after a start: they are loaded with matching sizes, saved progress
 * survives a restart on the same save folder, and the progress string restores its values but
 * ignores garbage.
 */
using Xunit;

[Collection("game")]
public class DataTests : GameTest
{
	[Fact]
	public void TablesLoadAtStart()
	{
		Game.Start();
		Assert.True(XML_DB.g_bLoad_Done);
		Assert.Equal("Track1", (string)XML_DB.g_lis_Scene[0].strLoadScene);
		Assert.Equal(XML_DB.g_lis_Scene.Count, XML_DB.lis_SceneData.Count);
		Assert.Equal(XML_DB.g_lis_Car.Count, XML_DB.lis_CarData.Count);
		Assert.True(XML_DB.g_lis_BaseValue_I[11].nValue > 0);	// coins for one FB
	}

	[Fact]
	public void ProgressSavedIsThereAfterARestart()
	{
		Game.Start();
		XML_DB.g_lis_GV_I[0].nValue = 4321;
		XML_DB.lis_CarData[2].nLock = 1;
		// The name holds |, %, ;, the comma and =, so the round trip checks that these survive the
		// save format.
		XML_DB.g_Rec_Name = "Ann|%;,=";
		XML_DB.WeaponDetail_Buy_In(2, 1, 0, 2);
		XML_DB.GV_Save();
		XML_DB.g_lis_GV_I[0].nValue = 0;
		Restart();
		Assert.Equal(4321, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(1, (int)XML_DB.lis_CarData[2].nLock);
		Assert.Equal("Ann|%;,=", XML_DB.g_Rec_Name);
		Assert.True(XML_DB.WeaponDetail_Buy_Check(2, 1, 0, 2));
		Assert.False(XML_DB.WeaponDetail_Buy_Check(2, 1, 0, 1));
	}

	[Fact]
	public void ProgressStringRestoresWhatItHeldAndIgnoresUnknownData()
	{
		Game.Start();
		XML_DB.g_lis_GV_I[22].nValue = 77;
		string data = XML_DB.Data_Int_set_Get();
		XML_DB.g_lis_GV_I[22].nValue = 1;
		// Input it cannot read leaves the value as it was.
		XML_DB.Data_Int_set_To("garbage");
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[22].nValue);
		XML_DB.Data_Int_set_To(data);
		Assert.Equal(77, (int)XML_DB.g_lis_GV_I[22].nValue);
	}
}
