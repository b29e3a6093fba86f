using UnityEngine;

public class AnimationCounter : MonoBehaviour 
{
	Animator animC;
	// Use this for initialization
	void Start () 
	{
		animC = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Logs only while layer 0 is in the "dance" state.
		if(animC.GetCurrentAnimatorStateInfo(0).IsName("dance"))
		{
			Debug.Log("Printing: " + animC.GetCurrentAnimatorStateInfo(0));
		}
	}
}
