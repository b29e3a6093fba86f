/*
 * Reacts when a Player-tagged object named PlayerF or PlayerA enters the trigger. It hides the
 * player, joystick and destination, shows a dummy and a progress counter, enables the camera's
 * TimeController and turns off its audio. The two cases differ only in the speed message sent to
 * RotationalProgressBar, and in PlayerA's dummy playing "dance". BoostSpeed then doubles the
 * dummy's animation speed for two seconds through the treadmil coroutine, hiding the buttons until
 * it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreadmilPlayer : MonoBehaviour {
/// <summary>
/// Static and shared by all instances; Start resets both to false.
/// </summary>
public static bool isSprinting;
public static bool isSwimming;
public GameObject stepsCounter;
public GameObject sprintJoystick;
public GameObject redDestination;
public GameObject player;
public GameObject playerdummy;
public GameObject joystick;
public GameObject buttons;
public GameObject mapCounter;
public GameObject destination;
public GameObject mainCamera;

	// Use this for initialization
	void Start () 
	{
		isSprinting = false;
		isSwimming = false;

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
			if (other.gameObject.tag == "Player" && other.gameObject.name == "PlayerF")
			{
				player.gameObject.SetActive(false);
				joystick.gameObject.SetActive(false);
				destination.gameObject.SetActive(false);
				playerdummy.gameObject.SetActive(true);
				mapCounter.gameObject.SetActive(true);
				mapCounter.GetComponent<RotationalProgressBar>().SendMessageUpwards("VHighSpeed");
				mainCamera.GetComponent<TimeController>().enabled = true;
				GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar8");
				mainCamera.GetComponent<AudioSource>().enabled = false;
			}

			if (other.gameObject.tag == "Player" && other.gameObject.name == "PlayerA")
			{
				player.gameObject.SetActive(false);
				joystick.gameObject.SetActive(false);
				destination.gameObject.SetActive(false);
				playerdummy.gameObject.SetActive(true);
				mapCounter.gameObject.SetActive(true);
				playerdummy.GetComponent<Animator>().Play("dance");
				mapCounter.GetComponent<RotationalProgressBar>().SendMessageUpwards("LowSpeed");
				mainCamera.GetComponent<TimeController>().enabled = true;
				GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar8");
				mainCamera.GetComponent<AudioSource>().enabled = false;

			}

		// Runs for any collider that enters, not only the two named players.
		buttons.gameObject.SetActive(true);

	}
	void BoostSpeed()
	{
		playerdummy.GetComponent<Animator>().speed = 2;
		mapCounter.GetComponent<RotationalProgressBar>().SendMessageUpwards("HighSpeed");
		buttons.gameObject.SetActive(false);
		// Started by name, so this string must match the coroutine's method name exactly.
		StartCoroutine("treadmil");
	}

	IEnumerator treadmil()
	{
		yield return new WaitForSeconds(2);
		// Sets 0.5 instead of restoring whatever speed the dummy had before the boost.
		playerdummy.GetComponent<Animator>().speed =0.5f;
		mapCounter.GetComponent<RotationalProgressBar>().SendMessageUpwards("LowSpeed");
		buttons.gameObject.SetActive(true);

	}
}
