/*
 * Turns a UI element clockwise in fixed 72-degree steps, driven by elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;

public class simplerotate : MonoBehaviour
{
	private RectTransform rectComponent;
	private Image imageComp;
	public float rotateSpeed = 200f;
	private float currentvalue; 
	// Use this for initialization
	void Start()
	{
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
	}


	// Update is called once per frame
	void Update()
	{
		currentvalue += Time.deltaTime * rotateSpeed;
		// The int cast makes the angle jump: with rotateSpeed 200, currentvalue gains one whole
		// step every 0.005 seconds.
		rectComponent.transform.rotation  = Quaternion.Euler(0, 0, -72f * (int)currentvalue);
	}
}
