/*
 * Loads the scene named "level" plus LevelSelection.lnumber in the background, and fills a UI
 * image from 0 to 1 to show that load's progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class loadingbar : MonoBehaviour
{
	private RectTransform rectComponent;
	private Image imageComp;
	public float speed;
	AsyncOperation asych; 
	// Use this for initialization
	IEnumerator Start()
	{

		asych = Application.LoadLevelAsync("level" + LevelSelection.lnumber);
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
		imageComp.fillAmount = 0f;
		yield return asych;
	}


	// Update is called once per frame
	void Update()
	{
		if (imageComp.fillAmount != 1f)
		{
			// Load progress runs from 0 to 1, which is the same range as fillAmount, so it is
			// copied across unchanged.
			imageComp.fillAmount = asych.progress;
		}
		else
		{
			imageComp.fillAmount = 0f;
		}
	}
}
