/*
 * Drives lvlStart and lvlStartlvl2 through simulated frames and checks what each frame leaves
 * active, enabled or targeted by the camera. Level builds a lvlStart scene in which the HUD starts
 * shown and the hero, mission panel and joysticks start hidden, and it records every minimap part
 * in a shared list. Playing adds the two intro frames and Btn_Play on top of Level. The failure
 * tests start the LevelFailed and LevelFailed2 coroutines by name and count frames until the
 * failed dialog appears. Intro builds an lvlStartlvl2 scene for the camera glide tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level start, the two failure sequences and the camera intro.</summary>
public class LevelTests : Host
{
	/// <summary>
	/// Holds every minimap Image plus the map's MapCanvasController, all built disabled, so a test
	/// can assert that Btn_Play turned on all of them or none; it accumulates across Level calls,
	/// so it must be cleared before a second level is built in one test.
	/// </summary>
	readonly List<Behaviour> minimap = new List<Behaviour>();
	/// <summary>
	/// Camera made by the latest Level or Intro call; its target field is how the tests tell which
	/// view a script chose.
	/// </summary>
	CameraController camera;

	Image MapImage(string name, GameObject parent)
	{
		// Built disabled so that an enabled image can only come from the code under test.
		Image image = Make(name, parent).AddComponent<Image>();
		image.enabled = false;
		minimap.Add(image);
		return image;
	}

	/// <summary>lvlStart on the given build index, with its HUD, its map and its EnemySpawner.</summary>
	lvlStart Level(int index)
	{
		// Which intro, spawner state and minimap lvlStart uses depends on this build index, as the
		// first two tests show.
		Application.LoadLevel(index);
		Dialogs();
		camera = Camera2();
		GameObject o = Make("Level Start");
		o.AddComponent<EnemySpawner>();
		lvlStart level = o.AddComponent<lvlStart>();
		level.mainCamera2 = camera.gameObject;
		// Hero, mission panel and joysticks start inactive while the HUD parts start active, so
		// each assertion can only pass if the script flipped them.
		level.hero = Make("Hero", active: false);
		level.MD = Make("Mission Panel", active: false);
		level.joyssticks = Make("Joysticks", active: false);
		level.timebg = Make("Timer");
		level.target = Make("Target");
		level.lifebg = Make("Life");
		level.pause = Make("Pause");
		level.buttons = Make("Buttons");
		level.map = Make("Map");
		GameObject map0 = MapImage("Map 0", level.map).gameObject;
		MapCanvasController canvas = map0.AddComponent<MapCanvasController>();
		canvas.enabled = false;
		minimap.Add(canvas);
		GameObject map00 = MapImage("Map 0 0", map0).gameObject;
		// This child gets no Image, so it is not in the minimap list.
		Make("Map 0 0 0", map00);
		MapImage("Map 0 0 1", map00);
		MapImage("Map 0 1", map0);
		return level;
	}

	[Fact]
	public void LevelStartShowsTheMissionThenPlayShowsTheHud()
	{
		lvlStart level = Level(5);
		// Leftover static counters and bomb flag, which the first frame of level 5 resets to zero
		// and false.
		HeroController.carcount = 2;
		HeroController.isBomb = true;
		CarController.destinationcount = 1;
		Engine.Frame(0.25f);
		Assert.Equal(0, HeroController.carcount + CarController.destinationcount);
		Assert.False(HeroController.isBomb);
		// After the first frame the HUD is hidden but the mission panel is not up yet; that takes
		// a second frame, which also moves the camera to tar2.
		Assert.False(level.timebg.activeSelf || level.target.activeSelf || level.lifebg.activeSelf || level.pause.activeSelf);
		Assert.False(level.MD.activeSelf);
		Engine.Frame(0.25f);
		Assert.Same(camera.tar2, camera.target);
		Assert.True(level.MD.activeSelf);
		level.Btn_Play();
		// Level 5 turns the EnemySpawner off on play, unlike level 18 in the next test.
		Assert.False(level.GetComponent<EnemySpawner>().enabled);
		Assert.False(level.MD.activeSelf);
		Assert.True(level.timebg.activeSelf && level.lifebg.activeSelf && level.pause.activeSelf);
		Assert.True(level.hero.activeSelf && level.target.activeSelf && level.joyssticks.activeSelf);
		Assert.All(minimap, part => Assert.True(part.enabled));
	}

	[Fact]
	public void OutsideLevelsThreeToSeventeenNoIntroAndOutsideTheMapLevelsNoMinimap()
	{
		lvlStart level = Level(18);
		// Level 18 lies outside the 3 to 17 range in the test name, so three frames give no camera
		// target and no mission panel.
		Frames(3);
		Assert.Null(camera.target);
		Assert.False(level.MD.activeSelf);
		level.Btn_Play();
		// Here play keeps the spawner on and shows neither the timer nor the minimap.
		Assert.True(level.GetComponent<EnemySpawner>().enabled);
		Assert.False(level.timebg.activeSelf);
		Assert.All(minimap, part => Assert.False(part.enabled));

		// Drops the level 18 parts so the next checks see only level 4's minimap.
		minimap.Clear();
		level = Level(4);
		Frames(2);
		level.Btn_Play();
		// Level 4 turns the spawner off yet still shows no minimap, so the minimap is decided
		// separately from the spawner.
		Assert.False(level.GetComponent<EnemySpawner>().enabled);
		Assert.All(minimap, part => Assert.False(part.enabled));
	}

	/// <summary>A level in play, as Btn_Play leaves it, with the minimap shown.</summary>
	lvlStart Playing()
	{
		lvlStart level = Level(5);
		// Two frames so the mission panel is up before Btn_Play, as in the first test.
		Frames(2);
		level.Btn_Play();
		return level;
	}

	void HudHidden(lvlStart level)
	{
		// Shared by both failure sequences: pause, joysticks and buttons hidden and every minimap
		// part disabled again.
		Assert.False(level.pause.activeSelf || level.joyssticks.activeSelf || level.buttons.activeSelf);
		Assert.All(minimap, part => Assert.False(part.enabled));
	}

	[Fact]
	public void LevelFailedKillsTheEnemyHidesTheHudThenShowsTheFailedDialog()
	{
		lvlStart level = Playing();
		level.enemyFake = Make("Enemy Fake");
		// The failure sequence acts on these two Animators under enemyFake; their flags are set
		// first so the test can see them cleared.
		Animator body = Make("Body", level.enemyFake).AddComponent<Animator>();
		Animator fighter = Make("Fighter", level.enemyFake).AddComponent<Animator>();
		body.SetBool("isidle", true);
		fighter.SetBool("isAttack1", true);
		GameDialogs dialogs = GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();
		level.StartCoroutine("LevelFailed");
		Engine.Frame(0.25f);
		Assert.True(body.GetCurrentAnimatorStateInfo(0).IsName("death"));
		Assert.False(body.GetBool("isidle") || fighter.GetBool("isAttack1"));
		Assert.True(fighter.GetBool("isDead"));
		HudHidden(level);
		Assert.Same(camera.tar, camera.target);
		// Eleven frames after the first still show no dialog; the next one opens it and stops time
		// with timeScale 0.
		Frames(11);
		Assert.False(dialogs.levelFailed.activeSelf);
		Engine.Frame(0.25f);
		Assert.True(dialogs.levelFailed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void LevelFailedByExplosionBlowsUpTheHouseThenShowsTheFailedDialog()
	{
		lvlStart level = Playing();
		level.blastparticles = Make("Blast");
		level.newposition = Make("House");
		level.newposition.transform.position = new Vector3(4f, 5f, 6f);
		level.newposition.AddComponent<AudioSource>();
		// The victim sits under a holder so the test can see it detached, ending with no parent.
		level.newposition2 = Make("Victim", Make("Holder"));
		level.newposition2.AddComponent<AudioSource>().enabled = false;
		Animation death = level.newposition2.AddComponent<Animation>();
		GameObject limbs = Make("Limbs", level.newposition2);
		// Four limbs; only the fourth, index 3, is checked to be hidden.
		for (int i = 0; i < 4; i++)
			Make("Limb " + i, limbs);
		GameDialogs dialogs = GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();
		level.StartCoroutine("LevelFailed2");
		Engine.Frame(0.25f);
		Assert.Same(camera.tarDead, camera.target);
		HudHidden(level);
		// The blast is instantiated as a root object at the house's position, (4, 5, 6).
		GameObject blast = SceneManager.GetActiveScene().GetRootGameObjects().Single(o => o.name == "Blast(Clone)");
		Near(new Vector3(4f, 5f, 6f), blast.transform.position);
		Assert.False(level.newposition.GetComponent<AudioSource>().enabled);
		Assert.Null(level.newposition2.transform.parent);
		Assert.True(level.newposition2.GetComponent<AudioSource>().enabled && death.IsPlaying("death"));
		Assert.False(limbs.transform.GetChild(3).gameObject.activeSelf);
		Engine.Frame(0.25f);
		// The blast survives one more frame and is gone on the frame after, by which time the
		// house has dropped below its starting height of 5.
		Assert.Contains(blast, SceneManager.GetActiveScene().GetRootGameObjects());
		Engine.Frame(0.25f);
		Assert.DoesNotContain(blast, SceneManager.GetActiveScene().GetRootGameObjects());
		Assert.True(level.newposition.transform.position.y < 5f);
		// Thirteen frames, two more than LevelFailed, pass before the dialog frame.
		Frames(13);
		Assert.False(dialogs.levelFailed.activeSelf);
		Engine.Frame(0.25f);
		Assert.True(dialogs.levelFailed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>lvlStartlvl2 on the given build index, its intro lasting 2 s at speed 10.</summary>
	lvlStartlvl2 Intro(int index)
	{
		Application.LoadLevel(index);
		camera = Camera2();
		lvlStartlvl2 intro = Make("Intro").AddComponent<lvlStartlvl2>();
		intro.mainCamera2 = camera.gameObject;
		intro.cameraCube = Make("Camera Cube");
		// rotationCam spins the cube at 30 until the intro disables it.
		intro.cameraCube.AddComponent<rotationCam>().speed = 30f;
		intro.cameracube2 = Make("Start Pose");
		// The start pose faces 90 degrees about y and the hero pose lies 6 units along z; the
		// glide test checks the cube against both.
		intro.cameracube2.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		intro.heroCube3 = Make("Hero Pose");
		intro.heroCube3.transform.position = new Vector3(0f, 0f, 6f);
		intro.hero = Make("Hero", active: false);
		intro.hero.AddComponent<RadarSystem>().enabled = false;
		intro.joystick = Make("Joystick", active: false);
		intro.punchbtn = Make("Punch", active: false);
		intro.kickbtn = Make("Kick", active: false);
		intro.Gangster1 = Make("Gangster");
		intro.InnocentMurga = Make("Innocent");
		intro.innocentmurga2 = Make("Innocent 2");
		intro.fake5 = Make("Fake 5");
		intro.fake6 = Make("Fake 6");
		intro.Enemy1 = Make("Enemy 1", active: false);
		// At speed 10, one 0.25 s frame moves the cube 2.5 units.
		intro.time = 2f;
		intro.speed = 10f;
		return intro;
	}

	[Fact]
	public void CameraIntroGlidesToTheHeroThenHandsOverControl()
	{
		lvlStartlvl2 intro = Intro(6);
		Transform cube = intro.cameraCube.transform;
		Frames(3);
		// After three frames the cube has taken the start pose's facing at the origin, its spin is
		// off and the hero is shown.
		Near(intro.cameracube2.transform.forward, cube.forward);
		Near(new Vector3(0f, 0f, 0f), cube.position);
		Assert.False(cube.GetComponent<rotationCam>().enabled);
		Assert.True(intro.hero.activeSelf);
		Engine.Frame(0.25f);
		// One 0.25 s frame at speed 10 moves 2.5 units toward z 6; two more frames end exactly at
		// z 6, not past it.
		Near(new Vector3(0f, 0f, 2.5f), cube.position);
		Frames(2);
		Near(new Vector3(0f, 0f, 6f), cube.position);
		Frames(5);
		// The target is still unset here; the next frame sets tarHeroStart, enables the radar,
		// shows joystick, punch and kick, hides Gangster1, both innocents and the fakes, and shows
		// Enemy1.
		Assert.Null(camera.target);
		Engine.Frame(0.25f);
		Assert.Same(camera.tarHeroStart, camera.target);
		Assert.True(intro.hero.GetComponent<RadarSystem>().enabled);
		Assert.True(intro.joystick.activeSelf && intro.punchbtn.activeSelf && intro.kickbtn.activeSelf);
		Assert.False(intro.Gangster1.activeSelf || intro.InnocentMurga.activeSelf || intro.innocentmurga2.activeSelf || intro.fake5.activeSelf || intro.fake6.activeSelf);
		Assert.True(intro.Enemy1.activeSelf);
	}

	[Theory]
	[InlineData(7)]
	[InlineData(12)]
	[InlineData(17)]
	public void CameraIntroLeavesEnemy1HiddenOnSomeLevels(int index)
	{
		lvlStartlvl2 intro = Intro(index);
		// Twelve frames cover the whole intro, so the handover has happened, yet on these build
		// indices Enemy1 stays inactive.
		Frames(12);
		Assert.Same(camera.tarHeroStart, camera.target);
		Assert.False(intro.Enemy1.activeSelf);
	}
}
