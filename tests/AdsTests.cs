/*
 * Drives the game from the main menu by clicks and slider drags and checks what ads and store
 * links do: free coins credited once and refused within the wait, a track and a car unlocked, a
 * part level bought, purchases refused with a reason, and promo images taken from the server's
 * list.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class AdsTests : ServerTest
{
	[Fact]
	public void FreeCoinsAdRewardsOnceAndNotAgainWithinTheWait()
	{
		Menu();
		int nCoins = XML_DB.g_lis_GV_I[0].nValue;
		Run("click button70", "click button83", "click button71");
		Assert.Equal(nCoins + 1000, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal("+1000", E("label128").label.text);
		Run("click button72", "click button82", "click button70");
		// A second ad within the wait is refused: the click runs no handler, and the coins stay at
		// one reward.
		Assert.Equal("button83 does nothing", Run("click button83"));
		Assert.Equal(nCoins + 1000, (int)XML_DB.g_lis_GV_I[0].nValue);
	}

	[Fact]
	public void WatchingAnAdUnlocksTheTrack()
	{
		Menu();
		Run("click button98", "click button12", "drag intHorizontalSlider1 4", "click button17");
		Until(() => E("button143").enabled);
		Run("click button143");
		Assert.Equal(0, (int)XML_DB.lis_SceneData[3].nLock);
		Assert.False(E("container38").enabled);
		Assert.True(E("button16").enabled);
	}

	[Fact]
	public void WatchingAnAdUnlocksTheCarThenAPartLevelToBuy()
	{
		Menu();
		Run("click button5", "drag intHorizontalSlider2 4", "click button31", "click button143");
		Assert.Equal(0, (int)XML_DB.lis_CarData[3].nLock);
		Assert.False(E("button31").enabled);
		Game.Frames(50);		// the next ad loads 2 s after the last
		Run("click button74", "click button91", "click button101", "click button101", "click button145", "click button143");
		Until(() => E("button103").enabled);
		Run("click button103");
		Assert.Equal(2, (int)XML_DB.lis_CarData[3].nB_Engine);
	}

	[Fact]
	public void PurchaseButtonsAreUnavailableAndSayWhy()
	{
		Menu();
		Run("click button98", "click button12", "drag intHorizontalSlider1 2", "click button18");
		Assert.True(E("container21").enabled);
		Assert.Equal("Purchases are not available", E("label125").label.text);
		Assert.Equal("button35 does nothing", Run("click button35"));
	}

	[Fact]
	public void PromoImagesCarryTheServersPicturesSurviveARestartAndOpenTheStoreLink()
	{
		Menu();
		Until(() => E("image83").image.name == server.Promos[1].PicLink);
		// On the second visit the picture comes from the saved copy, so its name, which
		// LoadImageIntoTexture sets to the url, ends with the saved file name, not the server's
		// link.
		Menu();
		Until(() => E("image83").image != null && E("image83").image.name.EndsWith("/acar2promo1.png"));
		Run("click image83");
		Assert.Equal(server.Promos[1].LinkGoogle, Application.lastOpenedURL);
	}
}
