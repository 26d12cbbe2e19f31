using UnityEngine;

// The Google game services screen; the menu asks it to update its texts after a language change.
public class iGUICode_ggs : MonoBehaviour
{
	/// <summary>
	/// Only holds the request; nothing in this class reads or clears it.
	/// </summary>
	public static bool g_bReq_LangUpdate = false;
}
