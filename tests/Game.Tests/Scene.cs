using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty engine, in a temporary folder, and checks it ran clean.</summary>
public abstract class Scene : IDisposable
{
	readonly string dir = Directory.CreateTempSubdirectory("bus").FullName;

	protected Scene()
	{
		Host.Clear();
		XInputDotNetPure.GamePad.Clear();
		Environment.CurrentDirectory = dir;
	}

	public void Dispose()
	{
		string log = string.Join("\n", Host.Log);
		int unexpected = Host.Log.FindAll(l => l.StartsWith("Exception in ") && !expected.Exists(l.StartsWith)).Count;
		Host.Clear();
		Assert.True(unexpected == 0, log);
	}

	readonly System.Collections.Generic.List<string> expected = new System.Collections.Generic.List<string>();
	/// <summary>Lets exceptions from that callback ("Exception in type.Method") through, where the game's own code throws.</summary>
	protected void Expect(string callback) { expected.Add("Exception in " + callback); }

	/// <summary>The last level loaded, once RecordLoads has been called on the laid-out scene.</summary>
	protected string loaded;
	protected void RecordLoads() { Host.LevelLoaded = level => loaded = level; }

	/// <summary>The title screen as the example lays it out, past its intro drop to the main list.</summary>
	protected menu Title()
	{
		menu m = Program.LayoutTitle();
		RecordLoads();
		Press("Jump");
		return m;
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true) { return Program.Make(name, parent, active); }

	protected static void Activate(params GameObject[] roots) { foreach (GameObject go in roots) go.SetActive(true); }

	/// <summary>A new object with the script, set up as the inspector would, then activated.</summary>
	protected static T Script<T>(Action<T> setup = null) where T : Component
	{
		GameObject go = Make(typeof(T).Name);
		T c = go.AddComponent<T>();
		if (setup != null) setup(c);
		Activate(go);
		return c;
	}

	protected static void Touch(Component c, Collider other) { c.gameObject.SendMessage("OnTriggerEnter", other); }

	/// <summary>Turns t about its own axes by the given degrees each frame, for that many frames.</summary>
	protected static void Turn(Transform t, Vector3 perFrame, int frames)
	{
		for (int i = 0; i < frames; i++) { t.Rotate(perFrame); Host.Frame(); }
	}

	protected static void Ground(Transform bus, bool grounded)
	{
		foreach (WheelCollider w in bus.GetComponentsInChildren<WheelCollider>()) w.isGrounded = grounded;
	}

	/// <summary>Holds a button or key for one frame, then lets it go for another unless a level loaded.</summary>
	protected static void Press(string button) { Press(() => Host.Hold(button), () => Host.Release(button)); }
	protected static void Press(KeyCode key) { Press(() => Host.Hold(key), () => Host.Release(key)); }
	static void Press(Action hold, Action release)
	{
		string level = Application.loadedLevelName;
		hold();
		Host.Frame();
		release();
		if (Application.loadedLevelName == level) Host.Frame();
	}
}
