using UnityEngine;

public class tirerotate : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 5 degrees per frame around Z, so speed depends on frame rate.
		transform.Rotate (0,0,5);
	}
}
