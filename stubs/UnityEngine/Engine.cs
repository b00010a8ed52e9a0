// Stand-in for the Unity engine: the frame loop, the scene switch and the host's side of them. The
// host (example/) registers what each scene holds, runs the frames and sends the truck's contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static double time, realtime;
		internal static string nextScene;
		internal static AsyncOperation loading;

		// What the host builds for each scene name, as the scene file would.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		// Where each sound started, page opened and ad shown is reported as it happens.
		public static Action<string> Print = Console.WriteLine;
		public static string Scene { get; private set; }
		public static bool Quit { get; internal set; }

		// The live objects that are active in the hierarchy, in the order they were made.
		public static List<GameObject> Active { get { return objects.Where(g => g.Alive && g.activeInHierarchy).ToList(); } }

		public static void Reset()
		{
			objects.ForEach(g => g.destroyed = true);
			objects.Clear();
			destroying.Clear();
			coroutines.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			time = realtime = 0;
			nextScene = null;
			loading = null;
			Scene = null;
			Quit = false;
		}

		// Drops every object not kept by DontDestroyOnLoad, then builds the scene and wakes it.
		public static void Load(string name)
		{
			foreach (GameObject g in objects.Where(g => !Kept(g)).ToList())
			{
				g.destroyed = true;
				objects.Remove(g);
			}
			building = true;
			Scenes[name]();
			building = false;
			Scene = name;
			foreach (GameObject g in objects.ToList()) Awaken(g);
		}
		static bool Kept(GameObject g) { return g.persistent || g.transform.parent != null && Kept(g.transform.parent.gameObject); }

		internal static void Awaken(GameObject g)
		{
			if (building || !g.Alive || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
			{
				b.awake = true;
				b.Call("Awake");
			}
			foreach (Transform child in g.transform.children.ToList()) Awaken(child.gameObject);
		}

		// Sends a message, such as OnTriggerEnter, to every script on the object.
		public static void Send(GameObject g, string message, object value)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) b.Call(message, value);
		}

		public static void Frame(float frameTime)
		{
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			realtime += frameTime;
			bool begun = true;
			while (begun)
			{
				begun = false;
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
				{
					if (!Runs(b)) continue;
					b.started = begun = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (Runs(b)) b.Call("Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.stopped || !co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (!co.KeepWaiting) co.Resume();
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (Runs(b)) b.Call("LateUpdate");
			EndOfFrame();
		}
		static List<MonoBehaviour> Behaviours() { return Active.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList(); }
		static bool Runs(MonoBehaviour b) { return b.enabled && b.Alive && b.gameObject.activeInHierarchy && !destroying.Contains(b.gameObject); }

		static void EndOfFrame()
		{
			foreach (Object o in destroying.ToList())
			{
				if (o is GameObject g) Remove(g);
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroying.Clear();
			if (loading != null && loading.allowSceneActivation)
			{
				nextScene = loading.scene;
				loading = null;
			}
			if (nextScene == null) return;
			string name = nextScene;
			nextScene = null;
			Load(name);
		}
		static void Remove(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}
	}
}
