// Stand-in for the Unity engine, written for this project: the host-facing side (not Unity API) that
// registers and loads scenes, runs frames, feeds input and reads back what the game showed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float FixedStep = 0.02f;
		public static string PrefsFile;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> urls = new List<string>();
		static readonly List<Exception> exceptions = new List<Exception>();

		public static string CurrentScene { get; private set; } = "";
		public static IReadOnlyList<string> OpenedURLs { get { return urls; } }
		public static IReadOnlyList<string> GUILabels { get { return GUI.lastFrame; } }
		public static IReadOnlyList<Exception> Exceptions { get { return exceptions; } }
		public static Vector3 Acceleration { get { return Input.accel; } set { Input.accel = value; } }

		public static void Reset()
		{
			Engine.Clear();
			Time.Clear();
			Input.Clear();
			GUI.Clear();
			Physics.Clear();
			PlayerPrefs.data.Clear();
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Application.platform = RuntimePlatform.WindowsEditor;
			urls.Clear();
			exceptions.Clear();
			CurrentScene = "";
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not registered.");
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.keep && !g.prefabRoot).ToList())
				Engine.DestroyNow(g);
			CurrentScene = name;
			Engine.deferWake = true;
			try { build(); }
			finally { Engine.deferWake = false; }
			Engine.WakeAll();
		}

		public static void Frame() { Engine.Frame(); }

		public static void Run(float seconds)
		{
			double end = Time.realNow + seconds - 1e-6;
			while (Time.realNow < end) Frame();
		}

		public static void Quit()
		{
			Engine.Quit();
			PlayerPrefs.Save();
		}

		public static GameObject Prefab(string name) { return new GameObject(name) { prefabRoot = true }; }

		public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }

		public static void ClickGUI(string caption) { GUI.pendingClicks.Add(caption); }

		public static IEnumerable<GameObject> SceneObjects() { return Engine.objects.Where(g => !g.IsPrefab).ToList(); }

		public static void LoadPrefs()
		{
			if (PrefsFile != null && File.Exists(PrefsFile)) PlayerPrefs.Load(PrefsFile);
		}

		public static IEnumerable<KeyValuePair<string, object>> AllPrefs() { return PlayerPrefs.data.ToList(); }

		internal static void Report(Exception e, string where)
		{
			exceptions.Add(e);
			Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}
	}
}
