// Stand-in for the Unity engine's runtime services: Time, Screen, Application, Debug, Resources, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return Engine.FrameStep; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Reset()
		{
			timeScale = 1;
			deltaTime = 0;
			time = 0;
			realtimeSinceStartup = 0;
			frameCount = 0;
		}

		/// <summary>
		/// Every frame lasts the same Engine.FrameStep here, whereas Unity measures the real time
		/// each frame took.
		/// </summary>
		internal static void BeginFrame() { deltaTime = Engine.FrameStep * timeScale; }

		internal static void EndFrame()
		{
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameStep;
			frameCount++;
		}
	}

	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;

		public static void SetResolution(int w, int h, bool fullscreen)
		{
			width = w;
			height = h;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string productName = "game";
		public static string persistentDataPath = ".";

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.RequestAdditive(name); }

		public static void Quit()
		{
			if (!Engine.QuitRequested) Engine.Report("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Report("log: " + message); }
	}

	/// <summary>
	/// No art ships with the scripts: every load gives a blank placeholder of the asked type, named after
	/// the path's last part, the same one for the same path. Without a type, a path that names a texture
	/// gives a Texture2D and any other a model (an object with a renderer and its material).
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Clear() { loaded.Clear(); }

		public static Object Load(string path)
		{
			return Load(path, path.IndexOf("texture", StringComparison.OrdinalIgnoreCase) >= 0 ? typeof(Texture2D) : typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object asset;
			if (loaded.TryGetValue(key, out asset)) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject))
			{
				var model = new GameObject(name, false);
				model.AddComponent<Renderer>().sharedMaterial = new Material { name = name };
				asset = model;
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
			}
			loaded[key] = asset;
			return asset;
		}
	}

	/// <summary>Kept in a file of the data folder, written by Save.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		internal static void Reload() { values = null; }

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return HasKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			float v;
			return HasKey(key) && float.TryParse(Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		/// <summary>
		/// Only this call writes the file here; Unity also writes its prefs by itself when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
