// Stand-in for the game's web server (the php scripts behind the hosts the game names): ranking rows, score and
// stats posts, region lookup, cloud backup and restore, game init, the cross-promotion list and its pictures.
// An HttpListener on 127.0.0.1; requests are routed by the file name at the end of the path (any directory, any
// host, since the game's WWW stand-in maps every host here). It keeps what is posted in memory and answers in the
// formats the game's code parses.
// Form field names are those of the game's base-value table, Resources/DB_BaseValue_S.xml (see Field).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace ArmoredCarServer
{
	/// <summary>The form fields the server reads (the values of XML_DB.g_lis_BaseValue_S[n] named in comments).</summary>
	public static class Field
	{
		public const string Uid = "uid";				// [93], and E_BaseValue_S.GIFT_PHP_STR (postRegion)
		public const string Udid = "udid";				// [94]
		public const string Name = "name";				// [95]
		public const string Coins = "coins";			// [96]
		public const string Limit = "limit";			// [130]
		public const string TypeGet = "typeget";		// [131]
		public const string Type = "type";				// [132]
		public const string Column = "column";			// [133]: its value names the third column, e.g. [157] "carid"
		public const string TypeTime = "typetime";		// [134]
		public const string TimeStart = "timestart";	// [135]
		public const string Total = "total";			// [144]
		public const string Daily = "daily";			// [145]
		public const string Hash = "hash";				// [146], and E_BaseValue_S.END_KEY (postRegion)
		public const string Scenes = "scenes";			// [147]
		public const string Cars = "cars";				// [148]
		public const string Adv = "adv";				// [149]
		public const string FB = "fb";					// [150]
		public const string TScore = "tscore";			// [155]
		public const string DScore = "dscore";			// [156]
		public const string CarId = "carid";			// [157]
	}

	public class GameServer
	{
		public const int DefaultPort = 8642;
		/// <summary>The ranking board of PostScoreT3's total (tscore) and daily (dscore) scores.</summary>
		public const string ScoreBoard = "score";

		// ---- what is kept
		public class Stat { public long Total, Daily, DailyTime; public bool HasDaily; }
		public class Player
		{
			public int Uid;
			public string Name = "", Region = "";
			public Dictionary<string, string> Fields = new Dictionary<string, string>();	// last value of each posted field
			public Dictionary<string, Stat> Stats = new Dictionary<string, Stat>();			// ranking boards
		}
		public class Backup { public string Data; public long Time; }
		public class Post { public string Endpoint; public Dictionary<string, string> Fields; }
		public class State
		{
			public int NextUid = 10001;
			public Dictionary<int, Player> Players = new Dictionary<int, Player>();
			public Dictionary<string, Backup> Backups = new Dictionary<string, Backup>();
			public List<string> Devices = new List<string>();	// udids seen by game init
			public List<Post> Posts = new List<Post>();			// every post, in order
		}

		public class Promo
		{
			public int ID, Visible = 1, ADVPos0, ADVPos1 = -1, ADVPos2 = -1;
			public string PicName, PicLink, LinkGoogle, LinkIOS, LinkAmazon;
		}

		// ---- settings
		/// <summary>The game version the server announces (game init); a newer one than the game's shows the notice.</summary>
		public string Version = NullIfEmpty(Environment.GetEnvironmentVariable("ARMOREDCAR_SERVER_VERSION")) ?? "1.1.5";
		/// <summary>The region given to a player (postRegion).</summary>
		public string Region = NullIfEmpty(Environment.GetEnvironmentVariable("ARMOREDCAR_SERVER_REGION")) ?? "US";
		/// <summary>The three numbers of game init (the game keeps them in GV_I[56], [57], [58]: [58] is the daily ad-item limit).</summary>
		public int[] InitValues = { 1, 1, 5 };
		/// <summary>The game's store links by platform (game init); no '_' in them, the game splits the answer on it.</summary>
		public string LinkGoogle = "https://play.google.com/store/apps/details?id=com.example.armoredcarhd";
		public string LinkAmazon = "https://www.amazon.com/gp/mas/dl/android?p=com.example.armoredcarhd";
		public string LinkIOS = "https://itunes.apple.com/app/id000000001";
		/// <summary>The promotion list's version: a game holding an older one gets the list.</summary>
		public int PromoVersion = 2;
		public List<Promo> Promos = DefaultPromos();
		/// <summary>Server time, unix seconds.</summary>
		public Func<long> Now = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		/// <summary>Where a line per request goes (the program prints them); null keeps quiet.</summary>
		public Action<string> Log;

		public State Data = new State();
		public int Port { get; private set; }
		public string Url { get { return "http://127.0.0.1:" + Port; } }

		static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

		HttpListener listener;
		Thread thread;
		volatile bool stopping;
		readonly object gate = new object();

		static string NullIfEmpty(string s) { return string.IsNullOrEmpty(s) ? null : s; }

		static List<Promo> DefaultPromos()
		{
			List<Promo> l = new List<Promo>();
			for (int i = 0; i < 9; i++)
				l.Add(new Promo
				{
					ID = i + 1, ADVPos0 = i, PicName = "acar2promo" + i,
					PicLink = "https://ss.promo-host.example/app_db/acar2/gpic/acar2promo" + i + ".png",
					LinkGoogle = "https://play.google.com/store/apps/details?id=com.example.promo" + i,
					LinkIOS = "https://itunes.apple.com/app/id10000000" + i,
					LinkAmazon = "https://www.amazon.com/gp/mas/dl/android?p=com.example.promo" + i,
				});
			return l;
		}

		/// <summary>Listens on 127.0.0.1:port (0 picks a free port).</summary>
		public void Start(int port)
		{
			if (port == 0)
			{
				TcpListener t = new TcpListener(IPAddress.Loopback, 0);
				t.Start(); port = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop();
			}
			Port = port;
			stopping = false;
			listener = new HttpListener();
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		public void Stop()
		{
			if (listener == null) return;
			stopping = true;
			listener.Close();
			thread.Join(2000);
			listener = null;
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); }
				catch (Exception) { return; }	// stopped
				try { Answer(c); }
				catch (Exception e) { if (!stopping) Console.Error.WriteLine("game server: " + e.Message); }
			}
		}

		void Answer(HttpListenerContext c)
		{
			NameValueCollection form = HttpUtility.ParseQueryString(c.Request.Url.Query);
			if (c.Request.HasEntityBody)
			{
				string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
				form.Add(HttpUtility.ParseQueryString(body));
			}
			string file = c.Request.Url.AbsolutePath;
			file = file.Substring(file.LastIndexOf('/') + 1).ToLowerInvariant();
			byte[] answer;
			string type = "text/plain; charset=utf-8";
			int status = 200;
			if (file.EndsWith(".png") || file.EndsWith(".jpg"))
			{
				answer = BlankPng;	// every picture is a blank placeholder
				type = "image/png";
			}
			else
			{
				string text = Handle(file, form);
				if (text == null) { status = 404; text = "Not found"; }
				answer = Encoding.UTF8.GetBytes(text);
			}
			if (Log != null) Log(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " -> " + status + " " + (type == "image/png" ? "(picture)" : Encoding.UTF8.GetString(answer).Split('\n')[0]));
			c.Response.StatusCode = status;
			c.Response.ContentType = type;
			c.Response.ContentLength64 = answer.Length;
			c.Response.OutputStream.Write(answer, 0, answer.Length);
			c.Response.OutputStream.Close();
		}

		/// <summary>The answer to a request for a php file with its form, null for an unknown file.</summary>
		public string Handle(string file, NameValueCollection form)
		{
			lock (gate)
			{
				string r = Route(file, form);
				if (r != null && (file.StartsWith("post") || file == "databackup.php"))
					Data.Posts.Add(new Post { Endpoint = file, Fields = form.AllKeys.Where(k => k != null && k != Field.Hash).ToDictionary(k => k, k => form[k]) });
				return r;
			}
		}

		string Route(string file, NameValueCollection f)
		{
			switch (file)
			{
				case "postscoret3.php": return PostScore(f);
				case "postothert3.php": return PostOther(f);
				case "postindiv.php": return PostIndiv(f);
				case "postaddcoins.php":
				case "postpurchased.php":
				case "posttext.php":
				case "postdevicefileudid.php": return PostKept(f);
				case "postgameinit.php": return GameInit(f);
				case "getindvdailytotal.php": return Ranking(f);
				case "postregion.php": return PostRegion(f);
				case "databackup.php": return DataBackup(f);
				case "datarestore.php": return DataRestore(f);
				case "gpic.php": return PromoList(f);
			}
			return null;
		}

		static int Int(NameValueCollection f, string name, int def = 0)
		{
			int v;
			return int.TryParse(f[name], out v) ? v : def;
		}

		/// <summary>The player of the posted uid: a known one, one adopted under a new positive uid, or a new uid.</summary>
		Player PlayerOf(NameValueCollection f, out bool isNew)
		{
			int uid = Int(f, Field.Uid);
			Player p;
			isNew = false;
			if (uid > 0 && Data.Players.TryGetValue(uid, out p)) { }
			else
			{
				isNew = uid <= 0;
				if (isNew) uid = Data.NextUid++;
				else Data.NextUid = Math.Max(Data.NextUid, uid + 1);
				p = new Player { Uid = uid };
				Data.Players[uid] = p;
			}
			foreach (string k in f.AllKeys)
				if (k != null && k != Field.Hash && k != Field.Uid) p.Fields[k] = f[k];
			if (!string.IsNullOrEmpty(f[Field.Name])) p.Name = f[Field.Name];
			return p;
		}

		void SetStat(Player p, string board, NameValueCollection f, string total, string daily)
		{
			Stat s;
			if (!p.Stats.TryGetValue(board, out s)) p.Stats[board] = s = new Stat();
			s.Total = Int(f, total);
			if (daily != null) { s.Daily = Int(f, daily); s.DailyTime = Now(); s.HasDaily = true; }
		}

		// PostScoreT3: total and daily score, the car; "done0_<uid>", or "done1_<uid>" with a new uid
		string PostScore(NameValueCollection f)
		{
			bool isNew;
			Player p = PlayerOf(f, out isNew);
			SetStat(p, ScoreBoard, f, Field.TScore, Field.DScore);
			return (isNew ? "done1_" : "done0_") + p.Uid;
		}

		// PostOtherT3: tracks, cars, coins, ads watched, FB count, each a total board; answers as PostScoreT3
		string PostOther(NameValueCollection f)
		{
			bool isNew;
			Player p = PlayerOf(f, out isNew);
			foreach (string k in new[] { Field.Scenes, Field.Cars, Field.Coins, Field.Adv, Field.FB })
				if (f[k] != null) SetStat(p, k, f, k, null);
			return (isNew ? "done1_" : "done0_") + p.Uid;
		}

		// PostIndiv: the total and daily value of the board `type`; always "done0_<uid>" (the game reads the uid there)
		string PostIndiv(NameValueCollection f)
		{
			string board = f[Field.Type];
			if (string.IsNullOrEmpty(board)) return "Error";
			bool isNew;
			Player p = PlayerOf(f, out isNew);
			SetStat(p, board, f, Field.Total, Field.Daily);
			return "done0_" + p.Uid;
		}

		// PostAddCoins, PostPurchased, PostText, Post_DeviceFileUDID: kept (in Posts, and on the player when a uid is given)
		string PostKept(NameValueCollection f)
		{
			bool isNew;
			if (Int(f, Field.Uid) > 0) PlayerOf(f, out isNew);
			return "done";
		}

		// Post_GameInit: "PassInit<0|1>_<server time>_<version>_<n>_<n>_<n>_<google link>_<amazon link>_<ios link>"
		// (PassInit1 the first time a device inits)
		string GameInit(NameValueCollection f)
		{
			bool isNew;
			if (Int(f, Field.Uid) > 0) PlayerOf(f, out isNew);
			string udid = f[Field.Udid] ?? "";
			bool first = !Data.Devices.Contains(udid);
			if (first) Data.Devices.Add(udid);
			return string.Join("_", new object[] { first ? "PassInit1" : "PassInit0", Now(), Version, InitValues[0], InitValues[1], InitValues[2], LinkGoogle, LinkAmazon, LinkIOS });
		}

		// GetIndvDailyTotal: rows "base64(name)<TAB>value<TAB>column value", one a line, best first; "Empty" when none.
		// type: the board; typetime: "D..." daily values posted since timestart, else totals; typeget: "asc" lowest
		// first, else highest first; column: the field whose last posted value is the third column (e.g. carid).
		string Ranking(NameValueCollection f)
		{
			string board = f[Field.Type] ?? ScoreBoard;
			bool daily = (f[Field.TypeTime] ?? "").StartsWith("D", StringComparison.OrdinalIgnoreCase);
			bool asc = string.Equals(f[Field.TypeGet], "asc", StringComparison.OrdinalIgnoreCase);
			long since = Int(f, Field.TimeStart);
			int limit = Math.Max(1, Math.Min(100, Int(f, Field.Limit, 10)));
			string column = f[Field.Column] ?? Field.CarId;
			var rows = Data.Players.Values
				.Where(p => p.Stats.ContainsKey(board))
				.Select(p => new { p, s = p.Stats[board] })
				.Where(x => !daily || (x.s.HasDaily && x.s.DailyTime >= since))
				.Select(x => new { x.p, v = daily ? x.s.Daily : x.s.Total });
			rows = (asc ? rows.OrderBy(x => x.v) : rows.OrderByDescending(x => x.v)).ThenBy(x => x.p.Uid).Take(limit).ToList();
			if (!rows.Any()) return "Empty";
			return string.Join("\n", rows.Select(x =>
			{
				string third;
				int n;
				if (!x.p.Fields.TryGetValue(column, out third) || !int.TryParse(third, out n)) n = 0;
				return Convert.ToBase64String(Encoding.UTF8.GetBytes(x.p.Name)) + "\t" + x.v + "\t" + n;
			}));
		}

		// postRegion: "Finish" and <GResult><Pxy0>Done0|Done1</Pxy0><Pxy1>region</Pxy1></GResult> (Done0: newly given)
		string PostRegion(NameValueCollection f)
		{
			if (Int(f, Field.Uid) <= 0) return "Error";
			bool isNew;
			Player p = PlayerOf(f, out isNew);
			bool given = p.Region.Length == 0;
			if (given) p.Region = Region;
			return "Finish\n<GResult><Pxy0>" + (given ? "Done0" : "Done1") + "</Pxy0><Pxy1>" + SecurityElement.Escape(p.Region) + "</Pxy1></GResult>";
		}

		// dataBackup: keeps datainfo under FBID; "000P" first backup, "001P" replaced, "Fail" without FBID
		string DataBackup(NameValueCollection f)
		{
			string id = f["FBID"];
			if (string.IsNullOrEmpty(id) || f["datainfo"] == null) return "Fail";
			bool had = Data.Backups.ContainsKey(id);
			Data.Backups[id] = new Backup { Data = f["datainfo"], Time = Now() };
			return had ? "001P" : "000P";
		}

		// dataRestore: "Done0%<backup time>%<datainfo>", "Done1" when FBID has no backup, "Fail" without FBID
		string DataRestore(NameValueCollection f)
		{
			string id = f["FBID"];
			if (string.IsNullOrEmpty(id)) return "Fail";
			Backup b;
			if (!Data.Backups.TryGetValue(id, out b)) return "Done1";
			return "Done0%" + b.Time + "%" + b.Data;
		}

		// gpic: "NEWGP_<version>@<ADV>...</ADV>..." when the posted VerID is older, else "SAMEGP_<version>"
		string PromoList(NameValueCollection f)
		{
			if (Int(f, "VerID") >= PromoVersion) return "SAMEGP_" + PromoVersion;
			StringBuilder sb = new StringBuilder("NEWGP_" + PromoVersion + "@<GPIC>");
			foreach (Promo p in Promos)
			{
				sb.Append("<ADV>");
				Tag(sb, "ID", p.ID); Tag(sb, "Visible", p.Visible);
				Tag(sb, "ADVPos0", p.ADVPos0); Tag(sb, "ADVPos1", p.ADVPos1); Tag(sb, "ADVPos2", p.ADVPos2);
				Tag(sb, "PIC_NAME", p.PicName); Tag(sb, "PIC_LNK", p.PicLink);
				Tag(sb, "LNK_GP", p.LinkGoogle); Tag(sb, "LNK_IOS", p.LinkIOS); Tag(sb, "LNK_AMZ", p.LinkAmazon);
				sb.Append("</ADV>");
			}
			return sb.Append("</GPIC>").ToString();
		}
		static void Tag(StringBuilder sb, string name, object value) { sb.Append('<').Append(name).Append('>').Append(SecurityElement.Escape(value + "")).Append("</").Append(name).Append('>'); }
	}
}
