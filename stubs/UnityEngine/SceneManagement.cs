// Stand-in for the Unity engine's UnityEngine.SceneManagement: the one active scene.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; private set; }
		public string name { get; private set; }

		/// <summary>A scene loaded by name, not by build index, has buildIndex -1 here.</summary>
		internal Scene(int buildIndex, string name)
		{
			this.buildIndex = buildIndex;
			this.name = name;
		}

		public GameObject[] GetRootGameObjects()
		{
			return Engine.objects.Where(o => o.transform.parent == null).ToArray();
		}
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene()
		{
			return active;
		}
	}
}
