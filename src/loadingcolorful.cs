using UnityEngine;
using UnityEngine.UI;

public class loadingcolorful : MonoBehaviour
{
	private RectTransform rectComponent;
	private Image imageComp;
	public float speed;
	// Use this for initialization
	void Start()
	{
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
		imageComp.fillAmount = 0f;
	}


	// Update is called once per frame
	void Update()
	{
		if (imageComp.fillAmount != 1f)
		{
			// With speed 0.5 the bar fills in 2 seconds. Image clamps fillAmount to 1, so the
			// exact check above can catch it and wrap to empty.
			imageComp.fillAmount += Time.deltaTime * speed;
		}
		else
		{
			imageComp.fillAmount = 0f;
		}
	}
}
