// Stand-in for the rest of the Unity engine's scripting API that the game calls: math types, input,
// time, screen, application, resources, audio, cursor and WWW. Input is set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>
	/// Euler angles in degrees, applied about z, then x, then y.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(Vector3 euler)
		{
			const float fRad = (float)(Math.PI / 180.0);
			return From(System.Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * fRad, euler.x * fRad, euler.z * fRad));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double dX = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1.0, 1.0));
				double dY = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double dZ = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(dX), Degrees(dY), Degrees(dZ));
			}
		}

		static float Degrees(double dRad)
		{
			double dDeg = Math.Round(dRad * 180.0 / Math.PI, 4) % 360.0;
			return (float)(dDeg < 0 ? dDeg + 360.0 : dDeg);
		}

		static Quaternion From(System.Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		System.Numerics.Quaternion ToNumerics() { return new System.Numerics.Quaternion(x, y, z, w); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.ToNumerics() * b.ToNumerics()); }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q.ToNumerics());
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random
	{
		static System.Random m_random = new System.Random();
		public static int Range(int min, int max) { return m_random.Next(min, max); }
	}

	public enum KeyCode
	{
		None, Space, Escape, A, D, S, W, LeftShift,
	}

	/// <summary>
	/// Axes and keys are what the host sets; a key is down for the frame in which it became held.
	/// </summary>
	public static class Input
	{
		internal static Dictionary<string, float> m_dicAxis = new Dictionary<string, float>();
		internal static HashSet<KeyCode> m_setHeld = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> m_setDown = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) { return m_dicAxis.TryGetValue(axisName, out float f) ? f : 0.0f; }
		public static bool GetKey(KeyCode key) { return m_setHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return m_setDown.Contains(key); }
		public static void SetAxis(string axisName, float value) { m_dicAxis[axisName] = value; }

		public static void SetKey(KeyCode key, bool bHeld)
		{
			if (bHeld && m_setHeld.Add(key))
				m_setDown.Add(key);
			else if (!bHeld)
				m_setHeld.Remove(key);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's time times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static int sleepTimeout;
		/// <summary>
		/// The fullscreen argument is ignored in this stub, unlike Unity, which also switches the
		/// window mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese,
		Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak,
		Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown,
	}

	public static class Application
	{
		static string m_strDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "TankGame");

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(m_strDataPath); return m_strDataPath; }
			// This setter exists only in the stub; Unity's persistentDataPath is read-only.
			set { m_strDataPath = value; }
		}

		/// <summary>
		/// The language of the current UI culture, Unknown where no language of the enum fits.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				if (!culture.IsNeutralCulture)
					culture = culture.Parent;
				return Enum.TryParse(culture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(string name) { Engine.m_strLoad = name; }
		public static void Quit() { Engine.m_bQuit = true; }
	}

	/// <summary>
	/// Files under the Resources folder beside the program, found by their path without the ending,
	/// and the prefabs that the host adds.
	/// </summary>
	public static class Resources
	{
		static Dictionary<string, GameObject> m_dicPrefab = new Dictionary<string, GameObject>();

		public static void Add(string path, GameObject prefab)
		{
			Engine.Unlist(prefab);
			m_dicPrefab[path] = prefab;
		}

		/// <summary>
		/// Without a type the lookup is made as GameObject, so only prefabs the host added are
		/// found and a text or audio file gives null, unlike Unity, which loads an asset of any
		/// type by path alone.
		/// </summary>
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (m_dicPrefab.TryGetValue(path, out GameObject prefab))
				return prefab;
			string strFolder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(strFolder) ? Directory.GetFiles(strFolder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			if (systemTypeInstance == typeof(TextAsset))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
			if (systemTypeInstance == typeof(AudioClip))
				return new AudioClip { name = Path.GetFileName(path) };
			// Any other type, textures included, gives null here even when the file exists, unlike
			// Unity.
			return null;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing: it keeps the clip and whether Play was called.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1.0f;
		public bool loop;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set, unlike Unity, where it turns false when a clip that does
		/// not loop has ended.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public enum CursorLockMode
	{
		None, Locked,
	}

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	/// <summary>
	/// A real HTTP GET, made when it is constructed, so it is done at once.
	/// </summary>
	public class WWW
	{
		static HttpClient m_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public bool isDone = true;
		public string text = "";
		public string error;

		public WWW(string url)
		{
			try
			{
				text = m_client.GetStringAsync(url).Result;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
