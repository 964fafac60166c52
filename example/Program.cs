using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for the title screen: lays the scene out as it holds it, then takes each
/// word as a button or key held for one frame and let go the next, and prints what the menu shows.
/// </summary>
public static class Program
{
	/// <summary>A new object, inactive when it is a root (activate it once laid out), else under parent.</summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent == null) go.SetActive(false);
		else { go.transform.parent = parent.transform; go.SetActive(active); }
		return go;
	}

	public static TextMesh Text(string name, GameObject parent, string text = "")
	{
		TextMesh tm = Make(name, parent).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	/// <summary>The main camera and the bussounds object, which every scene holds.</summary>
	public static GameObject[] Common()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject sounds = Make("bussounds");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<bussounds>();
		return new[] { camera, sounds };
	}

	/// <summary>The title scene: main camera, bussounds, the omni bus and the menu.</summary>
	public static menu LayoutTitle()
	{
		GameObject[] common = Common();
		GameObject omni = Make("omni");
		omni.AddComponent<Rigidbody>();
		omni.AddComponent<AudioSource>();
		drive d = omni.AddComponent<drive>();
		d.Controllable = false;
		d.AheadCollider = Make("AheadCollider", omni);
		GameObject go = Make("menu");
		GameObject intro = Make("intro", go), list = Make("list", go, false), multi = Make("multi", go, false);
		Make("logo", go, false);
		menu m = go.AddComponent<menu>();
		m.omni = omni;
		m.tm = Text("tm", list, "FREE PLAY");
		m.tm2 = Text("tm2", multi);
		m.tm2desc = Text("tm2desc", multi);
		m.mrbus = Make("mrbus", go, false);
		m.sirbus = Make("sirbus", go, false);
		m.ultra = Make("ultra", go, false);
		foreach (GameObject root in new[] { common[0], common[1], omni, go }) root.SetActive(true);
		return m;
	}

	/// <summary>The text of every visible TextMesh under the menu.</summary>
	public static string Shown(menu m)
	{
		string s = "";
		foreach (TextMesh tm in m.GetComponentsInChildren<TextMesh>()) s += (s == "" ? "" : " / ") + tm.text;
		return s;
	}

	public static void Main(string[] args)
	{
		menu m = LayoutTitle();
		string loaded = null;
		Host.LevelLoaded = level => loaded = level;
		foreach (string word in args)
		{
			KeyCode key;
			bool isKey = Enum.TryParse(word + "Arrow", out key) || Enum.TryParse(word, out key);
			if (isKey) Host.Hold(key); else Host.Hold(word);
			Host.Frame();
			if (isKey) Host.Release(key); else Host.Release(word);
			if (loaded == null) Host.Frame();
			if (loaded != null) { Console.WriteLine("Loaded level: " + loaded); break; }
			Console.WriteLine(Shown(m));
		}
		if (Host.Exceptions > 0) { Console.Error.WriteLine(string.Join("\n", Host.Log)); Environment.Exit(1); }
	}
}
