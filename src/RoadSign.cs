/*
 * Flips the sign's main texture every ten frames in a repeating three-step loop: texture0,
 * texture1, texture2.
 */
using UnityEngine;

public class RoadSign : MonoBehaviour {
	public Texture2D texture0;
	public Texture2D texture1;
	public Texture2D texture2;
	
	private int g_nTimeCount;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        g_nTimeCount++;
        if (g_nTimeCount == 10)
        {
            this.renderer.material.mainTexture = texture0;
        }
        else if (g_nTimeCount == 20)
        {
            this.renderer.material.mainTexture = texture1;
        }
        else if (g_nTimeCount == 30)
        {
            this.renderer.material.mainTexture = texture2;
            // Resetting after the third swap brings texture0 back at count 10, so the loop
            // repeats.
            g_nTimeCount = 0;
        
        }

	}
	
	
}
