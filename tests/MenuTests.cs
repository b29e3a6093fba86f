/*
 * Builds small scenes for the story menu, the loading screen and several standalone per-frame
 * scripts, then advances frames of chosen length and checks loaded levels, fill amounts, rotations
 * and console output. Spinner gives each UI script a RectTransform with an Image to act on.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The story menu, the loading screen, its spinners and the other per-frame scripts.</summary>
public class MenuTests : Host
{
	/// <summary>
	/// Three boxes at x -3, 0 and 3 in front of a camera at z -10; one frame lets lvlslct0 run
	/// before any click.
	/// </summary>
	static void StoryMenu()
	{
		Application.LoadLevel(1);
		GameObject camera = Make("Camera", tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 0f, -10f);
		Box("story1").transform.position = new Vector3(-3f, 0f, 0f);
		Box("story2").transform.position = new Vector3(0f, 0f, 0f);
		Box("story3").transform.position = new Vector3(3f, 0f, 0f);
		Make("Menu").AddComponent<lvlslct0>();
		Engine.Frame(0.25f);
	}

	[Theory]
	[InlineData(-3f, 2)]
	[InlineData(0f, 18)]
	[InlineData(3f, 19)]
	public void ClickOnAStoryLoadsItsLevel(float x, int level)
	{
		StoryMenu();
		// A click at each box's x loads build index 2, 18 or 19, read back from
		// Application.loadedLevel.
		Input.mousePosition = new Vector3(x, 0f, 0f);
		Input.SetMouseButtonDown(0);
		Engine.Frame(0.25f);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void ClickOnNothingOrNoClickLoadsNothing()
	{
		StoryMenu();
		// A click at y 3 hits no box, and the next frame is over a box but without a click, so
		// index 1 stays loaded.
		Input.mousePosition = new Vector3(0f, 3f, 0f);
		Input.SetMouseButtonDown(0);
		Engine.Frame(0.25f);
		Input.mousePosition = new Vector3(0f, 0f, 0f);
		Engine.Frame(0.25f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingBarFollowsTheLoadUntilTheLevelIsActive()
	{
		LevelSelection.lnumber = 3;
		Image bar = new GameObject("Bar", typeof(RectTransform)).AddComponent<Image>();
		bar.gameObject.AddComponent<loadingbar>();
		float last = -1f;
		for (int i = 0; i < 3; i++)
		{
			Engine.Frame(0.25f);
			Assert.Equal("", SceneManager.GetActiveScene().name);
			// Each of the first three frames raises the fill by at least 0.1, keeps it at most
			// 0.99 and leaves the active scene unnamed; the fourth activates level3, which has no
			// root objects.
			Assert.InRange(bar.fillAmount, last + 0.1f, 0.99f);
			last = bar.fillAmount;
		}
		Engine.Frame(0.25f);
		Assert.Equal("level3", SceneManager.GetActiveScene().name);
		Assert.Empty(SceneManager.GetActiveScene().GetRootGameObjects());
	}

	static Transform Spinner<T>() where T : MonoBehaviour, new()
	{
		GameObject spinner = new GameObject(typeof(T).Name, typeof(RectTransform));
		spinner.AddComponent<Image>();
		spinner.AddComponent<T>();
		return spinner.transform;
	}

	[Fact]
	public void SpinnersTurnTheirWayAtTheirPace()
	{
		Transform clockwise = Spinner<SimpleLoading>(), counter = Spinner<rotatetotate>();
		// One 0.45 s frame turns up to +x for SimpleLoading and to -x for rotatetotate, so they
		// spin opposite ways.
		Engine.Frame(0.45f);
		Near(new Vector3(1f, 0f, 0f), clockwise.rotation * Vector3.up);
		Near(new Vector3(-1f, 0f, 0f), counter.rotation * Vector3.up);
		Transform jumps = Spinner<simplerotate>();
		// simplerotate turns in whole steps of -72 degrees: a 0.006 s frame makes one step and a
		// further 0.003 s frame makes none.
		Engine.Frame(0.006f);
		Vector3 oneJump = Quaternion.Euler(0f, 0f, -72f) * Vector3.up;
		Near(oneJump, jumps.rotation * Vector3.up);
		Engine.Frame(0.003f);
		Near(oneJump, jumps.rotation * Vector3.up);
	}

	[Fact]
	public void ColorfulBarFillsAtItsSpeedAndStartsAgainOnceFull()
	{
		Transform spinner = Spinner<loadingcolorful>();
		spinner.GetComponent<loadingcolorful>().speed = 0.3f;
		Image bar = spinner.GetComponent<Image>();
		Frames(3, 1f);
		// At speed 0.3, three one-second frames fill 0.9; the fourth reads exactly 1 rather than
		// 1.2, and the fifth starts again from 0.
		Assert.Equal(0.9f, bar.fillAmount, 4);
		Engine.Frame(1f);
		Assert.Equal(1f, bar.fillAmount);
		Engine.Frame(1f);
		Assert.Equal(0f, bar.fillAmount);
	}

	[Fact]
	public void DanceIsLoggedEachFrameOnlyWhileDancing()
	{
		Animator dancer = Make("Dancer").AddComponent<Animator>();
		dancer.gameObject.AddComponent<AnimationCounter>();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Console output is captured and restored in finally so a failing frame cannot leave it
		// redirected; two frames in dance print two lines and two in idle print none.
		Console.SetOut(log);
		try
		{
			dancer.Play("dance");
			Frames(2);
			dancer.Play("idle");
			Frames(2);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal(2, Regex.Matches(log.ToString(), "Printing: ").Count);
	}

	[Fact]
	public void CameraSpinsInScaledTimeAndTyresByFrame()
	{
		rotationCam spin = Make("Camera Cube").AddComponent<rotationCam>();
		spin.speed = 90f;
		Transform tyre = Make("Tyre").AddComponent<tirerotate>().transform;
		Transform hummerTyre = Make("Hummer Tyre").AddComponent<tireroatehummer>().transform;
		Engine.Frame(1f);
		// At speed 90, one second turns the cube's forward from +z to +x.
		Near(new Vector3(1f, 0f, 0f), spin.transform.forward);
		Time.timeScale = 0f;
		// With timeScale 0 the cube holds still for 17 more frames while both tyre scripts keep
		// turning per frame, ending with up at -x for tirerotate and at +z for tireroatehummer.
		Frames(17, 1f);
		Near(new Vector3(1f, 0f, 0f), spin.transform.forward);
		Near(new Vector3(-1f, 0f, 0f), tyre.rotation * Vector3.up);
		Near(new Vector3(0f, 0f, 1f), hummerTyre.rotation * Vector3.up);
	}
}
