using UnityEngine;
using Facebook;

// The game's wrapper over the Facebook sign-in: the player's id (cloud backup and restore) and the result post.
public class welvitra_fb_work : MonoBehaviour {

	public static string	g_str_User_ID = "";

	public static int	g_n_loginFail = 0;			// 1: the sign-in failed
	public static int	g_n_imagepost = 0;			// 1: the picture is posted (the race sets 2 once it has seen it)
	public static int	g_n_imagepostfail = 0;		// 1: the post failed (the race sets 10 and posts again)

	static WWWForm	g_form_Post;					// the picture waiting for the sign-in

	// signs the player in and reads the id
	public static	void	Act_LoadUserData () {
		// OnLogin serves both a plain sign-in and a picture waiting to be posted.
		FB.Login("public_profile,publish_actions", OnLogin);
	}

	static	void	OnLogin (FBResult result) {
		if (result.Error != null) {
			g_n_loginFail = 1;
			g_str_User_ID = "";
			// A failed sign-in drops the waiting picture; it is not posted later.
			g_form_Post = null;
			return;
		}
		g_n_loginFail = 0;
		g_str_User_ID = FB.UserId;
		// No waiting picture means a plain sign-in, which ends here.
		if (g_form_Post == null) return;
		FB.API("me/photos", HttpMethod.POST, OnPostImage, g_form_Post);
		// Cleared so a later sign-in does not post the same picture again.
		g_form_Post = null;
	}

	public static	bool	Act_Check_Valid_ID () {
		return g_str_User_ID != null && g_str_User_ID.Length > 0;
	}

	public static	string	Act_Get_ID () {
		// Reads the SDK directly, so it can differ from the stored id, which a failed sign-in
		// empties.
		return FB.UserId;
	}

	// posts the picture with its message to the player's wall, once the sign-in has answered
	public static	void	Act_Post_Image (byte[] _Image, string _strMessage) {
		// Reset so the race sees 1 only for this post.
		g_n_imagepost = 0;
		g_form_Post = new WWWForm();
		g_form_Post.AddField("message", _strMessage);
		g_form_Post.AddBinaryData("image", _Image, "Screenshot.png");
		Act_LoadUserData();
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
