// Stand-in for Unity's components, assets and services that the scripts use: plain named
// objects and values. No drawing, no sound device; Input is pressed and released by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
	}

	// Blank art and data: named placeholders.
	[System.Serializable]
	public class Sprite : Object
	{

	}

	[System.Serializable]
	public class Texture : Object
	{

	}

	[System.Serializable]
	public class Texture2D : Texture
	{

	}

	[System.Serializable]
	public class AudioClip : Object
	{

	}

	[System.Serializable]
	public class RuntimeAnimatorController : Object
	{

	}

	[System.Serializable]
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material()
		{

		}

		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
		}
	}

	[System.Serializable]
	public class Font : Object
	{
		public Material material = new Material();
	}

	[System.Serializable]
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		Material own;

		/// <summary>
		/// This renderer's own copy of its material, made on first read.
		/// </summary>
		public Material material
		{
			get
			{
				if (own == null) sharedMaterial = own = new Material(sharedMaterial);
				return own;
			}
		}
	}

	[System.Serializable]
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font;
		public Color color = Color.white;
	}

	[System.Serializable]
	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public enum AudioRolloffMode { Linear }

	[System.Serializable]
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>
	/// A box of size around its object's position.
	/// </summary>
	[System.Serializable]
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	[System.Serializable]
	public class Camera : Component
	{
		public static Camera main => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the first active collider whose box contains the ray's x and y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			foreach (GameObject o in Host.objects.ToArray())
			{
				Collider c = o.GetComponent<Collider>();
				Vector3 p = o.transform.position;
				if (c && o.activeInHierarchy && Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= c.size.y / 2)
				{
					hit.collider = c;
					return true;
				}
			}
			return false;
		}
	}

	public static class Input
	{
		static bool down, up;
		internal static bool held;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		/// <summary>
		/// For the host: the pointer goes down at a point; it is held until Release.
		/// </summary>
		public static void Press(Vector3 at)
		{
			mousePosition = at; down = held = true;
		}

		public static void Release(Vector3 at)
		{
			mousePosition = at; held = false; up = true;
		}

		internal static void EndFrame() => down = up = false;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int Range(int min, int max) => rng.Next(min, max);
		public static void InitState(int seed) => rng = new System.Random(seed);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.QuitRequested = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;

		public static void SetResolution(int width, int height, bool fullscreen)
		{

		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to the file that the host opened, if any.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		/// <summary>
		/// For the host: reads the prefs saved in path (null: none, and Save writes nothing).
		/// </summary>
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}
	}
}

namespace UnityEngine.UI
{
	[System.Serializable]
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;

		public RectTransform rectTransform => (RectTransform)transform;
	}

	[System.Serializable]
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public struct ColorBlock
	{
		public Color normalColor;
	}

	[System.Serializable]
	public class Button : Component
	{
		public bool interactable = true;
		public Image image;
		public ColorBlock colors;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		[System.Serializable]
		public class ButtonClickedEvent
		{
			Action calls;

			public void AddListener(Action call) => calls += call;
			public void Invoke() => calls?.Invoke();
		}

		/// <summary>
		/// For the host: a click reaches the button only while it is active and interactable.
		/// </summary>
		public bool Click()
		{
			if (!gameObject.activeInHierarchy || !interactable) return false;
			onClick.Invoke();
			return true;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public static class EventSystem
	{

	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{

	}
}
