using UnityEngine;
using UnityEngine.UI;


public class SimpleLoading : MonoBehaviour
{
	private RectTransform rectComponent;
	private Image imageComp;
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
		// A negative z angle turns clockwise. At 200 degrees per second, one turn takes 1.8
		// seconds.
		rectComponent.Rotate(0f, 0f, -rotateSpeed * Time.deltaTime);
	}
}
