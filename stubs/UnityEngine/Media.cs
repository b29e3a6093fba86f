// Stand-in for the Unity engine's Animator, Animation, audio, Material and TextMesh. Nothing is
// drawn or heard: animation keeps the state it was told to play, and PlayOneShot plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		string state = "";
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>Layer 0 enters the state at once.</summary>
		public void Play(string stateName)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextMesh : Component
	{
	}
}
