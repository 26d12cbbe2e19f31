/*
 * Fades the welcome image out over a few frames, then saves a status value, sets the world GUI
 * stage and loads scene 1.
 */
using UnityEngine;
using iGUI;
using PreviewLabs;

public class iGUICode_Welcome : MonoBehaviour {
#pragma warning disable 0169
	[HideInInspector]public iGUIContainer container1;
	[HideInInspector]public iGUIImage image1;
	[HideInInspector]public iGUIRoot root1;
#pragma warning restore 0169

	/// <summary>
	/// Null until Awake runs.
	/// </summary>
	private static iGUICode_Welcome instance;
	private float g_fOpacity = 1.5f;
	
	private void Awake() {
		instance=this;
	}
	public static iGUICode_Welcome getInstance() {
		return instance;
	}
	
	// Update is called once per frame
	private void Update () {
		
		if(g_fOpacity<1.0f) {
			this.image1.opacity=g_fOpacity;
		}
		// Starting from 1.5, the first two Update calls leave the image alone, the third and
		// fourth set opacity to 0.5 and 0.0, and the fourth also loads the level.
		g_fOpacity-=0.5f;
		if (g_fOpacity < 0.00f) {
			PreviewLabs.PlayerPrefs.SetInt ("WordGUIStatus", 555);
			GlobalParam.g_nWorldGUIStage = 10;
			Application.LoadLevel (1);
		}
	}
}
