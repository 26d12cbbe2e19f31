/*
 * Keeps a list of promo entries, each with an ID, three position slots, a visibility flag, an
 * image name and link, and three store links. The list is persisted as one '@'-delimited string.
 * On the first Update it loads the saved list, restarts image loading for entries that were ready,
 * and posts the saved version to the server. A reply carrying a new version is merged by ID and
 * triggers downloads or local loads. Entry coroutines set status codes and raise static flags, and
 * Update turns the save flag into a write on the next frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gpic : MonoBehaviour {

	/// <summary>
	/// Raised whenever an image loads or the list is merged; nothing in this file clears it, so it
	/// serves as a signal for other code to poll.
	/// </summary>
	public static bool	g_b_req_UI_Update = false;
	/// <summary>
	/// Polled by Update, which clears it and calls Save. Several requests raised within one frame
	/// therefore collapse into one write.
	/// </summary>
	public static bool g_b_req_Save	= false;
	public static bool g_b_req_server_check	= false;

	/// <summary>
	/// Sent to the server as VerID and replaced by the number in its reply; it is persisted under
	/// the GPICVER key, so it stays 1 only while nothing has been saved.
	/// </summary>
	private int g_n_VerID = 1;

	/// <summary>
	/// Prefix for both storage keys; "GPIC" or "GPICVER" is appended to it.
	/// </summary>
	string g_str_SaveFile = "ACAR2.DAT?tag=";

	string g_str_link = "https://ss.promo-host.example/app_db/acar2/gpic.php";

	public static List<clsGPData>	g_lis_GPData;
	/// <summary>
	/// nStatus codes as this file uses them: 1 needs download, 11 file already on disk, 3 and 13
	/// load under way, 8 downloaded, 18 loaded from disk. Only 8 and 18 count as ready for
	/// Get_b_Visible_ADV.
	/// </summary>
	public class clsGPData {
		public int nVisible;
		public int nID;
		public int nADVPos0;
		public int nADVPos1;
		public int nADVPos2;
		public int nStatus;
		public string strPicName;
		public string strPicLNK;

		public string strLNK_GP;
		public string strLNK_IOS;
		public string strLNK_AMZ;

		public Texture2D	Tex2D_Pic;

		/// <summary>
		/// Returns null when the resolved path leaves the persistent folder. For example, a name
		/// like "../x" resolves to the parent folder, so it fails the StartsWith test.
		/// </summary>
		private static string GetPicPath(string strName){
			string strBase = System.IO.Path.GetFullPath(Application.persistentDataPath + "/");
			string strFull = System.IO.Path.GetFullPath(Application.persistentDataPath + "/" + strName + ".png");
			return strFull.StartsWith(strBase, System.StringComparison.Ordinal) ? strFull : null;
		}

		/// <summary>
		/// On a request error nothing changes, so nStatus stays at the 3 or 13 set by the caller
		/// and the entry is not counted as ready this session.
		/// </summary>
		public IEnumerator IE_DownloadTexture(){
			WWW www = new WWW(strPicLNK);
			yield return www;
			if(!string.IsNullOrEmpty(www.error)){
			}else {
				// The 2x2 size is a placeholder; LoadImageIntoTexture resizes the texture to the
				// image's dimensions.
				Texture2D	TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(TexTmp);
				print ("save texture 0");
				if (TexTmp.texelSize.x>0) {
					print ("save texture 1");
					Tex2D_Pic = TexTmp;

					// The PNG is written only when the path stays inside the persistent folder;
					// the texture and status are kept either way.
					string strPath = GetPicPath(strPicName);
					if (strPath != null) {
						System.IO.File.WriteAllBytes(strPath, Tex2D_Pic.EncodeToPNG());
					}
					// Status 8 is saved, so the next Load sees a ready entry and reloads it from
					// disk.
					nStatus = 8;
					g_b_req_UI_Update = true;
					g_b_req_Save = true;
				}
			}
		}
		public IEnumerator IE_LoadLocalTexture(){
			if (GetPicPath(strPicName) == null) {
				yield break;
			}
			WWW www = new WWW("file:///"+Application.persistentDataPath + "/" + strPicName + ".png");
			print( "file:///"+Application.persistentDataPath + "/" + strPicName + ".png" );
			yield return www;
			if(!string.IsNullOrEmpty(www.error)){
			}else {
				Texture2D	TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(TexTmp);
				Tex2D_Pic = TexTmp;
				// Status 18 marks an image that came from disk rather than from the network.
				nStatus = 18;
				print ("Load local image");
				g_b_req_UI_Update = true;
				g_b_req_Save = true;
			}
		}
	}

	public static bool	g_b_InitDone = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!g_b_InitDone) {
			g_b_InitDone = true;

			g_lis_GPData = new List<clsGPData>();

			Load();	

			StartCoroutine(IE_GetPic());
		}

		if( g_b_req_Save ) {
			g_b_req_Save = false;
			Save();	
		}
	}

	/// <summary>
	/// Writes 12 fields per entry, each followed by '@'. Two entries give 24 fields, and the
	/// trailing '@' adds an empty 25th element on split. The leading list index is parsed again on
	/// load but not stored.
	/// </summary>
	void Save(){
		string str = string.Empty;
		for (int i = 0; i < g_lis_GPData.Count; i++) {
			str += i + "@";
			str += g_lis_GPData[i].nVisible + "@";
			str += g_lis_GPData[i].nID + "@";
			str += g_lis_GPData[i].nADVPos0 + "@";
			str += g_lis_GPData[i].nADVPos1 + "@";
			str += g_lis_GPData[i].nADVPos2 + "@";
			str += g_lis_GPData[i].nStatus + "@";
			str += g_lis_GPData[i].strPicName + "@";
			str += g_lis_GPData[i].strPicLNK + "@";
			str += g_lis_GPData[i].strLNK_GP + "@";
			str += g_lis_GPData[i].strLNK_IOS + "@";
			str += g_lis_GPData[i].strLNK_AMZ + "@";
		}

		ES2.Save (str, g_str_SaveFile+"GPIC");
		ES2.Save (g_n_VerID, g_str_SaveFile+"GPICVER");
	}


	/// <summary>
	/// Must run after g_lis_GPData is created, because Data_Int_set_To appends to it instead of
	/// replacing it.
	/// </summary>
	void Load(){
		string str = string.Empty;

		if (ES2.Exists (g_str_SaveFile+"GPIC")) {
			str = ES2.Load<string> (g_str_SaveFile + "GPIC");
			Data_Int_set_To (str);
		}
		if (ES2.Exists (g_str_SaveFile+"GPICVER")) {
			g_n_VerID = ES2.Load<int> (g_str_SaveFile + "GPICVER");
		}
	}

	public void Data_Int_set_To(string strIn){
		string str = string.Empty;

		string[] strSplit, strSplit1;

		string s;

		string str_in = strIn;
		strSplit = str_in.Split ('@');
		// Trace with two saved entries: 25 elements, so e=0 passes (25>9), e=1 passes (25>21) and
		// e=2 stops (25>33 is false).
		for(int e=0; strSplit.Length>e*12+9; e++){
			int 	ct=e*12;
			int 	nIndex;
			clsGPData tmp = new clsGPData() ;

			str_in = strSplit[ct++];
			// int.Parse throws on a non-numeric field, which ends parsing for the rest of the
			// string.
			nIndex = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nVisible = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nID = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nADVPos0 = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nADVPos1 = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nADVPos2 = int.Parse (str_in);

			str_in = strSplit[ct++];
			tmp.nStatus = int.Parse (str_in);

			tmp.strPicName = strSplit[ct++];
			tmp.strPicLNK = strSplit[ct++];

			tmp.strLNK_GP = strSplit[ct++];
			tmp.strLNK_IOS = strSplit[ct++];
			tmp.strLNK_AMZ = strSplit[ct++];
			print(tmp.strLNK_AMZ);

			g_lis_GPData.Add(tmp);
		}

		// Only visible entries that were ready last session are reloaded here. Entries at any
		// other status wait for the server reply to mark them 1 or 11.
		for (int i = 0; i < g_lis_GPData.Count; i++) {
			if(g_lis_GPData[i].nVisible ==1){
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18) {
					if(System.IO.File.Exists(Application.persistentDataPath + "/" + g_lis_GPData[i].strPicName + ".png")){
						g_lis_GPData[i].nStatus = 3;
						StartCoroutine(g_lis_GPData[i].IE_LoadLocalTexture());
					}else {
						g_lis_GPData[i].nStatus = 13;
						StartCoroutine(g_lis_GPData[i].IE_DownloadTexture());
					}
				}
			}
		}

		print (" gpic count  " + g_lis_GPData.Count);
	}

	/// <summary>
	/// Expects a reply like "NEWGP_7@&lt;xml&gt;": the part before the first '@' is split on '_'
	/// and 7 becomes the new version. Only the second '@' piece is parsed as XML, and a reply
	/// without "NEWGP_" changes nothing.
	/// </summary>
	IEnumerator IE_GetPic(){

		WWWForm form = new WWWForm();
		form.AddField ("VerID", g_n_VerID);

		WWW www = new WWW(g_str_link, form);

		yield return www;

		print ("gpic");
		print (www.text);
		
		string strContent = www.text;
		
		bool bExist = false;
		if (strContent.Contains ("NEWGP_")) {
			string[] strSplit = strContent.Split('@');
			string[] strSplit1;

			strSplit1 = strSplit[0].Split('_');
			g_n_VerID = int.Parse(strSplit1[1]);	
			print("new gp version  " + g_n_VerID);	

			XMLInStream	inStream = new XMLInStream(strSplit[1]);
			
			inStream.List("ADV", (XMLInStream entryStream) => {
				int T_ID;
				int T_ADVPos0, T_ADVPos1, T_ADVPos2;
				string T_PIC_NAME, T_PIC_LNK;
				int T_VIS;
				string T_LNK_GP, T_LNK_IOS, T_LNK_AMZ;

				entryStream
				.Content("ID", out T_ID)
				.Content("Visible", out T_VIS)
				.Content("ADVPos0", out T_ADVPos0)
				.Content("ADVPos1", out T_ADVPos1)
				.Content("ADVPos2", out T_ADVPos2)
				.Content("PIC_NAME", out T_PIC_NAME)
				.Content("PIC_LNK", out T_PIC_LNK)	

				.Content("LNK_GP", out T_LNK_GP)
				.Content("LNK_IOS", out T_LNK_IOS)
				.Content("LNK_AMZ", out T_LNK_AMZ)
				;
				
				print ("GPIC name " + T_PIC_NAME);
				print ("GPIC PicLnk " + T_PIC_LNK);
				print ("GPIC LNK_GP " + T_LNK_GP);

				bExist = false;
				// Every entry with a matching ID is overwritten in place. nStatus drops to 1 only
				// when the named file is missing; otherwise the status and current texture are
				// kept.
				for (int i = 0; i < g_lis_GPData.Count; i++) {
					if (g_lis_GPData[i].nID == T_ID) {
						bExist = true;
						g_lis_GPData[i].nADVPos0 = T_ADVPos0;
						g_lis_GPData[i].nADVPos1 = T_ADVPos1;
						g_lis_GPData[i].nADVPos2 = T_ADVPos2;
						g_lis_GPData[i].strPicName = T_PIC_NAME;
						g_lis_GPData[i].nVisible = T_VIS;
						if(System.IO.File.Exists(Application.persistentDataPath + "/" + T_PIC_NAME + ".png")){
							print (" downloaded and check : file existing.");
						}else {
							print (" downloaded and check : file Not existing. 000");
							g_lis_GPData[i].nStatus = 1;
						}
						g_lis_GPData[i].strPicLNK = T_PIC_LNK;

						g_lis_GPData[i].strLNK_GP = T_LNK_GP;
						g_lis_GPData[i].strLNK_IOS = T_LNK_IOS;
						g_lis_GPData[i].strLNK_AMZ = T_LNK_AMZ;
					}
				}
				// A new entry starts at 11 if its PNG is already on disk and at 1 otherwise.
				if(!bExist) {
					clsGPData	sAdvData;
					sAdvData = new clsGPData();
					sAdvData.nID = T_ID;
					sAdvData.nVisible = T_VIS;
					sAdvData.nADVPos0 = T_ADVPos0;
					sAdvData.nADVPos1 = T_ADVPos1;
					sAdvData.nADVPos2 = T_ADVPos2;
					sAdvData.strPicName = T_PIC_NAME;
					sAdvData.strPicLNK = T_PIC_LNK;
					
					sAdvData.strLNK_GP = T_LNK_GP;
					sAdvData.strLNK_IOS = T_LNK_IOS;
					sAdvData.strLNK_AMZ = T_LNK_AMZ;

					if(System.IO.File.Exists(Application.persistentDataPath + "/" + T_PIC_NAME + ".png")){
						print (" downloaded and check : file existing. 222");
						sAdvData.nStatus = 11;
					}else {
						print (" downloaded and check : file Not existing. 001");
						sAdvData.nStatus = 1;
					}
					g_lis_GPData.Add(sAdvData);
				}
			});

			print("#### count " + g_lis_GPData.Count);
			g_b_req_Save = true;
			
			// Visible entries at 1 are downloaded (marked 3) and visible entries at 11 are loaded
			// from disk (marked 13). Invisible entries keep 1 or 11 and are saved that way.
			for (int i = 0; i < g_lis_GPData.Count; i++) {
				if(g_lis_GPData[i].nStatus == 1 && g_lis_GPData[i].nVisible == 1){
					g_lis_GPData[i].nStatus = 3;
					StartCoroutine(g_lis_GPData[i].IE_DownloadTexture());
					print("downloading texture");
				}
				if(g_lis_GPData[i].nStatus == 11 && g_lis_GPData[i].nVisible == 1){
					g_lis_GPData[i].nStatus = 13;
					StartCoroutine(g_lis_GPData[i].IE_LoadLocalTexture());
					print("downloading texture");
				}			
			}

			g_b_req_Save = true;	
			g_b_req_UI_Update = true;		
		}
	}


	/// <summary>
	/// Returns nVisible of the first ready entry in list order whose slot 0, 1 or 2 equals nType;
	/// that value can itself be 0. Returns 0 when no entry matches.
	/// </summary>
	public static int	Get_b_Visible_ADV(int nType){
		for (int i = 0; i < g_lis_GPData.Count; i++) {
				if(g_lis_GPData[i].nADVPos0 == nType) {
					if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18) {
					return g_lis_GPData[i].nVisible;
				}
			}
			if(g_lis_GPData[i].nADVPos1 == nType) {
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18) {
					return g_lis_GPData[i].nVisible;
				}
			}
			if(g_lis_GPData[i].nADVPos2 == nType) {
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18) {
					return g_lis_GPData[i].nVisible;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Matches on nVisible == 1 without checking status, so the result can be null while an image
	/// is still loading. With no match it returns the first entry's texture.
	/// </summary>
	public static Texture2D	Get_Tex2D_ADV(int nType){
		for (int i = 0; i < g_lis_GPData.Count; i++) {
			if(g_lis_GPData[i].nADVPos0 == nType) {
				if(g_lis_GPData[i].nVisible == 1) {
					return g_lis_GPData[i].Tex2D_Pic;
				}
			}
			if(g_lis_GPData[i].nADVPos1 == nType) {
				if(g_lis_GPData[i].nVisible == 1) {
					return g_lis_GPData[i].Tex2D_Pic;
				}
			}
			if(g_lis_GPData[i].nADVPos2 == nType) {
				if(g_lis_GPData[i].nVisible == 1) {
					return g_lis_GPData[i].Tex2D_Pic;
				}
			}
		}
		return g_lis_GPData[0].Tex2D_Pic;
	}

	/// <summary>
	/// Opens a link for every matching entry, not just the first. Platform 0 picks the GP link, 2
	/// the IOS link and 4 the AMZ link; any other ID opens nothing.
	/// </summary>
	public static void	OpenURL_ADV(int nType, int nPlatformID){
		for (int i = 0; i < g_lis_GPData.Count; i++) {
			if(g_lis_GPData[i].nADVPos0 == nType  ||
					g_lis_GPData[i].nADVPos1 == nType  ||
					g_lis_GPData[i].nADVPos2 == nType
			   ) {

				switch (nPlatformID){
					case 0: Application.OpenURL(g_lis_GPData[i].strLNK_GP); break;
					case 2: Application.OpenURL(g_lis_GPData[i].strLNK_IOS); break;
					case 4: Application.OpenURL(g_lis_GPData[i].strLNK_AMZ); break;
				}
			}
		}
	}
}
