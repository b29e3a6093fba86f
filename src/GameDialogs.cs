using UnityEngine;

/// <summary>
/// On the MainCamera: shows the level-complete and level-failed dialogs.
/// </summary>
public class GameDialogs : MonoBehaviour {
	public GameObject levelComplete;
	public GameObject levelFailed;

	public void Dia_Success () {
		levelComplete.SetActive (true);
	}

	public void Dia_Failed () {
		levelFailed.SetActive (true);
	}
}
