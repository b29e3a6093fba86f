/*
 * Rewards the CharacterController on this object for touching vehicles. A collider named "Yellow",
 * "Hummer", "Red", "Bus" or "Racer" shows the cashincrement text, adds 10 to the saved "myCash"
 * value and starts a coroutine that hides the text one second later.
 */
using UnityEngine;
using System.Collections;

public class stopthings : MonoBehaviour {
	
	public GameObject girl,woman,boy,man,caryellow,hummer,redcar,bus,racercar;
	public TextMesh cashincrement;
	void Start () {
	
	}
		
	void Update () {
		
	}
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (hit.collider.name == "Yellow") {
			cashincrement.gameObject.SetActive(true);
			// GetInt returns 0 when the key is missing, so the first hit stores 10.
			// OnControllerColliderHit can run on each Move call while contact lasts, and every
			// call adds another 10.
			PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 10);
			// A new hit within one second starts another coroutine; the earlier one hides the text
			// before the newer one's second has passed.
			StartCoroutine ("YellowAgain");
		}
		if (hit.collider.name == "Hummer") {
			cashincrement.gameObject.SetActive(true);
			PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine ("HummerAgain");
		}
		if (hit.collider.name == "Red") {
			cashincrement.gameObject.SetActive(true);
			PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine ("RedCarAgain");
		}
		if (hit.collider.name == "Bus") {
			cashincrement.gameObject.SetActive(true);
			PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine ("BusAgain");
		}
		if (hit.collider.name == "Racer") {
			cashincrement.gameObject.SetActive(true);
			PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine ("RacerCar");
		}
		
	}
	
	
	/// <summary>
	/// Waits 5 s, then re-enables the character's CharterScript and cross-fades it back to "walk";
	/// WomanAgain, BoyAgain and ManAgain do the same for their characters.
	/// </summary>
	IEnumerator GirlAgain () {
		yield return new WaitForSeconds(5);
		girl.GetComponent<CharterScript>().enabled = true;
		girl.GetComponent<Animation>().CrossFade("walk");
	}
	IEnumerator WomanAgain () {
		yield return new WaitForSeconds(5);
		woman.GetComponent<CharterScript>().enabled = true;
		woman.GetComponent<Animation>().CrossFade("walk");
	}
	IEnumerator BoyAgain () {
		yield return new WaitForSeconds(5);
		boy.GetComponent<CharterScript>().enabled = true;
		boy.GetComponent<Animation>().CrossFade("walk");
	}
	IEnumerator ManAgain () {
		yield return new WaitForSeconds(5);
		man.GetComponent<CharterScript>().enabled = true;
		man.GetComponent<Animation>().CrossFade("walk");
	}
	
	/// <summary>
	/// The five hide coroutines are identical; which one a hit starts depends only on the
	/// collider's name.
	/// </summary>
	IEnumerator YellowAgain () {
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
	}
	IEnumerator RedCarAgain () {
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
	}
	IEnumerator BusAgain () {
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
	}
	IEnumerator HummerAgain () {
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
	}
	
	
	IEnumerator RacerCar () {
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
	}
}
