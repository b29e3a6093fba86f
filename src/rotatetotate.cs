using UnityEngine;
using UnityEngine.UI;


public class rotatetotate : MonoBehaviour
{
	private RectTransform rectComponent;
	private Image imageComp;
	private bool up;
	public float rotateSpeed = 200f;
	// Use this for initialization
	void Start()
	{
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
	}


	// Update is called once per frame
	void Update()
	{
		// A positive z angle turns counter-clockwise. At 200 degrees per second, one turn takes
		// 1.8 seconds.
		rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
	}
}
