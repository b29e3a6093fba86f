using UnityEngine;

/// <summary>
/// Walks walkers and traffic forward along their facing while enabled.
/// </summary>
public class CharterScript : MonoBehaviour {
	public float speed;

	// Update is called once per frame
	void Update () {
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}
}
