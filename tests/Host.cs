using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for a test: each starts from an empty scene, builds the objects the
/// scene would hold and wires them as the editor would.
/// </summary>
public abstract class Host
{
	protected Host()
	{
		Engine.Reset();
	}

	protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.SetActive(active);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	protected static BoxCollider Box(string name, string tag = "Untagged")
	{
		return Make(name, tag: tag).AddComponent<BoxCollider>();
	}

	protected static void Frames(int count, float seconds = 0.25f)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(seconds);
	}

	/// <summary>The MainCamera with GameDialogs and its two hidden dialogs.</summary>
	protected static GameDialogs Dialogs()
	{
		GameDialogs dialogs = Make("Main Camera", tag: "MainCamera").AddComponent<GameDialogs>();
		dialogs.levelComplete = Make("Level Complete", active: false);
		dialogs.levelFailed = Make("Level Failed", active: false);
		return dialogs;
	}

	/// <summary>The camera tagged maincamera2 with CameraController and a target for each message.</summary>
	protected static CameraController Camera2()
	{
		CameraController camera = Make("Camera 2", tag: "maincamera2").AddComponent<CameraController>();
		camera.tar = Make("tar").transform;
		camera.tar2 = Make("tar2").transform;
		camera.tar3 = Make("tar3").transform;
		camera.tar5 = Make("tar5").transform;
		camera.tar6 = Make("tar6").transform;
		camera.tar8 = Make("tar8").transform;
		camera.tarDead = Make("tarDead").transform;
		camera.tarHeroStart = Make("tarHeroStart").transform;
		camera.tarHeroFly = Make("tarHeroFly").transform;
		return camera;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
