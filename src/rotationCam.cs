using UnityEngine;

public class rotationCam : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so speed is in degrees per second and spin stops while timeScale is
		// 0.
		transform.Rotate (0f,speed*Time.deltaTime,0f);
	}
}
