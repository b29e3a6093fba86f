// Stand-in for the Unity engine's player loop, coroutines, Time, Input, Debug, Application and
// PlayerPrefs. Engine is the host's side: the host calls Engine.Frame once a frame, as the engine
// would, and Engine.Reset to start again from an empty scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int frame;
		internal static double now;

		/// <summary>Empties the scene and puts time, input and PlayerPrefs back as at launch.</summary>
		public static void Reset()
		{
			Load(new Scene(0, ""));
			loads.Clear();
			Time.timeScale = 1f;
			Input.mousePosition = new Vector3(0f, 0f, 0f);
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// One frame of the given length in seconds: Start for behaviours not yet started, Update,
		/// then coroutines, rigidbodies, timed destroys and scene loads.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && behaviour.live)
				{
					behaviour.started = true;
					behaviour.Call(Method(behaviour, "Start"), null);
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour.live)
					behaviour.Call(Method(behaviour, "Update"), null);
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.owner.gameObject.destroyed || (coroutine.Ready() && !coroutine.Step()))
					coroutines.Remove(coroutine);
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToArray())
				foreach (Rigidbody body in o.components.OfType<Rigidbody>())
					body.Move(Time.deltaTime);
			foreach (var due in destroys.Where(d => d.at <= now).ToArray())
			{
				destroys.Remove(due);
				if (!due.obj.destroyed)
					due.obj.DestroyNow();
			}
			foreach (AsyncOperation load in loads.ToArray())
				load.Advance();
			Input.buttonsDown.Clear();
		}

		static MethodInfo Method(MonoBehaviour behaviour, string name)
		{
			return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		/// <summary>Makes the scene the active one; the old scene's objects are removed.</summary>
		internal static void Load(Scene scene)
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToArray())
				o.DestroyNow();
			coroutines.Clear();
			destroys.Clear();
			SceneManager.active = scene;
		}
	}

	class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		int frame;
		double since;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		internal bool Step()
		{
			if (!routine.MoveNext())
				return false;
			frame = Engine.frame;
			since = Engine.now;
			return true;
		}

		/// <summary>Whether what the routine waits on is over; never in the frame it yielded.</summary>
		internal bool Ready()
		{
			if (frame == Engine.frame)
				return false;
			if (routine.Current is WaitForSeconds wait)
				return Engine.now >= since + wait.seconds;
			if (routine.Current is AsyncOperation load)
				return load.isDone;
			return true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A scene load whose progress rises a quarter each frame; at 1 that scene is the active one.</summary>
	public class AsyncOperation : YieldInstruction
	{
		readonly string sceneName;
		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal AsyncOperation(string sceneName)
		{
			this.sceneName = sceneName;
		}

		internal void Advance()
		{
			progress = Math.Min(1f, progress + 0.25f);
			if (progress < 1f)
				return;
			isDone = true;
			Engine.loads.Remove(this);
			Engine.Load(new Scene(-1, sceneName));
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<int> buttonsDown = new HashSet<int>();

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown.Contains(button);
		}

		/// <summary>The host presses a mouse button for the next frame.</summary>
		public static void SetMouseButtonDown(int button)
		{
			buttonsDown.Add(button);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

		public static void LoadLevel(int index)
		{
			Engine.Load(new Scene(index, ""));
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation load = new AsyncOperation(levelName);
			Engine.loads.Add(load);
			return load;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
