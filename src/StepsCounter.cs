/*
 * Counts trigger contacts with objects tagged "steps" and shows the count on a UI Text. Once the
 * count reaches a threshold set for the current scene, it sends "Dia_Success" to the main camera.
 * The count is held in a static field that Start resets, and currentAmount copies it for display
 * and for the checks. Thresholds are looked up by the active scene's build index, from 4 to 17.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class StepsCounter : MonoBehaviour {

/// <summary>
/// Static, so every StepsCounter instance shares it, and it keeps its value across scene loads
/// until a Start resets it.
/// </summary>
public static int counter;
public int levelCounter;
public Transform stepsIndicator;
public GameObject swimTarget1;
public GameObject swimTarget2;


[SerializeField] float currentAmount = 0f;
	
	// Use this for initialization
	void Start () 
	{
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		levelCounter = SceneManager.GetActiveScene().buildIndex;
		// The (int) cast drops any fraction, but currentAmount only ever holds whole counts.
		stepsIndicator.GetComponent<Text> ().text = ((int)(currentAmount)).ToString();
		Debug.Log("counter: "+counter);


		// These checks run every frame, so once a threshold is met Dia_Success is sent again on
		// each later frame. In scene 4, for example, the 35th step is the first to trigger it.
		if (currentAmount >= 35 && levelCounter == 4)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 51 && levelCounter == 5)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 15 && levelCounter == 6)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 47 && levelCounter == 7)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 16 && levelCounter == 8)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 30 && levelCounter == 9)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 17 && levelCounter == 10)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 41 && levelCounter == 11)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 54 && levelCounter == 12)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 5 && levelCounter == 13)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 51 && levelCounter == 14)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 47 && levelCounter == 15)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

		if (currentAmount >= 45 && levelCounter == 16)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}


		if (currentAmount >= 23 && levelCounter == 17)
		{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("Dia_Success");
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "steps") 
		{
			counter++;
			currentAmount = counter;
		}

	}

	/// <summary>
	/// The near-zero wait still puts the switch off until a later frame, then shows swimTarget1 and
	/// hides swimTarget2.
	/// </summary>
	IEnumerator swimSequence()
	{
		yield return new WaitForSeconds(0.00001f);
		swimTarget1.gameObject.SetActive(true);
		swimTarget2.gameObject.SetActive(false);
	}
}
