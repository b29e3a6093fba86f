// The start: plays the engine's part for one level, build index 4. It builds the objects that the
// level's scene holds from the project's classes, wires their fields as the editor would, runs
// frames, presses Play, walks the hero over 35 steps and prints what the level shows.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Makes a root object in the loaded scene. A hidden one gets no Start or Update from
	/// Engine.Frame, and GameObject.FindWithTag skips it until it is shown.
	/// </summary>
	static GameObject Make(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static string Shown(GameObject o)
	{
		return o.activeSelf ? "shown" : "hidden";
	}

	static void Main()
	{
		Engine.Reset();
		// This must come before any object is made: loading destroys each root object of the old
		// scene. It also makes Application.loadedLevel read 4 for the first line printed.
		Application.LoadLevel(4);

		GameObject mainCamera = Make("Main Camera");
		mainCamera.tag = "MainCamera";
		GameDialogs dialogs = mainCamera.AddComponent<GameDialogs>();
		dialogs.levelComplete = Make("Level Complete", false);
		dialogs.levelFailed = Make("Level Failed", false);

		GameObject camera2 = Make("Camera 2");
		camera2.tag = "maincamera2";
		CameraController cameraController = camera2.AddComponent<CameraController>();
		cameraController.tar2 = Make("Mission View").transform;
		cameraController.tar2.position = new Vector3(0f, 12f, -20f);

		GameObject hero = Make("Hero Player", false);
		StepsCounter steps = hero.AddComponent<StepsCounter>();
		steps.stepsIndicator = Make("Steps Text").transform;
		Text stepsText = steps.stepsIndicator.gameObject.AddComponent<Text>();

		GameObject level = Make("Level Start");
		level.AddComponent<EnemySpawner>();
		lvlStart start = level.AddComponent<lvlStart>();
		start.hero = hero;
		start.mainCamera2 = camera2;
		start.MD = Make("Mission Panel", false);
		start.timebg = Make("Timer");
		start.target = Make("Target");
		start.lifebg = Make("Life");
		start.pause = Make("Pause");
		start.joyssticks = Make("Joysticks", false);

		Console.WriteLine("Level " + Application.loadedLevel + " starts");
		// Runs three quarter-second frames. The first runs Start on every live behaviour, then
		// each frame runs Update. The behaviours on the hidden hero wait.
		for (int i = 0; i < 3; i++)
			Engine.Frame(0.25f);
		Console.WriteLine("Camera follows " + cameraController.target.name + ", at " + camera2.transform.position);
		Console.WriteLine("Mission panel " + Shown(start.MD) + "; timer " + Shown(start.timebg) + ", life " + Shown(start.lifebg) + ", pause " + Shown(start.pause));

		Console.WriteLine("Play pressed");
		start.Btn_Play();
		// One frame after the press lets behaviours on objects shown by then get their Start, and
		// lets coroutines step before the states are printed.
		Engine.Frame(0.25f);
		Console.WriteLine("Mission panel " + Shown(start.MD) + "; timer " + Shown(start.timebg) + ", life " + Shown(start.lifebg) + ", pause " + Shown(start.pause)
			+ ", target " + Shown(start.target) + ", joysticks " + Shown(start.joyssticks) + ", hero " + Shown(hero)
			+ "; enemy spawner " + (level.GetComponent<EnemySpawner>().enabled ? "on" : "off"));

		for (int i = 1; i <= 35; i++)
		{
			GameObject step = Make("Step " + i);
			step.tag = "steps";
			// Delivers the trigger event as the engine would, calling OnTriggerEnter on each
			// behaviour of the hero with the step's collider. SendMessage does this even while the
			// hero is hidden.
			hero.SendMessage("OnTriggerEnter", step.AddComponent<BoxCollider>());
			Engine.Frame(0.25f);
			// Prints after steps 5, 10, 15, 20, 25, 30, 34 and 35.
			if (i % 5 == 0 || i == 34)
				Console.WriteLine("Steps: " + stepsText.text + "; level complete dialog " + Shown(dialogs.levelComplete));
		}
	}
}
