using System;
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
	cam follow;
	drive bus;
	Collider body;
	winui win;
	loseui lose;
	GameObject hud, afterWin, afterLose;
	fare money;

	/// <summary>A mission level: the main camera's cam on the bus, the HUD, the fare, and the wired win and lose banners.</summary>
	void Mission(bool followOn = true)
	{
		GameObject[] common = Program.Common();
		GameObject b = Make("bus");
		b.AddComponent<Rigidbody>();
		b.AddComponent<AudioSource>();
		body = b.AddComponent<BoxCollider>();
		bus = b.AddComponent<drive>();
		bus.AheadCollider = Make("AheadCollider", b);
		follow = common[0].AddComponent<cam>();
		follow.target = b.transform;
		follow.enabled = followOn;
		GameObject level = Make("level");
		hud = Make("hud", level);
		mph2 speedo = hud.AddComponent<mph2>();
		speedo.t = hud.AddComponent<UnityEngine.UI.Text>();
		speedo.guir = Make("needle", hud);
		money = Make("fare", level).AddComponent<fare>();
		money.gameObject.AddComponent<TextMesh>();
		win = Make("win", level).AddComponent<winui>();
		win.enabled = false;
		Program.Text("text", win.gameObject);
		afterWin = win.activateAfterWin = Make("after win", level, false);
		lose = Make("lose", level).AddComponent<loseui>();
		lose.enabled = false;
		lose.tm = Program.Text("text", lose.gameObject);
		lose.gui = hud;
		afterLose = lose.ActivateAfterLose = Make("after lose", level, false);
		lose.wui = win;
		win.lui = lose;
		Activate(common[0], common[1], b, level);
		Host.Frame();
	}

	/// <summary>A new object with the script, set up as the inspector would, then activated.</summary>
	static T Script<T>(Action<T> setup = null) where T : Component
	{
		GameObject go = Make(typeof(T).Name);
		T c = go.AddComponent<T>();
		if (setup != null) setup(c);
		Activate(go);
		return c;
	}

	static void Touch(Component c, Collider other) { c.gameObject.SendMessage("OnTriggerEnter", other); }

	int Count(string sound) { return Host.Played.FindAll(p => p == sound).Count; }

	void Finish() { for (int i = 0; i < 1000 && (win.enabled || lose.enabled && !afterLose.activeSelf); i++) Host.Frame(); }

	[Fact]
	public void AMissionIsWonWhenTheFareReachesTheBank()
	{
		Mission();
		ProgressController.LastWorld = 2;
		ProgressController.CurrentLevel = 3;
		ProgressController.World2Levels = new ProgressController.LevelState[11];
		Script<bank>(b => { b.winamt = 1000; b.wui = win; });
		money.ForceAddFare(999);
		Host.Frame();
		Assert.False(win.enabled);
		money.ForceAddFare(1);
		Host.Frames(2);
		Assert.True(win.enabled);
		Assert.False(bus.Controllable);
		Finish();
		Assert.Equal(4, Count("metal2D"));
		Assert.False(hud.activeSelf);
		Assert.True(afterWin.activeSelf);
		Assert.Contains("lil whiz", Host.Played);
		Assert.Equal(ProgressController.LevelState.complete, ProgressController.World2Levels[3]);
	}

	[Fact]
	public void AMissionIsLostOnAFallAndTheWinIsBlocked()
	{
		Mission();
		Script<general>(g => g.loserz = lose);
		bus.transform.position = Vector3.down * 60;
		Host.Frames(2);
		Assert.Contains(lose.tm.text, new[] { "OUTTA HERE", "TRY AGAIN", "GOOD TRY", "NO MORE BUS", "ALMOST MADE IT", "NOT QUITE",
			"ADIOS AUTOBUS", "SEE YA BUDDY", "KEEP AT IT", "R.I.P.", "DONT GIVE UP", "MUM IS PROUD" });
		win.enabled = true;
		Host.Frames(199);
		Assert.False(win.enabled);
		Assert.True(hud.activeSelf);
		Host.Frame();
		Assert.False(hud.activeSelf);
		Assert.True(afterLose.activeSelf);
		Assert.True(lose.transform.localPosition.y < -16);
	}

	[Fact]
	public void TheSecretWinAndTheMultiplayerBanner()
	{
		Mission();
		ProgressController.World1Levels = new ProgressController.LevelState[10];
		ProgressController.LastWorld = 1;
		ProgressController.CurrentLevel = 2;
		win.redBanner = Make("red", win.gameObject);
		win.goldBanner = Make("gold", win.gameObject, false);
		star s = Script<star>(st => { st.wui = win; st.explosion = Make("boom", null); st.loadafterwin = Make("next", null); });
		Touch(s, body);
		Assert.True(win.goldBanner.activeSelf && !win.redBanner.activeSelf);
		Assert.Equal("SECRET FOUND", win.GetComponentsInChildren<TextMesh>()[0].text);
		Finish();
		Assert.Equal(ProgressController.LevelState.secret, ProgressController.World1Levels[2]);
		Assert.True(s == null);

		Host.Clear();
		Mission();
		ProgressController.CurrentLevel = 3;
		win.multiplayerver = true;
		win.enabled = true;
		Finish();
		Assert.True(afterWin.activeSelf);
		Assert.Equal(ProgressController.LevelState.locked, ProgressController.World1Levels[3]);
	}
}
