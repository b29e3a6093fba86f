using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the treadmill's map counter at the pace the treadmill sets by message.
/// </summary>
public class RotationalProgressBar : MonoBehaviour {
	public float lowSpeed = 0.02f;
	public float highSpeed = 0.05f;
	public float vHighSpeed = 0.1f;
	private float fillSpeed;

	// Update is called once per frame
	void Update () {
		GetComponent<Image> ().fillAmount += fillSpeed * Time.deltaTime;
	}

	void LowSpeed () {
		fillSpeed = lowSpeed;
	}

	void HighSpeed () {
		fillSpeed = highSpeed;
	}

	void VHighSpeed () {
		fillSpeed = vHighSpeed;
	}
}
