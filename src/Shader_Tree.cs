/*
 * On the first Update, changes every material's shader based on the global value in XML_DB entry
 * 55. A value of 1 selects unlit transparent, 2 selects unlit cutout, and 3 or any other value
 * leaves the shaders unchanged.
 */
using UnityEngine;

public class Shader_Tree : MonoBehaviour
{

    bool g_init = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (!g_init)
        {
            // Set first, so the swap runs only once.
            g_init = true;

            for (int nC = 0; nC < this.renderer.materials.Length; nC++)
            {
                switch ((int)XML_DB.g_lis_GV_I[55].nValue)
                {
                    case 3:
                        break;
                    case 2:
                        this.renderer.materials[nC].shader = Shader.Find("Unlit/Transparent Cutout");
                        break;
                    case 1:
                        this.renderer.materials[nC].shader = Shader.Find("Unlit/Transparent");
                        break;
                }


            }

        }

    }
}
