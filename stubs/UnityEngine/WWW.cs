// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient, started in the constructor; `yield return www`
// waits until it is done. Every http(s) host the game names is mapped to the stand-in game server named by the
// setting ARMOREDCAR_SERVER (e.g. http://127.0.0.1:8642): scheme, host and port are replaced, path and query kept.
// When the setting is unset a request fails at once with an error, so no run reaches the hosts in the code.
// file:// addresses read the local file (the game loads its saved pictures so).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName ?? "", value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		// a file's bytes: only the Facebook stand-in reads them
		internal List<byte[]> data = new List<byte[]>();
		/// <summary>
		/// The bytes never reach a request here: a form is always sent URL-encoded, where Unity
		/// sends binary data as a multipart file.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { data.Add(contents); }
	}

	public partial class WWW : IAsync
	{
		/// <summary>The setting that names the stand-in game server.</summary>
		public const string ServerSetting = "ARMOREDCAR_SERVER";

		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

		class Result { public byte[] body = new byte[0]; public string error; }

		readonly Task<Result> task;
		public string url { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Start(url, form);
		}

		/// <summary>The address a request for `url` really goes to, or null with the reason in `error`.</summary>
		public static string MapUrl(string url, out string error)
		{
			error = null;
			Uri u;
			if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https"))
			{
				error = "bad url: '" + url + "'";
				return null;
			}
			string server = Environment.GetEnvironmentVariable(ServerSetting);
			if (string.IsNullOrEmpty(server))
			{
				error = "no network: " + ServerSetting + " is not set";
				return null;
			}
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		static Task<Result> Start(string url, WWWForm form)
		{
			if (url != null && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return Task.Run(() => ReadFile(url));
			string error;
			string target = MapUrl(url, out error);
			if (target == null) return Task.FromResult(new Result { error = error });
			return Send(target, form);
		}

		static async Task<Result> Send(string target, WWWForm form)
		{
			Result r = new Result();
			try
			{
				HttpResponseMessage m = form == null
					? await client.GetAsync(target).ConfigureAwait(false)
					: await client.PostAsync(target, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				r.body = await m.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!m.IsSuccessStatusCode) r.error = (int)m.StatusCode + " " + m.ReasonPhrase;
			}
			catch (Exception e)
			{
				r.error = e is TaskCanceledException ? "timed out" : e.Message;
			}
			return r;
		}

		static Result ReadFile(string url)
		{
			// file:///C:/x, file:////tmp/x (persistentDataPath after "file:///"), file:///tmp/x
			string path = Uri.UnescapeDataString(url.Substring("file://".Length));
			while (path.StartsWith("//")) path = path.Substring(1);
			if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
			try { return new Result { body = File.ReadAllBytes(path) }; }
			catch (Exception e) { return new Result { error = e.Message }; }
		}

		Result Done { get { return task.IsCompleted ? task.Result : null; } }

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>null when the request worked; the reason otherwise (an HTTP error keeps its body in text).</summary>
		public string error { get { Result r = Done; return r == null ? null : r.error; } }
		public byte[] bytes { get { Result r = Done; return r == null ? new byte[0] : r.body; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>Loads the downloaded PNG or JPEG into the texture: its size, and its name becomes the url.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			byte[] b = bytes;
			if (tex == null || !IsImage(b)) return;
			tex.LoadImage(b);
			int w, h;
			if (PngSize(b, out w, out h)) { tex.width = w; tex.height = h; }
			tex.name = url;
		}

		static bool IsImage(byte[] b)
		{
			return b.Length > 8 && ((b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') || (b[0] == 0xFF && b[1] == 0xD8));
		}
		static bool PngSize(byte[] b, out int w, out int h)
		{
			w = h = 0;
			if (b.Length < 24 || b[0] != 0x89) return false;
			w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
			h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
			return w > 0 && h > 0;
		}
	}
}
