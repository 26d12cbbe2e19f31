/*
 * Checks that the splash fades, that the menu scene loads with status 555 stored in the prefs
 * file.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests : GameTest
{
	[Fact]
	public void SplashFadesStoresStatusAndLoadsTheMenu()
	{
		Game.Start();
		Assert.Equal(0, Application.loadedLevel);
		Game.Frames(2);
		Assert.Equal(1f, Game.Element("image1").opacity);
		Game.Frames(1);
		Assert.Equal(0.5f, Game.Element("image1").opacity);
		Game.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(10, GlobalParam.g_nWorldGUIStage);
		// The flush writes the prefs file before it is read.
		PreviewLabs.PlayerPrefs.Flush();
		Assert.Contains("WordGUIStatus\t555", System.IO.File.ReadAllText(System.IO.Path.Combine(saveDir, "previewlabs-prefs.txt")));
	}
}
