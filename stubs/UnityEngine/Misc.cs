// Stand-in for the Unity engine, written for this project: Time, Input, PlayerPrefs, Application,
// SceneManager, Debug, audio, camera, particles, renderers, materials and inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the rest of the engine API over the host's fixed-step clock. Time advances by
	/// EngineHost.FixedStep each frame, and keys set through EngineHost.SetKey show in GetKeyDown
	/// or GetKeyUp for exactly one frame via BeginFrame and EndFrame. PlayerPrefs lives in memory
	/// until Save writes it to EngineHost.PrefsFile.
	/// </summary>
	public static class Time
	{
		internal static double now, realNow;
		public static float timeScale = 1f;
		public static float time { get { return (float)now; } }
		/// <summary>
		/// Always one fixed step scaled by timeScale, unlike Unity, where it is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FixedStep * timeScale; } }
		public static float unscaledDeltaTime { get { return EngineHost.FixedStep; } }
		public static float fixedDeltaTime { get { return EngineHost.FixedStep; } }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static int frameCount { get; private set; }

		internal static void Clear() { now = realNow = 0; timeScale = 1f; frameCount = 0; }
		internal static void Advance(float step)
		{
			frameCount++;
			now += (double)step * timeScale;
			realNow += step;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> downNext = new HashSet<KeyCode>(), upNext = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Vector3 accel;

		internal static void Clear() { held.Clear(); downNext.Clear(); upNext.Clear(); down.Clear(); up.Clear(); accel = Vector3.zero; }
		internal static void Set(KeyCode key, bool isDown)
		{
			if (isDown) { if (held.Add(key)) downNext.Add(key); }
			else if (held.Remove(key)) upNext.Add(key);
		}
		internal static void BeginFrame() { down = downNext; up = upNext; downNext = new HashSet<KeyCode>(); upNext = new HashSet<KeyCode>(); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Jumps straight to -1, 0 or 1 from held keys; Unity's default axes ramp toward those
		/// values over several frames.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}
		static float Axis(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b) ? 1f : 0f; }
		public static Vector3 acceleration { get { return accel; } }
		/// <summary>
		/// Always 0; Unity reports the current touches.
		/// </summary>
		public static int touchCount { get { return 0; } }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { data[key] = value; }
		public static void SetFloat(string key, float value) { data[key] = value; }
		public static void SetString(string key, string value) { data[key] = value ?? ""; }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static void DeleteKey(string key) { data.Remove(key); }
		public static void DeleteAll() { data.Clear(); }

		// One key a line: type letter (i, f, s), tab, key, tab, value; \, tab and line breaks escaped.
		public static void Save()
		{
			if (EngineHost.PrefsFile == null) return;
			var sb = new StringBuilder();
			foreach (var kv in data.OrderBy(k => k.Key, StringComparer.Ordinal))
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(EngineHost.PrefsFile, sb.ToString());
		}

		internal static void Load(string path)
		{
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i") data[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") data[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else data[key] = value;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName { get { return EngineHost.CurrentScene; } }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		/// <summary>
		/// Only records and prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			EngineHost.urls.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		static void Write(string prefix, object message) { Console.WriteLine(prefix + Convert.ToString(message, CultureInfo.InvariantCulture)?.Replace("\r", "").Replace("\n", " ")); }
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		bool playing;
		double playStart;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		public bool isPlaying { get { return playing && (loop || clip == null || clip.length <= 0f || Time.realNow - playStart < clip.length); } }
		public void Play() { playing = true; playStart = Time.realNow; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;
		double playStart;
		public float duration = 5f;
		public bool playOnAwake = true;
		internal override void OnWake() { if (playOnAwake) Play(); }
		/// <summary>
		/// Turns false once duration has passed; Unity's default system loops and keeps playing.
		/// </summary>
		public bool isPlaying { get { return playing && Time.now - playStart < duration; } }
		public void Play() { playing = true; playStart = Time.now; }
		public void Stop() { playing = false; }
		public bool IsAlive(bool withChildren = true)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>().Any(p => p.isPlaying) : isPlaying;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		/// <summary>
		/// Copies only color; Unity copies every property.
		/// </summary>
		public void CopyPropertiesFromMaterial(Material mat) { color = mat.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		/// <summary>
		/// Hands back the shared array entry; Unity's material getter first gives the renderer its
		/// own copy.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Bounds bounds
		{
			get
			{
				BoxCollider box = GetComponent<BoxCollider>();
				return box != null ? box.bounds : BoxCollider.Box(transform, Vector3.zero, Vector3.one);
			}
		}
	}

	public sealed class MeshRenderer : Renderer { }
	public sealed class SkinnedMeshRenderer : Renderer { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { internal Type type; public RequireComponent(Type type) { this.type = type; } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.pendingLoad = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = EngineHost.CurrentScene }; }
	}
}
