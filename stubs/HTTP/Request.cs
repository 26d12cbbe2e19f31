// Stand-in for UnityHTTP's HTTP.Request, as the game calls it: `new Request(url, form)`, `yield return www.Send();`
// then `www.response.Text`. It hands on to UnityEngine.WWW (same host mapping, see WWW.cs). The response is read on
// the game's frame loop once the request is done; a failed request has an empty Text.
using UnityEngine;

namespace HTTP
{
	public class Request : IAsync
	{
		readonly string uri;
		readonly WWWForm form;
		WWW www;
		Response done;

		public Request(string uri, WWWForm form)
		{
			this.uri = uri;
			this.form = form;
		}

		/// <summary>Starts the request; the returned request is yielded to wait for it.</summary>
		public Request Send()
		{
			if (www == null) www = new WWW(uri, form);
			return this;
		}

		public bool isDone { get { return www != null && www.isDone; } }

		/// <summary>The server's answer, null until the request is done.</summary>
		public Response response
		{
			get
			{
				if (done == null && isDone)
				{
					if (!string.IsNullOrEmpty(www.error)) Debug.Log("HTTP.Request " + uri + ": " + www.error);
					done = new Response(www);
				}
				return done;
			}
		}
	}

	public class Response
	{
		readonly WWW www;
		internal Response(WWW www) { this.www = www; }
		public string Text { get { return www.text; } }
	}
}
