// Stand-in for the Unity engine's object model and frame loop: objects, components, the life
// cycle (Awake, Start, Update, Destroy), prefabs loaded from Resources, and the host's frame step.
// It draws nothing; the host (example/ and tests/) builds the scene and calls Host.Step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Takes effect at the end of the frame; a GameObject takes its children with it.
		/// </summary>
		public static void Destroy(Object o) => Host.doomed.Add(o);

		/// <summary>
		/// Builds a new, fully wired copy of a prefab that the host registered, and activates it.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject prefab = (GameObject)original;
			GameObject copy = prefab.build();
			copy.name = prefab.name + "(Clone)";
			copy.SetActive(true);
			return copy;
		}

		public static void DontDestroyOnLoad(Object o)
		{

		}
	}

	[System.Serializable]
	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal Func<GameObject> build;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			// Every object carries a RectTransform, so a UI image moves like any object.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Activating runs Awake on every component that becomes active for the first time.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) Host.Wake(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Wake(this);
			return c;
		}
	}

	[System.Serializable]
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	[System.Serializable]
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
	}

	[System.Serializable]
	public class RectTransform : Transform
	{

	}

	[System.Serializable]
	public class MonoBehaviour : Component
	{

	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// For the host: build makes one new copy of the prefab, inactive and wired.
		/// </summary>
		public static void Register(string path, Func<GameObject> build)
		{
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Host.objects.Remove(prefab);
			prefab.build = build;
			prefabs[path] = prefab;
		}

		public static Object Load(string path) => prefabs.GetValueOrDefault(path);

		public static Object Load(string path, Type type) => Load(path);
	}

	/// <summary>
	/// The host's side of the engine: the scene's objects and one frame step.
	/// </summary>
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		public static bool QuitRequested;

		/// <summary>
		/// An empty scene at time 0, with no input, no saved prefs and fresh ad services.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			Time.time = 0;
			Input.EndFrame();
			Input.held = false;
			PlayerPrefs.Open(null);
			QuitRequested = false;
			AdmobAd.instance = null;
			Advertisements.Advertisement.initialized = false;
		}

		/// <summary>
		/// One frame: pending Start, every Update, then the Destroys, then the clock moves on.
		/// </summary>
		public static void Step()
		{
			List<Component> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => c is MonoBehaviour && c.awoken).ToList();
			foreach (Component c in live)
			{
				if (!c.started && c.gameObject.activeInHierarchy)
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (Component c in live)
			{
				if (c.started && c.gameObject.activeInHierarchy) Call(c, "Update");
			}
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			Time.time += Time.deltaTime;
			Input.EndFrame();
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken && c is MonoBehaviour)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
			}
			foreach (GameObject child in Children(go)) if (child.activeSelf) Wake(child);
		}

		static GameObject[] Children(GameObject go) => objects.Where(o => o.transform.parent == go.transform).ToArray();

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (o is GameObject go)
			{
				foreach (GameObject child in Children(go)) Kill(child);
				foreach (Component part in go.components) part.destroyed = true;
				objects.Remove(go);
			}
		}

		static void Call(Component c, string method)
		{
			System.Reflection.MethodInfo m = c.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null && !c.destroyed) ((Action)m.CreateDelegate(typeof(Action), c))();
		}
	}
}
