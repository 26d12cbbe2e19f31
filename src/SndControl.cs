using UnityEngine;

public class SndControl : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Only the value 1 starts the sound, while other scripts stop sounds on 0.
        if (XML_DB.g_lis_GV_I[13].nValue == 1)
        {
            AudioSource auS = this.GetComponentInChildren<AudioSource>();
            auS.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
