// Stand-in for the Facebook SDK's sign-in and posting (FB.Login, FB.API). No Facebook here: the signed-in
// player is the one the setting ARMOREDCAR_FB_USER names (none when unset, and then a sign-in fails); a post of a
// signed-in player succeeds unless FailPosts is set or it is a photo post without a picture, as the service refuses
// one. Callbacks run inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Text { get; private set; }
		/// <summary>null when the call worked.</summary>
		public string Error { get; private set; }
		public FBResult(string text, string error) { Text = text; Error = error; }
	}

	public static partial class FB
	{
		public const string UserSetting = "ARMOREDCAR_FB_USER";

		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; } = "";
		/// <summary>Set by a test: posts fail as a lost connection would make them.</summary>
		public static bool FailPosts;
		/// <summary>The queries posted, in order.</summary>
		public static readonly List<string> Posts = new List<string>();

		public static void Login(string scope, FacebookDelegate callback)
		{
			string user = Environment.GetEnvironmentVariable(UserSetting);
			IsLoggedIn = !string.IsNullOrEmpty(user);
			UserId = IsLoggedIn ? user : "";
			if (callback != null) callback(IsLoggedIn ? new FBResult("{\"id\":\"" + user + "\"}", null) : new FBResult("", "sign-in cancelled"));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData = null)
		{
			FBResult r;
			if (!IsLoggedIn) r = new FBResult("", "not signed in");
			else if (FailPosts && method == HttpMethod.POST) r = new FBResult("", "post failed");
			else if (query == "me/photos" && (formData == null || formData.data.Count == 0)) r = new FBResult("", "(#324) Requires upload file");
			else
			{
				if (method == HttpMethod.POST) Posts.Add(query);
				r = new FBResult(query == "/me" ? "{\"id\":\"" + UserId + "\"}" : "{\"id\":\"" + Posts.Count + "\"}", null);
			}
			if (callback != null) callback(r);
		}
	}
}
