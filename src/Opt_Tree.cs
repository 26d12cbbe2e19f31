/*
 * Sets the shader of every material on this object's renderer from a quality level given to
 * ShaderUpdate; Start and Update do nothing.
 */
using UnityEngine;

public class Opt_Tree : MonoBehaviour 
{
    // Use this for initialization
	     void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void ShaderUpdate(int nQty) 
    {
        // Does nothing while XML_DB.g_lis_GV_I holds 55 or fewer entries.
        if (XML_DB.g_lis_GV_I.Count <= 55) return;
        for (int nX = 0; nX < renderer.materials.Length; nX++) 
        {
            // Any level other than 1, 2 or 3 leaves the shaders as they are.
            switch (nQty) 
            {
                case 3: //High                                  
                    renderer.materials[nX].shader = Shader.Find("Transparent/Cutout/Diffuse");
                    break;
                case 2: //Mid                    
                    renderer.materials[nX].shader = Shader.Find("Transparent/Diffuse");
                    break;
                case 1: //Low
                    renderer.materials[nX].shader = Shader.Find("Transparent/VertexLit");
                    break;
            }
        }
        
    }
}
