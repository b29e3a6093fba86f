using UnityEngine;

public class mainscenehero : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Pushes tagged "things" along the hero's facing, since a CharacterController does not push
	/// rigidbodies by itself.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){
		if(hit.collider.tag == "things"){
			hit.transform.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 100f);
		}
	}
}
