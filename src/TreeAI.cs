/*
 * When an object whose name contains "Car" hits the tree, this spawns a g_obj_LeaveFall instance
 * three units above the first contact point.
 */
using UnityEngine;

public class TreeAI : MonoBehaviour
{

    public GameObject g_obj_LeaveFall;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name.Contains("Car"))
        {
            // Checks the contact list before reading contacts[0].
            if (collision.contacts.Length > 0)
            {
                ContactPoint cPoint = collision.contacts[0];
                Vector3 v3 = cPoint.point;
                v3.y += 3;

                GameObject tmp = Instantiate(g_obj_LeaveFall, v3, Quaternion.identity) as GameObject;
            }

        }
    }
}
