/*
 * Handles trigger contacts by tag. A Player is swapped for a driving dummy and the vehicle
 * controls are shown. Walkers play "death" and lose their collider and CharterScript, and a
 * traffic car has its CharterScript turned off for about ten seconds. Reaching TargetLocation
 * hides the car and its first eleven children, shows a second dummy and reports success to the
 * main camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleToggle : MonoBehaviour {
public GameObject joystick;
public GameObject button;
public GameObject vehicleControls;
public GameObject dummy1;
public GameObject dummy2;
public GameObject playerCar;
/// <summary>
/// Set just before stopFor10sec starts, and read once by it.
/// </summary>
GameObject hittedCar;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			joystick.gameObject.SetActive(false);
			button.gameObject.SetActive(false);
			other.gameObject.SetActive(false);
			dummy1.gameObject.SetActive(true);
			// Turns on the images of children 0 to 3 and 5; child 4 is left as it is.
			vehicleControls.transform.GetChild(0).GetComponent<Image>().enabled = true;
			vehicleControls.transform.GetChild(1).GetComponent<Image>().enabled = true;
			vehicleControls.transform.GetChild(2).GetComponent<Image>().enabled = true;
			vehicleControls.transform.GetChild(3).GetComponent<Image>().enabled = true;
			vehicleControls.transform.GetChild(5).GetComponent<Image>().enabled = true;
			GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar3");
		}

		if (other.gameObject.tag == "walkers") 
		{
			other.gameObject.GetComponent<Animation>().CrossFade("death");
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			// With its collider disabled, a struck walker cannot set off this trigger again.
			other.gameObject.GetComponent<CharterScript>().enabled = false;
		}

		if (other.gameObject.tag == "traffic") 
		{
			// The coroutine keeps the car hit now, so a later hit does not take it over.
			hittedCar = other.gameObject;
			StartCoroutine("stopFor10sec");
		}

		if (other.gameObject.tag == "TargetLocation") 
		{
			other.gameObject.SetActive(false);
			vehicleControls.gameObject.SetActive(false);
			dummy2.gameObject.SetActive(true);
			playerCar.gameObject.SetActive(false);
			playerCar.transform.GetChild(0).gameObject.SetActive(false);
			playerCar.transform.GetChild(1).gameObject.SetActive(false); 
			playerCar.transform.GetChild(2).gameObject.SetActive(false); 
			playerCar.transform.GetChild(3).gameObject.SetActive(false); 
			playerCar.transform.GetChild(4).gameObject.SetActive(false); 
			playerCar.transform.GetChild(5).gameObject.SetActive(false); 
			playerCar.transform.GetChild(6).gameObject.SetActive(false); 
			playerCar.transform.GetChild(7).gameObject.SetActive(false); 
			playerCar.transform.GetChild(8).gameObject.SetActive(false); 
			playerCar.transform.GetChild(9).gameObject.SetActive(false); 
			playerCar.transform.GetChild(10).gameObject.SetActive(false); 
			GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar5");
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}
	}
	IEnumerator stopFor10sec()
	{
		// StartCoroutine runs the body up to its first yield at once, so this copy still holds the
		// car just stored.
		GameObject car = hittedCar;
		yield return new WaitForSeconds(0.001f);
		car.gameObject.GetComponent<CharterScript>().enabled = false;
		// Counting the first wait, CharterScript stays off for about 10.002 seconds. If one car is
		// hit again, each timer turns it back on when that timer ends.
		yield return new WaitForSeconds(10.001f);
		car.gameObject.GetComponent<CharterScript>().enabled = true;
	}
}
