using UnityEngine;
using Facebook;

// The game's wrapper over the Facebook sign-in: the player's id (cloud backup and restore) and the result post.
public class welvitra_fb_work : MonoBehaviour {

	public static string	g_str_User_ID = "";

	public static int	g_n_loginFail = 0;			// 1: the sign-in failed
	public static int	g_n_imagepost = 0;			// 1: the picture is posted (the race sets 2 once it has seen it)
	public static int	g_n_imagepostfail = 0;		// 1: the post failed (the race sets 10 and posts again)

	// signs the player in and reads the id
	public static	void	Act_LoadUserData () {
		FB.Login("public_profile,publish_actions", OnLogin);
	}

	static	void	OnLogin (FBResult result) {
		if (result.Error != null) {
			g_n_loginFail = 1;
			g_str_User_ID = "";
			return;
		}
		g_n_loginFail = 0;
		g_str_User_ID = FB.UserId;
	}

	public static	bool	Act_Check_Valid_ID () {
		return g_str_User_ID != null && g_str_User_ID.Length > 0;
	}

	public static	string	Act_Get_ID () {
		return FB.UserId;
	}

	// posts the picture with its message to the player's wall
	public static	void	Act_Post_Image (byte[] _Image, string _strMessage) {
		g_n_imagepost = 0;
		Act_LoadUserData();
		if (g_n_loginFail == 1) return;

		WWWForm form = new WWWForm();
		form.AddField("message", _strMessage);
		form.AddBinaryData("image", _Image, "Screenshot.png");
		FB.API("me/photos", HttpMethod.POST, OnPostImage, form);
	}

	static	void	OnPostImage (FBResult result) {
		if (result.Error != null) {
			g_n_imagepostfail = 1;
			return;
		}
		g_n_imagepostfail = 0;
		g_n_imagepost = 1;
	}
}
