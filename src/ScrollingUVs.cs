/*
 * Picks an up or down arrow texture once at start, then each frame scrolls the chosen material's
 * texture offset by uvAnimationRate times the frame time.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour
{

    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    public int materialIndex;
    public bool bFlipDir;

    int g_nRunningCount;

    Vector2 uvOffset = Vector2.zero;

    void Start()
    {

        if (bFlipDir)
        {
            this.renderer.material.mainTexture = Resources.Load("game2/arr_up") as Texture2D;
        }
        else
        {
            this.renderer.material.mainTexture = Resources.Load("game2/arr_dn") as Texture2D;
        }

    }


    void LateUpdate()
    {

        // The offset keeps growing while hidden, so the arrow reappears at its advanced position.
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (this.renderer.enabled)
        {
            this.renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }

    }

}
