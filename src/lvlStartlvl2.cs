/*
 * Plays a level intro camera move. The coroutine snaps cameraCube to cameracube2's position and
 * rotation, turns off its rotationCam spin and sets the static cameramove flag, after which Update
 * slides cameraCube toward heroCube3. After time seconds it sends "f_herostart", enables the
 * hero's RadarSystem and controls, and hides the intro characters.
 */
using UnityEngine;
using System.Collections;

public class lvlStartlvl2 : MonoBehaviour {
	public GameObject mainCamera1;
	public GameObject mainCamera2;
	public GameObject hero;
	public GameObject joystick;
	public GameObject punchbtn;
	public GameObject kickbtn;
	public GameObject cameraCube;
	public GameObject cameracube2;
	public GameObject heroCube3;
	public float time;
	public GameObject Gangster1;
	public GameObject InnocentMurga;
	public GameObject innocentmurga2;
	public GameObject fake5;
	public GameObject fake6;
	
	public GameObject Enemy1,Enemy2,Enemy3,Enemy4,Enemy5,Enemy6,Enemy7;
	
	public GameObject particlesPos;
	
	public GameObject chunks2;
	public GameObject clone2;
	
	private static bool particles;
	
	public float speed = 10f;
	private float step;

	void Start () {
		cameramove = false;
		StartCoroutine ("lvlstart");
		particles = false;
	}
	
	static bool cameramove = false;
	void Update () {
		// Speed is in units per second; at speed 10 and 60 fps each frame moves about 0.167 units.
		// MoveTowards stops at the target and does not overshoot it.
		float step = speed * Time.deltaTime;
		
		if (cameramove == true) {
			if (particles == false) {
				particles = true;
				
			}
			
			cameraCube.transform.position = Vector3.MoveTowards (cameraCube.transform.position, heroCube3.transform.position, step);

		}
			
	}
	IEnumerator lvlstart () {
		yield return new WaitForSeconds (0f);
		yield return new WaitForSeconds (0f);
		cameraCube.transform.position = cameracube2.transform.position;
		cameraCube.transform.rotation = cameracube2.transform.rotation;
		cameraCube.gameObject.GetComponent<rotationCam> ().enabled = false;
		cameramove = true;
		hero.SetActive (true);
		yield return new WaitForSeconds (0f);
		print ("camON");
		yield return new WaitForSeconds (time); 
		mainCamera2.SendMessageUpwards ("f_herostart");
		hero.gameObject.GetComponent<RadarSystem> ().enabled = true;
		joystick.SetActive (true);
		punchbtn.SetActive (true);
		kickbtn.SetActive (true);
		Gangster1.SetActive (false);
		InnocentMurga.SetActive (false);
		innocentmurga2.SetActive (false);
		fake5.SetActive (false);
		fake6.SetActive (false);
		// On build indices 7, 12 and 17, Enemy1 is not activated here.
		if (Application.loadedLevel == 7 || Application.loadedLevel == 12 || Application.loadedLevel == 17) {
		} else {
			Enemy1.SetActive (true);
		}




	}
}
