// Stand-in for the Unity engine: objects, components and behaviours, plain and without physics or
// rendering. Only the members that the game's scripts or the host (example/) call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Alive { get { return !destroyed; } }

		public static implicit operator bool(Object o) { return !(o is null) && o.Alive; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o) Engine.destroying.Add(o);
		}
		/// <summary>
		/// A Component argument throws InvalidCastException in this stub, unlike Unity, which keeps
		/// the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).persistent = true;
		}
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), true) { }
		GameObject(string name, bool rect, bool listed)
		{
			this.name = name;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (listed) Engine.objects.Add(this);
		}
		// A prefab: an object held outside the scene, for Instantiate to copy.
		public static GameObject Prefab(string name) { return new GameObject(name, false, false); }

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) { return Engine.Active.FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active.FirstOrDefault(g => g.tag == tag); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		internal Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building) Engine.Awaken(this);
			return c;
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Awaken(this);
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name, transform is RectTransform, true) { tag = tag, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (c == transform) copy.transform = (Transform)clone;
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Alive { get { return base.Alive && gameObject.Alive; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		// This object and its active descendants, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			void Visit(Transform t)
			{
				if (!t.gameObject.activeSelf) return;
				found.AddRange(t.gameObject.components.OfType<T>());
				foreach (Transform child in t.children) Visit(child);
			}
			if (gameObject.activeInHierarchy) Visit(transform);
			return found.ToArray();
		}
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public void Rotate(float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler(e.x + x, e.y + y, e.z + z);
		}
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-(float)(Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = Method(method);
			if (m != null && m.GetParameters().Length == args.Length) m.Invoke(this, args);
		}

		MethodInfo Method(string name) { return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Method(methodName);
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			var co = new Coroutine { owner = this, name = methodName, routine = routine };
			Engine.coroutines.Add(co);
			co.Resume();
			return co;
		}
		// Takes effect at the routine's next yield.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Engine.coroutines.Where(c => c.owner == this && c.name == methodName))
				co.stopped = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal object waitingFor;
		internal bool stopped;

		internal bool KeepWaiting { get { return waitingFor is YieldInstruction y && y.keepWaiting; } }
		internal void Resume()
		{
			if (!routine.MoveNext() || stopped) Engine.coroutines.Remove(this);
			else waitingFor = routine.Current;
		}
	}
}
