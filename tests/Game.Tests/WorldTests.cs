/*
 * Exercises sound and music, pause, traffic cars, scenery and scene-loading scripts. Each test
 * first calls Level, which builds a bus with a drive and a disabled follow cam on the first object
 * from Program.Common, runs one frame, and replaces the shared common, follow and bus fields.
 * Tests then add scripts through Script, advance frames, and check the played sounds, the loaded
 * level names in loaded, and which objects were destroyed or activated.
 */
using UnityEngine;
using Xunit;

/// <summary>Sound and music, pause, traffic, scenery and the scene-flow helpers.</summary>
public class WorldTests : Scene
{
	GameObject[] common;
	cam follow;
	GameObject bus;

	/// <summary>The main camera with its (disabled) follow cam on a bus, and bussounds.</summary>
	void Level()
	{
		common = Program.Common();
		bus = Make("bus");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<BoxCollider>();
		bus.AddComponent<AudioSource>();
		bus.AddComponent<drive>().AheadCollider = Make("ahead", bus);
		follow = common[0].AddComponent<cam>();
		follow.target = bus.transform;
		follow.enabled = false;
		Activate(common[0], common[1], bus);
		RecordLoads();
		Host.Frame();
	}

	[Fact]
	public void SoundAndMusic()
	{
		Level();
		bussounds sounds = bussounds.main;
		follow.enabled = true;
		bus.transform.position = new Vector3(5, 6, 7);
		Host.Frame();
		// Once the follow cam runs, the bussounds object follows the bus position.
		Assert.Equal(bus.transform.position, sounds.transform.position);
		sounds.PlaySound("move");
		// An unknown sound name plays nothing, so only two names are recorded.
		sounds.PlaySound("no such sound");
		sounds.PlaySound("closing", Vector3.zero, 0.5f);
		Assert.Equal(new[] { "move", "closing" }, Host.Played.ToArray());
		sounds.PlayMusic("some jive shit");
		Assert.True(sounds.isSongPlaying("some jive shit") && sounds.audio.loop);
		Assert.False(sounds.isSongPlaying("menumaybe"));
		// A playsong for the song already playing leaves the volume at 1. A different song
		// switches the music, takes its volume of 0.3, and destroys the playsong script.
		Script<playsong>(p => { p.songname = "some jive shit"; p.volume = 0.3f; });
		Host.Frame();
		Assert.Equal(1f, sounds.audio.volume);
		playsong song = Script<playsong>(p => { p.songname = "menumaybe"; p.volume = 0.3f; });
		Host.Frame();
		Assert.True(sounds.isSongPlaying("menumaybe") && song == null);
		Assert.Equal(0.3f, sounds.audio.volume);
		sounds.StopSong();
		Assert.False(sounds.isSongPlaying("menumaybe"));

		// After a level load, the second common object is gone, but the rebuilt level finds the
		// same bussounds.main.
		Application.LoadLevel("next");
		Host.Frame();
		Level();
		Assert.True(common[1] == null && bussounds.main == sounds);
	}

	[Fact]
	public void PauseStopsTimeAndSound()
	{
		Level();
		pause p = Script<pause>(s => s.pausetext = Make("paused", null));
		// Pausing sets the time scale to 0, pauses audio and shows the pause text, so a frame
		// leaves the bus where it was. A second press undoes all three.
		Press("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause && p.pausetext.activeSelf);
		Vector3 at = bus.transform.position;
		Host.Frame();
		Assert.Equal(at, bus.transform.position);
		Press("Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause || p.pausetext.activeSelf);
	}

	/// <summary>
	/// The first two wheels are tagged turnWheel. Tests read wheels in child order, so wheels[0]
	/// steers and wheels[2] does not.
	/// </summary>
	static GameObject Car(string name)
	{
		GameObject c = Make(name, null, false);
		c.AddComponent<Rigidbody>();
		c.AddComponent<BoxCollider>();
		for (int i = 0; i < 4; i++) Make("wheel", c).AddComponent<WheelCollider>().tag = i < 2 ? "turnWheel" : "Untagged";
		c.AddComponent<LittleBeeperMovement>();
		return c;
	}

	[Fact]
	public void Traffic()
	{
		Level();
		GameObject car = Car("car");
		LittleBeeperMovement beeper = car.GetComponent<LittleBeeperMovement>();
		// A goal 10 units to the right steers the turning wheels by 10 degrees.
		beeper.GoalTransform = Make("goal", null).transform;
		beeper.GoalTransform.position = Vector3.right * 10;
		Activate(car);
		Host.Frame();
		WheelCollider[] wheels = car.transform.GetComponentsInChildren<WheelCollider>();
		Assert.Equal(10f, wheels[0].steerAngle, 3);
		Assert.Equal(0f, wheels[2].steerAngle);
		// Motor torque depends on speed: at 40 there is no motor and a brake of 2, at 28 still no
		// motor, and at 20 the motor torque is 4.
		car.rigidbody.velocity = Vector3.forward * 40;
		Host.Frame();
		Assert.Equal(0f, wheels[0].motorTorque);
		Assert.Equal(2f, wheels[0].brakeTorque);
		car.rigidbody.velocity = Vector3.forward * 28;
		Host.Frame();
		Assert.Equal(0f, wheels[0].motorTorque);
		car.rigidbody.velocity = Vector3.forward * 20;
		Host.Frame();
		Assert.Equal(4f, wheels[0].motorTorque);
		Host.Frames(500);
		Assert.Contains(Host.Played, p => p.StartsWith("horn"));
		// With no goal, entering a beeperturn whose direction points left steers the wheels by -10
		// degrees.
		beeper.GoalTransform = null;
		beeperturn turn = Script<beeperturn>(t => { t.gameObject.AddComponent<BoxCollider>(); t.goaldirection = Vector3.left; });
		car.SendMessage("OnTriggerEnter", turn.collider);
		car.transform.rotation = Quaternion.identity;
		car.rigidbody.angularVelocity = Vector3.zero;
		Host.Frame();
		Assert.Equal(-10f, wheels[0].steerAngle, 3);
		// A car rolled 90 degrees about z, with upright set, gets a negative z spin.
		car.transform.rotation = Quaternion.Euler(0, 0, 90);
		beeper.upright = true;
		Host.Frame();
		Assert.True(car.rigidbody.angularVelocity.z < 0);

		beepgui beeps = Script<beepgui>(g => g.gameObject.AddComponent<TextMesh>());
		beeps.beeps = 5;
		Host.Frame();
		// Touching a beeperctr destroys the car and takes one beep off the counter (5 to 4).
		Touch(Script<beeperctr>(), car.GetComponent<Collider>());
		Host.Frame();
		Assert.True(car == null);
		Assert.Equal(4, beeps.beeps);

		// The spawner makes no car in 200 frames while the follow cam is disabled. Within 151
		// frames of enabling it a tagged car appears, and within 2200 more frames the spawner is
		// destroyed.
		GameObject[] cars = { Car("car 1"), Car("car 2"), Car("car 3"), Car("car 4") };
		foreach (GameObject c in cars) c.tag = "car";
		beeperspawner spawner = Script<beeperspawner>(b => { b.spawncar = cars[0]; b.spawncar2 = cars[1]; b.spawncar3 = cars[2]; b.spawncar4 = cars[3]; b.tspawn = 1; });
		Host.Frames(200);
		Assert.Null(GameObject.FindGameObjectWithTag("car"));
		follow.enabled = true;
		Host.Frames(151);
		Assert.NotNull(GameObject.FindGameObjectWithTag("car"));
		Host.Frames(2200);
		Assert.True(spawner == null);

		GameObject thrown = Car("thrown");
		thrown.tag = "thrown";
		// The thrower sits 300 units above the bus. After 26 frames the first thrown car is at y
		// 3250; it still exists 1975 frames later and is gone 30 frames after that.
		bus.transform.position = Vector3.up * 3000;
		beepthrower thrower = Script<beepthrower>(t => { t.car = thrown; t.bus = bus; t.transform.position = Vector3.up * 3300; });
		Host.Frames(26);
		GameObject first = GameObject.FindGameObjectWithTag("thrown");
		Assert.Equal(3250f, first.transform.position.y);
		Host.Frames(1975);
		Assert.True(first != null);
		Host.Frames(30);
		Assert.True(first == null);
	}

	[Fact]
	public void BillboardsPedestriansCloudsAndTheIntro()
	{
		Level();
		common[0].AddComponent<CameraPreRender>();
		Billboard sign = Script<Billboard>();
		// A billboard 16 units in front of the camera ends up with an x scale of 2 and faces
		// forward.
		sign.transform.position = common[0].transform.position + Vector3.forward * 16;
		pedestrian walker = Script<pedestrian>(p => p.gameObject.AddComponent<SpriteRenderer>());
		walker.forward = new Sprite();
		walker.right = new Sprite();
		// A pedestrian 5 units behind the camera shows its forward sprite; moved 5 units to the
		// right, it shows its right sprite.
		walker.transform.position = common[0].transform.position + Vector3.back * 5;
		Host.Frame();
		Assert.Equal(2f, sign.transform.localScale.x, 4);
		Assert.Equal(Vector3.forward, sign.transform.forward);
		Assert.Same(walker.forward, walker.GetComponent<SpriteRenderer>().sprite);
		walker.transform.position = common[0].transform.position + Vector3.right * 5;
		Host.Frame();
		Assert.Same(walker.right, walker.GetComponent<SpriteRenderer>().sprite);

		// A cloud at x 17.99 gets alpha 0.5 and is moved to about x -18.
		cloud2d cloud = Script<cloud2d>(c => { c.gameObject.AddComponent<SpriteRenderer>(); c.transform.position = new Vector3(17.99f, -5, 0); });
		Host.Frame();
		Assert.Equal(0.5f, cloud.GetComponent<SpriteRenderer>().color.a);
		Assert.InRange(cloud.transform.position.x, -18.1f, -17.9f);

		GameObject focus = Make("focus", null), menu = Make("menu camera", null);
		Rigidbody intro = Make("intro bus", null).AddComponent<Rigidbody>();
		intro.gameObject.AddComponent<AudioSource>().volume = 0;
		intro.constraints = RigidbodyConstraints.FreezePosition;
		Activate(focus, intro.gameObject);
		// The intro camera rises while its focus exists and plays no crash. Destroying the focus
		// plays crash1 and crash2 and starts the menumaybe music. The menu camera is still off 72
		// frames later and on by 75, when the intro camera and script are disabled and the intro
		// bus is unfrozen with nonzero volume.
		firstcam swoop = Script<firstcam>(f => { f.gameObject.AddComponent<Camera>(); f.focus = focus.transform; f.focus2 = intro.transform; f.uicam = menu; f.pos2 = Vector3.up * 10; });
		Host.Frames(60);
		Assert.True(swoop.transform.position.y > 0);
		Assert.Empty(Host.Played.FindAll(p => p.StartsWith("crash")));
		Object.Destroy(focus);
		Host.Frames(2);
		Assert.Equal(new[] { "crash1", "crash2" }, Host.Played.FindAll(p => p.StartsWith("crash")).ToArray());
		Assert.True(bussounds.main.isSongPlaying("menumaybe"));
		Host.Frames(72);
		Assert.False(menu.activeSelf);
		Host.Frames(3);
		Assert.True(menu.activeSelf && !swoop.camera.enabled && !swoop.enabled);
		Assert.Equal(RigidbodyConstraints.None, intro.constraints);
		Assert.True(intro.audio.volume > 0);
	}

	[Fact]
	public void SceneFlow()
	{
		Level();
		// A loader loads its loadString, a reloader loads "somewhere" again, and a tempLoado loads
		// climb_the_building.
		Script<loader>(l => l.loadString = "somewhere");
		Host.Frame();
		Assert.Equal("somewhere", loaded);
		Level();
		loaded = null;
		Script<reloader>();
		Host.Frame();
		Assert.Equal("somewhere", loaded);
		Level();
		Script<tempLoado>();
		Host.Frame();
		Assert.Equal("climb_the_building", loaded);

		Level();
		loaded = null;
		bussounds.main.PlayMusic("menumaybe");
		Script<thankspage>();
		// With Jump held, the thanks page has loaded nothing after 198 frames and has loaded
		// intro2 four frames later, with the menu music stopped.
		Host.Hold("Jump");
		Host.Frames(198);
		Assert.Null(loaded);
		Host.Frames(4);
		Assert.Equal("intro2", loaded);
		Assert.False(bussounds.main.isSongPlaying("menumaybe"));
		Host.Release("Jump");

		Level();
		GameObject after = Make("after", null), after2 = Make("after 2", null);
		// The darkening fade activates its target within 25 frames and disables itself. The
		// lightening fade needs up to 20 more frames, then activates its target and is destroyed.
		fadein dark = Script<fadein>(f => { f.gameObject.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0); f.makeDark = true; f.activateOnDestroy = after; });
		fadein light = Script<fadein>(f => { f.gameObject.AddComponent<SpriteRenderer>(); f.activateOnDestroy = after2; });
		Host.Frames(25);
		Assert.True(after.activeSelf && !dark.enabled);
		Assert.False(after2.activeSelf);
		Host.Frames(20);
		Assert.True(after2.activeSelf && light == null);

		GameObject envelope = Make("envelope"), letter = Make("letter", envelope);
		envelope.AddComponent<GOEnvelope>();
		Activate(envelope);
		GameObject single = Make("single"), inside = Make("inside", single, false);
		single.AddComponent<singleEnvelope>().gObj = inside;
		Activate(single);
		// After one frame the GOEnvelope is destroyed and its child is unparented. The
		// singleEnvelope activates its gObj and unparents it.
		Host.Frame();
		Assert.True(envelope == null && letter != null && letter.transform.parent == null);
		Assert.True(inside.activeSelf && inside.transform.parent == null);

		Collider body = bus.GetComponent<Collider>();
		GameObject shown = Make("shown", null), removed = Make("removed", null);
		simpleActivate trigger = Script<simpleActivate>(t => t.activate = shown);
		// Touching a simpleActivate shows its target and destroys the trigger. Touching a
		// destroyother destroys both its dObj and itself.
		Touch(trigger, body);
		destroyother other = Script<destroyother>(d => d.dObj = removed);
		Activate(removed);
		Touch(other, body);
		Host.Frame();
		Assert.True(shown.activeSelf && trigger == null);
		Assert.True(removed == null && other == null);
	}
}
