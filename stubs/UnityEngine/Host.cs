// Stand-in for the game engine: the host's side of it. A test or the example lays out what a scene
// would hold, holds keys down, and runs frames here; the engine itself has no such public class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly Dictionary<string, int> pressedAt = new Dictionary<string, int>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string levelToLoad;
		internal static int frame;

		/// <summary>Messages from Debug.Log and Debug.LogError, and exceptions from callbacks.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>How many exceptions callbacks have thrown since the last Clear.</summary>
		public static int Exceptions;
		/// <summary>Names of the clips given to AudioSource.PlayClipAtPoint, in order.</summary>
		public static readonly List<string> Played = new List<string>();
		/// <summary>Set when Application.Quit was not cancelled: the host should stop.</summary>
		public static bool QuitRequested;
		/// <summary>Called with the level's name after a level load, for the host to lay it out.</summary>
		public static Action<string> LevelLoaded;

		/// <summary>Forgets every object, asset, input, time, the level and what was recorded.</summary>
		public static void Clear()
		{
			Destroy(scene.ToArray(), false);
			scene.Clear(); doomed.Clear(); assets.Clear(); held.Clear(); pressedAt.Clear(); axes.Clear();
			Log.Clear(); Played.Clear();
			levelToLoad = null; frame = 0; Exceptions = 0; QuitRequested = false; LevelLoaded = null;
			Time.time = 0; Time.timeScale = 1;
			Application.loadedLevelName = ""; AudioListener.pause = false; Camera.current = null;
			Random.rng = new System.Random(0);
			GUI.matrix = new Matrix4x4();
		}

		/// <summary>Keeps an object out of the scene as an asset that Resources.Load(path) and LoadAll find.</summary>
		public static T AddAsset<T>(string path, T asset) where T : Object
		{
			if (!assets.ContainsKey(path)) assets[path] = new List<Object>();
			assets[path].Add(asset);
			GameObject go = asset as GameObject;
			if (go != null) Change(go, () => MarkAsset(go));
			return asset;
		}
		internal static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			scene.Remove(go);
			foreach (Transform c in go.transform.children) MarkAsset(c.gameObject);
		}

		public static void Hold(string button) { if (held.Add(button)) pressedAt[button] = frame + 1; }
		public static void Hold(KeyCode key) { Hold("key:" + key); }
		public static void Release(string button) { held.Remove(button); }
		public static void Release(KeyCode key) { Release("key:" + key); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }

		/// <summary>Runs one frame: Start, the fixed step with its physics, Update, LateUpdate,
		/// OnPreCull, OnGUI, the destroys that are due, then a level load asked for.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour m in Scripts())
					if (!m.started && m.enabled && m.gameObject.live) { m.started = true; any = true; Call(m, "Start"); }
				if (!any) break;
			}
			if (Time.timeScale > 0)
			{
				Run("FixedUpdate");
				foreach (GameObject go in scene.ToArray())
				{
					Rigidbody r = go.live ? go.GetComponent<Rigidbody>() : null;
					if (r != null) r.Step(Time.fixedDeltaTime);
				}
			}
			Run("Update");
			Run("LateUpdate");
			foreach (GameObject go in scene.ToArray())
			{
				Camera c = go.live ? go.GetComponent<Camera>() : null;
				if (c == null || !c.enabled) continue;
				Camera.current = c;
				foreach (Component s in go.components.ToArray())
					if (s is MonoBehaviour && ((MonoBehaviour)s).enabled && go.live) Call(s, "OnPreCull");
			}
			Run("OnGUI");
			for (int pass = 0; pass < 10; pass++)
			{
				List<Object> due = doomed.FindAll(o => o.destroyAt <= Time.time + 1e-4f);
				if (due.Count == 0) break;
				doomed.RemoveAll(due.Contains);
				Destroy(due, true);
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Destroy(scene.FindAll(go => go.transform.parent == null && !go.keep).ConvertAll(go => (Object)go), true);
				Application.loadedLevelName = level;
				if (LevelLoaded != null) LevelLoaded(level);
			}
		}
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.live)
					foreach (Component c in go.components)
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
		static void Run(string callback)
		{
			foreach (MonoBehaviour m in Scripts())
				if (m.enabled && !m.destroyed && m.gameObject.live) Call(m, callback);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo Find(Type t, string name, bool withArg)
		{
			string key = t.FullName + ":" + name + withArg;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			return methods[key] = m;
		}
		/// <summary>Calls a callback by name, private or public; an exception is logged and counted.</summary>
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = arg != null ? Find(c.GetType(), name, true) : null;
			bool withArg = m != null;
			if (m == null) m = Find(c.GetType(), name, false);
			if (m == null) return;
			try { m.Invoke(c, withArg ? new object[] { arg } : null); }
			catch (TargetInvocationException e)
			{
				Exceptions++;
				Log.Add("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.awoken) return;
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled && m.gameObject.live && !m.destroyed) Call(m, "OnEnable");
		}

		static void Subtree(GameObject go, List<Component> into)
		{
			into.AddRange(go.components);
			foreach (Transform t in go.transform.children) Subtree(t.gameObject, into);
		}
		/// <summary>Makes a change under go, then runs Awake, OnEnable and OnDisable for what it woke or put to sleep.</summary>
		internal static void Change(GameObject go, Action change)
		{
			List<Component> before = new List<Component>();
			Subtree(go, before);
			HashSet<Component> wasLive = new HashSet<Component>();
			foreach (Component c in before) if (c.gameObject.live) wasLive.Add(c);
			change();
			List<Component> after = new List<Component>();
			Subtree(go, after);
			foreach (Component c in after)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null || m.destroyed) continue;
				bool live = m.gameObject.live;
				if (live && !wasLive.Contains(m))
				{
					if (!m.awoken) Wake(m);
					else if (m.enabled) Call(m, "OnEnable");
				}
				else if (!live && wasLive.Contains(m) && m.awoken && m.enabled) Call(m, "OnDisable");
			}
		}

		/// <summary>Takes the objects out together (off their parents' child lists, equal to null),
		/// then runs OnDisable and OnDestroy for what was awake.</summary>
		static void Destroy(IEnumerable<Object> batch, bool callbacks)
		{
			List<Component> all = new List<Component>();
			HashSet<Component> wasLive = new HashSet<Component>();
			foreach (Object o in batch)
			{
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				List<Component> part = new List<Component>();
				if (go != null) Subtree(go, part); else part.Add((Component)o);
				foreach (Component c in part) if (c.gameObject.live) wasLive.Add(c);
				if (go != null)
				{
					if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
					foreach (Component c in part) { c.gameObject.destroyed = true; scene.Remove(c.gameObject); }
				}
				else ((Component)o).gameObject.components.Remove((Component)o);
				foreach (Component c in part) c.destroyed = true;
				all.AddRange(part);
			}
			if (!callbacks) return;
			foreach (Component c in all)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if ((object)m == null || !m.awoken) continue;
				if (m.enabled && wasLive.Contains(m)) Call(m, "OnDisable");
				Call(m, "OnDestroy");
			}
		}

		/// <summary>Copies an object with its children and components into the scene; fields that
		/// point inside the source point into the copy.</summary>
		internal static Object Clone(Object original, Vector3? position = null, Quaternion? rotation = null)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(src, null, map);
			copy.name = src.name + "(Clone)";
			if (position != null) copy.transform.position = position.Value;
			if (rotation != null) copy.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) Fill((Component)pair.Key, (Component)pair.Value, map);
			if (copy.live)
			{
				List<Component> all = new List<Component>();
				Subtree(copy, all);
				foreach (Component c in all) if (c.gameObject.live && !c.destroyed) Wake(c);
			}
			return original is GameObject ? copy : map[original];
		}
		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			map[src.transform] = go.transform;
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			Transform t = go.transform;
			if (parent != null) t.parent = parent;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : (Component)c.Shallow();
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) Copy(child.gameObject, t, map);
			return go;
		}
		static void Fill(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (!(src is MonoBehaviour))
			{
				Renderer r = dst as Renderer;
				if (r != null) r.materials = ((Renderer)src).materials;
				return;
			}
			((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			foreach (FieldInfo f in src.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.DeclaringType.Assembly == typeof(Host).Assembly || f.IsInitOnly) continue;
				f.SetValue(dst, Remap(f.GetValue(src), map));
			}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) return map.ContainsKey(o) ? map[o] : o;
			Array a = v as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
