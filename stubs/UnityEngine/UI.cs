// Stand-in for the Unity engine's UI, scene and event-system namespaces: the members the game's
// scripts use, holding their state for the host to show.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		// Stays within 0..1.
		public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0, 1); } }
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		// The switch happens at the end of the frame.
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Engine.nextScene = sceneName; }
		// The switch happens once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.loading = new AsyncOperation { scene = sceneName }; }
	}
}

namespace UnityEngine.EventSystems
{
}
