/*
 * Each frame casts a ray from the main camera through the mouse. On a left click it loads a build
 * index chosen by the hit collider's name: "story1" loads 2, "story2" loads 18, "story3" loads 19.
 */
using UnityEngine;

public class lvlslct0 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject story1;
	public GameObject story2;
	public GameObject story3;
	
	void Start () {

	}
	
	void Update () {
		ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {
				Debug.Log(hit.collider.name);
				if(hit.collider.name == "story1"){
					Application.LoadLevel (2);
				}
				if(hit.collider.name == "story2"){
					Application.LoadLevel (18);
				}
				if(hit.collider.name == "story3"){
					Application.LoadLevel (19);
				}
			}
		}
	}
}
