// Stand-in for the Facebook SDK's sign-in and posting (FB.Login, FB.API). No Facebook here: the signed-in
// player is the one the setting ARMOREDCAR_FB_USER names (none when unset, and then a sign-in fails); a post of a
// signed-in player succeeds unless it is a photo post without a picture, as the service refuses one. Callbacks run
// inside the call.
using System;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { POST }

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		/// <summary>null when the call worked.</summary>
		public string Error { get; private set; }
		public FBResult(string error) { Error = error; }
	}

	public static class FB
	{
		public const string UserSetting = "ARMOREDCAR_FB_USER";

		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; } = "";

		/// <summary>
		/// This stub ignores scope; the SDK asks the player to grant those permissions.
		/// </summary>
		public static void Login(string scope, FacebookDelegate callback)
		{
			string user = Environment.GetEnvironmentVariable(UserSetting);
			IsLoggedIn = !string.IsNullOrEmpty(user);
			UserId = IsLoggedIn ? user : "";
			if (callback != null) callback(new FBResult(IsLoggedIn ? null : "sign-in cancelled"));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData = null)
		{
			string error = null;
			if (!IsLoggedIn) error = "not signed in";
			else if (query == "me/photos" && (formData == null || formData.data.Count == 0)) error = "(#324) Requires upload file";
			if (callback != null) callback(new FBResult(error));
		}
	}
}
