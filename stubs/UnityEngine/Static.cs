// Stand-in for the game engine: time, input the host scripts, random numbers, level loads and quit,
// logging, and Resources read from the repo's Resources/ folder and from assets the host added.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Always 0.02 and read-only in this stub, while Unity lets scripts set the fixed step.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log.Add("" + message); }
		public static void LogError(object message) { Host.Log.Add("Error: " + message); }
	}

	public static class Application
	{
		static bool cancelled;
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always false in this stub, while Unity gives true when the game runs inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void CancelQuit() { cancelled = true; }
		public static void Quit()
		{
			cancelled = false;
			foreach (GameObject go in Host.scene.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && go.live) Host.Call(c, "OnApplicationQuit");
			if (!cancelled) Host.QuitRequested = true;
		}
	}

	public enum KeyCode { A, D, W, U, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, LeftShift, RightShift }

	public static class Input
	{
		public static float GetAxis(string name) { float v; return Host.axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButton(string name) { return Host.held.Contains(name); }
		public static bool GetButtonDown(string name) { int f; return GetButton(name) && Host.pressedAt.TryGetValue(name, out f) && f == Host.frame; }
		public static bool GetKey(KeyCode key) { return GetButton("key:" + key); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown("key:" + key); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 in this stub, so every run draws the same numbers, while Unity seeds its
		/// generator differently from run to run.
		/// </summary>
		internal static System.Random rng = new System.Random(0);
		/// <summary>Excludes max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>Includes max.</summary>
		public static float Range(float min, float max) { return min + rng.Next(0, 1000001) / 1000000f * (max - min); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> files = new Dictionary<string, Object>();

		static Object FromFile(string file)
		{
			Object o;
			if (files.TryGetValue(file, out o)) return o;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".wav" || ext == ".ogg") o = new AudioClip();
			else if (ext == ".png") o = new Sprite();
			else return null;
			o.name = Path.GetFileNameWithoutExtension(file);
			return files[file] = o;
		}
		static string Folder(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path); }

		public static Object Load(string path)
		{
			List<Object> added;
			if (Host.assets.TryGetValue(path, out added) && added.Count > 0) return added[0];
			string dir = Path.GetDirectoryName(Folder(path));
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				Object o = FromFile(f);
				if (o != null) return o;
			}
			return null;
		}

		public static Object[] LoadAll(string path)
		{
			List<Object> all = new List<Object>();
			if (Directory.Exists(Folder(path)))
			{
				string[] names = Directory.GetFiles(Folder(path));
				Array.Sort(names, StringComparer.Ordinal);
				foreach (string f in names)
				{
					Object o = FromFile(f);
					if (o != null) all.Add(o);
				}
			}
			foreach (KeyValuePair<string, List<Object>> pair in Host.assets)
				if (pair.Key == path || pair.Key.StartsWith(path + "/")) all.AddRange(pair.Value);
			return all.ToArray();
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> all = new List<T>();
			foreach (Object o in LoadAll(path)) if (o is T) all.Add((T)o);
			return all.ToArray();
		}
	}
}
