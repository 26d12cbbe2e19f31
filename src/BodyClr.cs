/*
 * Sets this object's renderer material "_Color" to an opaque color. The color comes from 0–255
 * integers, 0–1 floats, or a color ID looked up in XML_DB's detail list. Each overload builds a
 * Color with alpha 1 and applies it the same way.
 */
using UnityEngine;

public class BodyClr : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	public void ChangeClr(int nR, int nG, int nB)
	{
		Color clrColor = new Color();
		clrColor.a = 1;
		// Dividing by 255f maps byte values to Unity's 0–1 range, e.g. 128 becomes about 0.502.
		clrColor.r = nR/255f;
		clrColor.g = nG/255f;
		clrColor.b = nB/255f;


		Renderer renderer = GetComponent<Renderer>();
		renderer.material.SetColor ("_Color",clrColor);

	}
	public void ChangeClr(int nColorID)
	{
		// Scans all entries, and each matching COLOR_B entry is applied in turn, so the last match
		// wins.
		for (int j = 0; j < XML_DB.g_lis_cardetail.Count; j++) {
			if (XML_DB.g_lis_cardetail [j].nT == (int)(XML_DB.NODETYPE.COLOR_B)) {
				if(XML_DB.g_lis_cardetail [j].nLv == nColorID)
				{
					string[] strTextSplit;
					string line = XML_DB.g_lis_cardetail [j].strContent;
					// Content is split as "R_G_B", e.g. "255_0_0" gives red. Entries with fewer
					// than three parts are skipped.
					strTextSplit = line.Split(new char[]{'_'});    
					if(strTextSplit.Length >= 3)
					{
						Color clrColor = new Color();
						clrColor.a = 1;
					
						clrColor.r = System.Single.Parse(strTextSplit[0])/255f; 
						clrColor.g = System.Single.Parse(strTextSplit[1])/255f; 
						clrColor.b = System.Single.Parse(strTextSplit[2])/255f;

						Renderer renderer = GetComponent<Renderer>();
						renderer.material.SetColor ("_Color",clrColor);
					}


				}
			}
		}


	}
	public void ChangeClr(float fR, float fG, float fB)
	{
		Color clrColor = new Color();
		clrColor.a = 1;
		// Components are used unscaled, so they should already be in the 0–1 range.
		clrColor.r = fR;
		clrColor.g = fG;
		clrColor.b = fB;
		
		
		Renderer renderer = GetComponent<Renderer>();
		renderer.material.SetColor ("_Color",clrColor);
	}
}
