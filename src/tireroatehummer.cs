using UnityEngine;

public class tireroatehummer : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 5 degrees per frame, so wheel speed depends on frame rate.
		transform.Rotate (5,0,0);
	}
}
