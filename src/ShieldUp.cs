using UnityEngine;

public class ShieldUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(transform.parent.up * Time.deltaTime * 100, Space.World);
	
	}
}
