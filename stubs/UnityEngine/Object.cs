// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only what the scripts in src/ call. Objects live in the one loaded scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>A copy of the object and its children, placed at the given pose.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the object at the end of the frame in which t seconds of scaled time have passed.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((obj, Engine.now + t));
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>A new object in the loaded scene; listing typeof(RectTransform) gives it a RectTransform.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The first active object with the tag, or null.</summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls the named method, private ones too, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!Receive(methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the named method on each MonoBehaviour of this object, then of each of its parents.</summary>
		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Receive(methodName, null);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		bool Receive(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				behaviour.Call(method, method.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
			return received;
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			foreach (Component component in components)
				if (!(component is Transform))
					component.CopyTo(copy);
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Copy().transform;
				t.parent = copy.transform;
				t.localPosition = child.localPosition;
				t.localRotation = child.localRotation;
			}
			return copy;
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			transform.parent = null;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return gameObject.GetComponentInParent<T>();
		}

		public void SendMessageUpwards(string methodName)
		{
			gameObject.SendMessageUpwards(methodName);
		}

		internal void CopyTo(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour behaviour)
				behaviour.started = false;
			target.Attach(copy);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool live { get { return enabled && !gameObject.destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the named IEnumerator method, private ones too, to its first yield, then once a frame.</summary>
		public void StartCoroutine(string methodName)
		{
			Call(GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (coroutine.Step())
				Engine.coroutines.Add(coroutine);
		}

		/// <summary>Invokes a method of this behaviour; one that returns an IEnumerator is started as a coroutine.</summary>
		internal void Call(MethodInfo method, object[] arguments)
		{
			if (method == null)
				return;
			object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			if (result is IEnumerator routine)
				StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
