/*
 * Builds a mission level in code with Mission(), then checks each win and lose script by stepping
 * frames and sending touches and collisions. It reads the results from winui, loseui, the fare,
 * the HUD and ProgressController. Mission wires the win and lose banners to each other, starts the
 * after-win and after-lose objects hidden, and keeps them in fields that the tests and Finish
 * read. Host.Clear followed by another Mission call starts a second case inside one test, and the
 * fields then point at the new layout.
 */
using System;
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
	/// <summary>
	/// The cam on the first common object, kept so a test can see when control is handed back to
	/// the follow camera.
	/// </summary>
	cam follow;
	drive bus;
	Collider body;
	winui win;
	loseui lose;
	/// <summary>
	/// These begin inactive; their activeSelf is how a test knows that a banner has finished
	/// playing out.
	/// </summary>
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
		// Passing false starts the level with the follow camera off, so a test can check which
		// script turns it back on.
		follow.enabled = followOn;
		GameObject level = Make("level");
		hud = Make("hud", level);
		mph2 speedo = hud.AddComponent<mph2>();
		speedo.t = hud.AddComponent<UnityEngine.UI.Text>();
		speedo.guir = Make("needle", hud);
		money = Make("fare", level).AddComponent<fare>();
		money.gameObject.AddComponent<TextMesh>();
		win = Make("win", level).AddComponent<winui>();
		// Both banners begin disabled; a test treats an enabled winui or loseui as the win or
		// loss.
		win.enabled = false;
		Program.Text("text", win.gameObject);
		afterWin = win.activateAfterWin = Make("after win", level, false);
		lose = Make("lose", level).AddComponent<loseui>();
		lose.enabled = false;
		lose.tm = Program.Text("text", lose.gameObject);
		lose.gui = hud;
		afterLose = lose.ActivateAfterLose = Make("after lose", level, false);
		// The banners hold each other; the lose test expects a win forced on after a loss to be
		// switched off again.
		lose.wui = win;
		win.lui = lose;
		Activate(common[0], common[1], b, level);
		// One frame after activation lets the scene's scripts start before a test acts.
		Host.Frame();
	}

	/// <summary>
	/// Counts how many times a sound name appears in Host.Played.
	/// </summary>
	int Count(string sound) { return Host.Played.FindAll(p => p == sound).Count; }

	/// <summary>
	/// Steps while the win banner is still enabled, or the lose banner is enabled and its
	/// after-lose object is not yet shown; the 1000-frame cap keeps a banner that never ends from
	/// hanging the test.
	/// </summary>
	void Finish() { for (int i = 0; i < 1000 && (win.enabled || lose.enabled && !afterLose.activeSelf); i++) Host.Frame(); }

	[Fact]
	public void AMissionIsWonWhenTheFareReachesTheBank()
	{
		Mission();
		ProgressController.LastWorld = 2;
		ProgressController.CurrentLevel = 3;
		// Eleven slots, so index 3 exists for the win to mark complete in world 2.
		ProgressController.World2Levels = new ProgressController.LevelState[11];
		Script<bank>(b => { b.winamt = 1000; b.wui = win; });
		// 999 is one short of winamt 1000, so one frame later the win must still be off.
		money.ForceAddFare(999);
		Host.Frame();
		Assert.False(win.enabled);
		// The extra 1 brings the fare to exactly 1000; two frames are allowed before the banner is
		// expected.
		money.ForceAddFare(1);
		Host.Frames(2);
		Assert.True(win.enabled);
		Assert.False(bus.Controllable);
		Finish();
		Assert.Equal(4, Count("metal2D"));
		// Once the win has played out, the HUD is hidden and the after-win object is shown.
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
		// Sixty units below the origin is enough for general to call a fall.
		bus.transform.position = Vector3.down * 60;
		Host.Frames(2);
		// The lose text is picked from this set, so any one of these is accepted.
		Assert.Contains(lose.tm.text, new[] { "OUTTA HERE", "TRY AGAIN", "GOOD TRY", "NO MORE BUS", "ALMOST MADE IT", "NOT QUITE",
			"ADIOS AUTOBUS", "SEE YA BUDDY", "KEEP AT IT", "R.I.P.", "DONT GIVE UP", "MUM IS PROUD" });
		// Forcing the win on after the loss checks that a loss blocks it: it must be off again 199
		// frames later.
		win.enabled = true;
		Host.Frames(199);
		Assert.False(win.enabled);
		Assert.True(hud.activeSelf);
		Host.Frame();
		// Counting the two frames after the fall, the HUD goes on the 202nd frame, not before.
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
		// Red starts shown and gold hidden; the secret touch is expected to swap them.
		win.goldBanner = Make("gold", win.gameObject, false);
		star s = Script<star>(st => { st.wui = win; st.explosion = Make("boom", null); st.loadafterwin = Make("next", null); });
		Touch(s, body);
		Assert.True(win.goldBanner.activeSelf && !win.redBanner.activeSelf);
		Assert.Equal("SECRET FOUND", win.GetComponentsInChildren<TextMesh>()[0].text);
		Finish();
		Assert.Equal(ProgressController.LevelState.secret, ProgressController.World1Levels[2]);
		// Unity's overloaded == makes a destroyed star compare equal to null.
		Assert.True(s == null);

		Host.Clear();
		Mission();
		ProgressController.CurrentLevel = 3;
		// With multiplayerver on, finishing the win shows the after-win object but leaves level
		// 3's slot locked, so no progress is recorded.
		win.multiplayerver = true;
		win.enabled = true;
		Finish();
		Assert.True(afterWin.activeSelf);
		Assert.Equal(ProgressController.LevelState.locked, ProgressController.World1Levels[3]);
	}

	[Fact]
	public void WinConditions()
	{
		Mission();
		missionclock clock = Script<missionclock>(c => { c.gameObject.AddComponent<TextMesh>(); c.seconds = 1; });
		beepgui beeps = Script<beepgui>(g => g.gameObject.AddComponent<TextMesh>());
		beeps.beeps = 99;
		Script<zerotimewin>(z => { z.wui = win; z.bgui = beeps; });
		Host.Frames(10);
		// Ten frames in, the one-second clock shows under a second left; by sixty frames it has
		// timed out at 0:00.00.
		Assert.Matches(@"^0:00\.\d\d$", clock.GetComponent<TextMesh>().text);
		Host.Frames(50);
		Assert.True(clock.timeout);
		Assert.Equal("0:00.00", clock.GetComponent<TextMesh>().text);
		Assert.False(win.enabled);
		// With time out, 99 beeps is no win and 100 is.
		beeps.beeps = 100;
		Host.Frame();
		Assert.True(win.enabled);
		// ResetTime(1, 5) clears the timeout; two frames later the display reads 1:04.xx, counting
		// down from one minute five seconds.
		clock.ResetTime(1, 5);
		Host.Frames(2);
		Assert.False(clock.timeout);
		Assert.StartsWith("1:04.", clock.GetComponent<TextMesh>().text);

		win.enabled = false;
		Rigidbody head = Make("head").AddComponent<Rigidbody>();
		head.isKinematic = true;
		Script<behead>(b => { b.head = head; b.wui = win; });
		Host.Frame();
		Assert.False(win.enabled);
		// behead wins only once the head's rigidbody stops being kinematic.
		head.isKinematic = false;
		Host.Frame();
		Assert.True(win.enabled);

		win.enabled = false;
		Touch(Script<driveintowin>(d => d.wui = win), body);
		Assert.True(win.enabled);
		win.enabled = false;
		// touristgoals wins on its first frame with no other setup.
		Script<touristgoals>(t => t.wui = win);
		Host.Frame();
		Assert.True(win.enabled);
		win.enabled = false;
		winskydive sky = Script<winskydive>(w => w.wui = win);
		Host.Frame();
		Touch(sky, body);
		Assert.True(win.enabled);
		win.enabled = false;
		// A second touch of the same winskydive does not win again.
		Touch(sky, body);
		Assert.False(win.enabled);
	}

	[Fact]
	public void LoseConditions()
	{
		Mission();
		Script<losebeepers>(l => l.loserz = lose);
		bus.rigidbody.velocity = Vector3.forward * 2;
		Host.Frames(100);
		Assert.False(lose.enabled);
		bus.rigidbody.velocity = Vector3.zero;
		Host.Frames(20);
		Assert.False(lose.enabled);
		// The stopped bus loses on the 21st still frame, not the 20th, after 100 moving frames
		// never counted.
		Host.Frame();
		Assert.True(lose.enabled);
		Assert.Equal("YOU'RE STUCK", lose.tm.text);
		// A stuck loss also cuts the bus's motor to zero.
		Assert.Equal(0f, bus.Motor);

		Host.Clear();
		Mission();
		Script<deathmatchlose>(l => l.loserz = lose);
		// Stillness counts by time, so frames while paused do not make the bus stuck.
		bus.rigidbody.velocity = Vector3.zero;
		Time.timeScale = 0;
		Host.Frames(30);
		Assert.False(lose.enabled);
		Time.timeScale = 1;
		// With time running again, one frame after a fall is enough for deathmatchlose.
		bus.transform.position = Vector3.down * 60;
		Host.Frame();
		Assert.True(lose.enabled);

		Host.Clear();
		Mission();
		skydivelose sky = Script<skydivelose>(l => l.loserz = lose);
		Touch(sky, body);
		// The landing loss comes between 24 and 27 frames after the touch.
		Host.Frames(24);
		Assert.False(lose.enabled);
		Host.Frames(3);
		Assert.Equal("LAND BETTER", lose.tm.text);

		Host.Clear();
		Mission();
		Script<touristlose>(l => l.loserz = lose);
		riders[] riding = new riders[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject r = Make("rider", bus.gameObject);
			r.AddComponent<SpriteRenderer>();
			riding[i] = r.AddComponent<riders>();
		}
		Host.Frames(2);
		// Tipping the bus 90 degrees about z is what the riders count against; after 118 tipped
		// frames all 12 are counted.
		bus.transform.rotation = Quaternion.Euler(0, 0, 90);
		Host.Frames(118);
		Assert.Equal(12, touristlose.LoseCtr);
		Host.Frames(4);
		// Four frames on, a lost rider is unparented and has a rigidbody of its own.
		Assert.True(riding[0].transform.parent == null && riding[0].rigidbody != null);
		Assert.Equal("NO MORE TOURISTS", lose.tm.text);
	}

	[Fact]
	public void TheBoss()
	{
		Mission();
		// missioncam holds the boss at the origin; only after it is disabled does the boss move
		// forward along z.
		follow.gameObject.AddComponent<missioncam>();
		missionclock clock = Script<missionclock>(c => { c.gameObject.AddComponent<TextMesh>(); c.seconds = 30; });
		bossdrive boss = Script<bossdrive>();
		bosshealth health = Script<bosshealth>(h => { h.winnerz = win; h.bdrive = boss; h.timet = clock.gameObject; h.leftside = -10; });
		// The bar sits at x = 10 with leftside -10, so it spans 20 units.
		health.transform.localPosition = new Vector3(10, 0, 0);
		Script<bosslose>(l => { l.loserz = lose; l.clocko = clock; });
		Host.Frames(5);
		Assert.Equal(Vector3.zero, boss.transform.position);
		follow.GetComponent<missioncam>().enabled = false;
		Host.Frames(2);
		Vector3 moved = boss.transform.position;
		Assert.True(moved.z > 0);

		Touch(Script<bosspiece>(), body);
		GameObject ceiling = Make("ceiling", null);
		Script<damageproxy>().gameObject.SendMessage("OnCollisionEnter", new Collision(ceiling));
		// 350 start, minus 45 from the bosspiece touch, minus 2 from the ceiling hit on
		// damageproxy, leaves 303.
		Assert.Equal(350 - 45 - 2, health.hp);
		Host.Frame();
		// Scale 303/350 is about 0.866; x is 10 × 303/350 minus 10 × 47/350 (47 being the damage
		// taken), about 8.657 − 1.343 = 7.314.
		Assert.Equal(10 * 303 / 350f - 10 * 47 / 350f, health.transform.localPosition.x, 3);
		Assert.Equal(303 / 350f, health.transform.localScale.x, 3);

		// A piece worth 303 brings hp to zero: the win shows, the boss stops and the clock is
		// hidden.
		Touch(Script<bosspiece>(p => p.HP = 303), body);
		Assert.True(win.enabled && !boss.enabled && !clock.gameObject.activeSelf);
		win.enabled = false;
		boss.enabled = true;
		// A further hit at zero hp stays at zero and wins nothing.
		Touch(Script<bosspiece>(), body);
		Assert.Equal(0, health.hp);
		Assert.False(win.enabled || !boss.enabled);
		// With the boss alive, the clock running out is a loss through bosslose.
		clock.timeout = true;
		Host.Frame();
		Assert.True(lose.enabled);
	}

	[Fact]
	public void TheStartAndTheGuides()
	{
		Mission(false);
		bus.Controllable = false;
		bussounds.main.PlayMusic("menumaybe");
		GameObject done = Make("done", null);
		missionfadein fade = Script<missionfadein>(f => { f.fBlock = Make("block", null); f.spawnOnComplete = done; });
		// The fade is built with over 400 block children; 100 frames later all are gone, the done
		// object is on and the menu song is back.
		Assert.True(fade.transform.childCount > 400);
		Host.Frame();
		// The first frame stops the menu song and plays the opening sound.
		Assert.False(bussounds.main.isSongPlaying("menumaybe"));
		Assert.Contains("opening", Host.Played);
		Host.Frames(100);
		Assert.Equal(0, fade.transform.childCount);
		Assert.True(done.activeSelf && bussounds.main.isSongPlaying("menumaybe"));

		lerptobusinplay intro = Script<lerptobusinplay>(l => { l.origview = bus.transform; l.goalview = bus.transform; l.timeuntil = 100; });
		// The first Jump does not yet return control; the second enables follow, makes the bus
		// controllable and destroys the intro.
		Press("Jump");
		Assert.False(follow.enabled);
		Press("Jump");
		Assert.True(follow.enabled && bus.Controllable && intro == null);

		missioncam circling = follow.gameObject.AddComponent<missioncam>();
		Vector3 start = follow.transform.position;
		circling.FocusPoint = start + Vector3.forward * 50;
		circling.rotSpeed = 1;
		follow.enabled = false;
		Host.Frames(10);
		Assert.True(Vector3.Angle(follow.transform.forward, circling.FocusPoint - follow.transform.position) < 2);
		// Over ten frames at rotSpeed 1 the camera keeps facing the focus point within 2 degrees
		// and ends about 10 units from its start.
		Assert.Equal(10, (follow.transform.position - start).magnitude, 0);
		circling.enabled = false;
		bus.Controllable = false;
		// With timeuntil 0.1 the skydive camera hands control back within six frames.
		Script<skydivecam>(d => { d.plane = Make("plane", null).transform; d.bus = bus.transform; d.timeuntil = 0.1f; });
		Host.Frames(6);
		Assert.True(follow.enabled && bus.Controllable);

		GameObject next = Make("next", null);
		checkpoint check = Script<checkpoint>(c => c.nextCheck = next);
		Host.Frame();
		// On its first frame a checkpoint sets riders.target to its own position.
		Assert.Equal(check.transform.position, riders.target);
		Touch(check, body);
		Assert.True(next.activeSelf);
		Assert.Equal("lil honk", Host.Played[Host.Played.Count - 1]);

		GameObject vault = Make("vault", null);
		getto90 meter = Script<getto90>(g => { g.gameObject.AddComponent<TextMesh>(); g.the_vault = vault; });
		Host.Frames(50);
		// The meter shows speed as a whole percent of 90, truncated: uncappedspeed 45 would read
		// 50%.
		Assert.Equal((int)(mph2.uncappedspeed / 90 * 100) + "% SPEED", meter.GetComponent<TextMesh>().text);
		bus.boostMotor = 60;
		Host.Frame();
		bus.rigidbody.velocity = Vector3.forward * 99;
		Host.Frames(50);
		// At 99 the reading is 99 / 90 = 110%, and the vault prompt is added above it.
		Assert.Equal("BREAK THE BANK\n110% SPEED", meter.GetComponent<TextMesh>().text);
		Color before = meter.GetComponent<TextMesh>().color;
		Host.Frames(10);
		Assert.NotEqual(before.b, meter.GetComponent<TextMesh>().color.b);
		UnityEngine.Object.Destroy(vault);
		Host.Frames(2);
		// Destroying the vault takes the meter with it.
		Assert.True(meter == null);

		GameObject boom = Make("boom", null);
		Script<firework>(f => { f.winbox = afterWin; f.particleExplosion = boom; });
		afterWin.SetActive(true);
		// After-win active for 101 frames sets the firework off and turns the camera onto the
		// explosion.
		Host.Frames(101);
		Assert.True(boom.activeSelf);
		Assert.Same(boom.transform, follow.target);
	}
}
