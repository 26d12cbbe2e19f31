using UnityEngine;

public class Shoot : MonoBehaviour {
	
	int g_nRunCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (g_nRunCount%5 == 0)
		{
			this.renderer.enabled = false;
		}
		else
		{
			this.renderer.enabled = true;
		}
		
		g_nRunCount++;
	}
}
