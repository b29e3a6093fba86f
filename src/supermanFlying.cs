using UnityEngine;
using System.Collections;

public class supermanFlying : MonoBehaviour {
	public GameObject joystick1,joystick2;
	public GameObject flybtn;
	public GameObject mainCamera1;
	public GameObject mainCamera2;
	public GameObject person1;
	public GameObject person2;
	public GameObject destination;
	
	public static bool fly = false;
	
	private static bool herofly;
	// Use this for initialization
	void Start () {
		fly = false;
		herofly = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Height 715 is the flight threshold: at or above it the flying camera is used, below it
		// the hero lands and gets the fly button back.
		if (transform.position.y>=(715)) {
			mainCamera2.SendMessageUpwards ("f_herofly");
			print ("up");
			fly = true;
			herofly=false;
		} else
		 {
			print ("down");
			flybtn.SetActive (true);
			joystick2.SetActive (false);
			// herofly gates the landing so the idle animation and camera switch run once per
			// landing, not every frame.
			if(herofly == false){
				transform.GetComponent<Animation>().CrossFade("idle");
				mainCamera2.SendMessageUpwards ("f_herostart");
				herofly=true;
			}
			fly = false;
		}
	}
	public void flybtnFun() {
		transform.GetComponent<Animation>().CrossFade("flying");
		// Lifts the hero 10 units. Update keeps the flying controls only at height 715 or above;
		// below it, the next frame shows the fly button again.
		transform.position = new Vector3 (transform.position.x, transform.position.y+10, transform.position.z);
		joystick2.SetActive (true);
		flybtn.SetActive (false);
	}
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (hit.collider.name == "person1") {
			person1.SetActive (false);
			
			person2.SetActive(true);
			destination.SetActive (true);
			
		}
	}
	/// <summary>
	/// Reaching the collider named "destination" ends the level after 1 s.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.GetComponent<Collider>().name == "destination") {
				StartCoroutine ("lvlComlete");
		}
	}
	IEnumerator lvlComlete () {
		yield return new WaitForSeconds (1);
		mainCamera1.gameObject.GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}
}
