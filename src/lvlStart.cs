/*
 * Sets up a level's opening and failure sequences. Start clears static flags shared with
 * HeroController and CarController, hides the timer, target, life and pause HUD, and for build
 * indices 3 through 17 starts lvlstart0013. That coroutine waits briefly, sends "SetTar2" up from
 * mainCamera2 and activates MD. Btn_Play then deactivates MD and shows the hero, joysticks and
 * HUD. LevelFailed and LevelFailed2 hide the controls and map, play death effects and finally open
 * the failure dialog and freeze the game by setting Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class lvlStart : MonoBehaviour {

	public GameObject hero;
	public GameObject buttons;
	public GameObject joyssticks;
	public GameObject MD;
	public GameObject timebg;
	public GameObject target;
	public GameObject paused;
	public GameObject lifebg;
	public GameObject pause;
	public GameObject map;
	public GameObject mainCamera2;
	public GameObject maincamera;

	public GameObject enemyFake;
	public GameObject gunParticlesPos;
	public GameObject gunparticles;
	
	public GameObject gunParticlesPos2;
	public GameObject gunparticles2;
	
	public GameObject gunParticlesPos3;
	public GameObject gunparticles3;
	
	public GameObject blastparticlespos;
	public GameObject blastparticles;
	
	public GameObject newposition;
	
	public GameObject newposition2;
	
	public GameObject fixpos;
	
	public GameObject gunman;
	
	public GameObject carcontrols;
	public GameObject carcamera;

    public GameObject destination1, destination2;
	public GameObject mobileCarCtrl, carCamera;
    public GameObject dummy1, dummy2;
    public GameObject vehicle, vehicleDummy;
	private GameObject clone;
	private GameObject clone2;
	private GameObject clone3;
	private GameObject blastclone;
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	
	public GameObject citizen;
	public GameObject citizen2;
	
	public GameObject dust;
	public GameObject flameBallKY;
	
	public AudioClip hitsound;
	public AudioClip punchsound;
	public AudioClip gunsound;
	public AudioClip shipsound;
	public AudioClip flamesound;
	public AudioClip explodesound;
	public AudioClip zombiesound;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it to false for each new
	/// level.
	/// </summary>
	private static bool particlesstart = false;
	
	public Material[] newtexs;

	/// <summary>
	/// Public and static, so it can be read without a reference to this component; Start clears it
	/// so a value left from the previous level does not carry into this one.
	/// </summary>
	public static bool istimecomplete=false;
	public Text lvlfailmessage;
	/// <summary>
	/// The static resets come first because statics survive scene loads, and every later step of
	/// the level assumes fresh counters and false flags.
	/// </summary>
	void Start () {
		HeroController.carcount = 0;
        CarController.destinationcount = 0;
		timebg.SetActive (false);
		target.SetActive (false);
		lifebg.SetActive (false);
		pause.SetActive (false);
		particlesstart = false;
		istimecomplete = false;
		HeroController.islevelcomplete = false;
		HeroController.isBomb = false;
        // The coroutine is started by name, so the string must match the method name exactly; a
        // rename is not caught at compile time. Each build index from 3 to 17 starts the same
        // coroutine; any other index starts none, and MD keeps whatever state the scene gave it.
        if(Application.loadedLevel == 3)
			StartCoroutine ("lvlstart0013");
        if(Application.loadedLevel == 4)
			StartCoroutine ("lvlstart0013");
        if(Application.loadedLevel == 5)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 6)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 7)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 8)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 9)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 10)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 11)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 12)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 13)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 14)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 15)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 16)
		StartCoroutine ("lvlstart0013");
		if(Application.loadedLevel == 17)
		StartCoroutine ("lvlstart0013");
	}
	void Update () {

	}
	/// <summary>
	/// Scripted intro with fixed delays. At 4.1 s enemy1 attacks, citizen2's CharterScript stops
	/// and it plays "hit", and citizen runs at speed 5. At 5.1 s citizen2 dies, at 6.1 s enemy1
	/// runs, and at 9.1 s (4.1 + 1 + 1 + 3) the camera gets "SetTar2", the whole cast is
	/// deactivated and MD is shown.
	/// </summary>
	IEnumerator lvlstart001 () {
		citizen.gameObject.SetActive (true);
		citizen2.gameObject.SetActive (true);
		yield return new WaitForSeconds (4.1f);
		enemy1.GetComponent<Animator> ().Play ("attack");
		citizen2.GetComponent<CharterScript> ().enabled = false;
		citizen2.GetComponent<Animation> ().CrossFade ("hit");
		citizen2.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		citizen.GetComponent<CharterScript> ().speed = 5;
		citizen.GetComponent<Animation> ().CrossFade ("run");
				yield return new WaitForSeconds (1);
		citizen2.GetComponent<Animation> ().CrossFade ("death");
		citizen2.GetComponent<AudioSource> ().PlayOneShot (punchsound);
		yield return new WaitForSeconds (1);
		enemy1.GetComponent<Animator> ().Play ("run");
		enemy1.GetComponent<CharterScript> ().enabled = true;
		yield return new WaitForSeconds (3);
		mainCamera2.SendMessageUpwards ("SetTar2");
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		citizen.SetActive (false);
		citizen2.SetActive (false);
		MD.SetActive (true);
	}
	/// <summary>
	/// Sends "SetTar6" almost at once, then switches to "SetTar2" and shows MD 13.1 s later.
	/// </summary>
	IEnumerator lvlstart002 () {
		yield return new WaitForSeconds (0.00005f);
		mainCamera2.SendMessageUpwards ("SetTar6");
		yield return new WaitForSeconds (13.1f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	/// <summary>
	/// lvlstart003 through lvlstart0013 differ only in their first wait. A WaitForSeconds shorter
	/// than a frame still resumes on a later frame, so waits of 0.001 s and 0.0000001 s behave
	/// alike in practice.
	/// </summary>
	IEnumerator lvlstart003 () {
		yield return new WaitForSeconds (1f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart004 () {
		yield return new WaitForSeconds (0.001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart005 () {
		yield return new WaitForSeconds (0.001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart006 () {
		yield return new WaitForSeconds (0.001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart007 () {
		yield return new WaitForSeconds (0.001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart008 () {
		yield return new WaitForSeconds (0.00005f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	
	IEnumerator lvlstart009 () {
		yield return new WaitForSeconds (0.00001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}

	IEnumerator lvlstart0010 () {
		yield return new WaitForSeconds (0.000001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart0011 () {
		yield return new WaitForSeconds (0.0001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	IEnumerator lvlstart0012 () {
		yield return new WaitForSeconds (0.0000001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	/// <summary>
	/// The variant that Start runs for build indices 3 to 17.
	/// </summary>
	IEnumerator lvlstart0013 () {
		yield return new WaitForSeconds (0.001f);
		mainCamera2.SendMessageUpwards ("SetTar2");
		MD.SetActive (true);
	}
	
	/// <summary>
	/// The first two children of enemyFake must each have an Animator: child 0 leaves idle and
	/// plays "death", and child 1 is set dead and stops attacking. GetChild throws if enemyFake has
	/// fewer than two children.
	/// </summary>
	IEnumerator LevelFailed () {
		yield return new WaitForSeconds (0.1f);
		enemyFake.transform.GetChild(0).GetComponent<Animator> ().SetBool ("isidle",false);
		enemyFake.transform.GetChild(0).GetComponent<Animator> ().Play ("death");
		enemyFake.transform.GetChild(1).GetComponent<Animator> ().SetBool ("isDead",true);
		enemyFake.transform.GetChild(1).GetComponent<Animator> ().SetBool ("isAttack1",false);
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		// The map's child 0 holds the minimap images and its controller; the same paths are
		// switched back on in Btn_Play, so both places must change together if the hierarchy
		// changes.
		map.transform.GetChild(0).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetComponent<MapCanvasController>().enabled = false;
		map.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetChild(1).GetComponent<Image>().enabled = false;
		// SendMessageUpwards looks for a method with this name on mainCamera2 and its parents; by
		// default it logs an error if no receiver exists.
		mainCamera2.SendMessageUpwards ("SetTar");
		// WaitForSeconds counts scaled time, so timeScale is set to 0 only after the wait; setting
		// it earlier would stop the wait from ever finishing.
		yield return new WaitForSeconds (3);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Second failure path: spawns blastparticles at newposition and removes them after 0.5 s. A
	/// Rigidbody is added so physics takes over newposition, and its sound is turned off.
	/// </summary>
	IEnumerator LevelFailed2 () {
		yield return new WaitForSeconds (0.01f);
		mainCamera2.SendMessageUpwards ("Dead");
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		map.transform.GetChild(0).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetComponent<MapCanvasController>().enabled = false;
		map.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().enabled = false;
		map.transform.GetChild(0).GetChild(1).GetComponent<Image>().enabled = false;
		GameObject houseblast = Instantiate (blastparticles, newposition.transform.position, newposition.transform.rotation);
		Destroy (houseblast,0.5f);
		
		newposition.AddComponent<Rigidbody>();
		newposition.GetComponent<AudioSource> ().enabled = false;
		
		// Unparenting keeps newposition2 at its world position, so it no longer follows the object
		// that held it while it plays "death" and its own audio.
		newposition2.transform.parent = null;
		newposition2.GetComponent<AudioSource> ().enabled = true;
		newposition2.transform.GetChild (0).GetChild (3).gameObject.SetActive (false);
		newposition2.GetComponent<Animation> ().CrossFade ("death");
		// Longer delay than LevelFailed (4 s instead of 3) before the dialog is shown and time is
		// frozen.
		yield return new WaitForSeconds (4);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
	}

	/// <summary>
	/// Public entry point with no parameters. The five level branches do the same thing and
	/// together cover indices 3 to 17: they disable the EnemySpawner on this same GameObject and
	/// show the timer. GetComponent returns null if no EnemySpawner is attached, and setting
	/// enabled on it then throws.
	/// </summary>
	public void Btn_Play () {
		if (Application.loadedLevel == 3) {
			transform.GetComponent<EnemySpawner>().enabled = false;
			timebg.gameObject.SetActive (true);
		}
		if (Application.loadedLevel == 4 || Application.loadedLevel == 7 || Application.loadedLevel == 11 || Application.loadedLevel == 14) {
			transform.GetComponent<EnemySpawner>().enabled = false;
			timebg.gameObject.SetActive (true);
		}
		if (Application.loadedLevel == 5 || Application.loadedLevel == 9 || Application.loadedLevel == 15 || Application.loadedLevel == 17) {
			transform.GetComponent<EnemySpawner>().enabled = false;
			timebg.gameObject.SetActive (true);
		}
		if (Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 10 || Application.loadedLevel == 12 || Application.loadedLevel == 13) {
			transform.GetComponent<EnemySpawner>().enabled = false;
			timebg.gameObject.SetActive (true);
		}
		if (Application.loadedLevel == 16) {
            transform.GetComponent<EnemySpawner>().enabled = false;
			timebg.gameObject.SetActive (true);
		}
		// Reverses what Start and the intro coroutine set up: MD goes off and the HUD parts hidden
		// in Start are shown.
		MD.SetActive (false);
		lifebg.SetActive (true);
		pause.SetActive (true);
		hero.SetActive (true);
		target.SetActive (true);
		joyssticks.SetActive (true);
		// Only indices 5, 9, 15 and 17 turn the minimap images back on; on other levels they keep
		// the state the scene gave them.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 9 || Application.loadedLevel == 15 || Application.loadedLevel == 17) {
				map.transform.GetChild(0).GetComponent<Image>().enabled = true;
			map.transform.GetChild(0).GetComponent<MapCanvasController>().enabled = true;
			map.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;
			map.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().enabled = true;
			map.transform.GetChild(0).GetChild(1).GetComponent<Image>().enabled = true;
		}
	}
}
