// Stand-in for the Unity engine's UnityEngine.UI: Image with its fill, and Text. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;

		/// <summary>Held within 0 to 1.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
