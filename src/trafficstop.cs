using UnityEngine;

public class trafficstop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Contact with the hero stops the parent's walking script; this class never turns it back on.
	/// </summary>
	void OnCollisionEnter (Collision hit) {
		if(hit.collider.name =="Hero Player")
		{
			transform.gameObject.GetComponentInParent<CharterScript>().enabled = false;
		}
	}
}
