/*
 * The free-play scenes are built by hand: the bus selection menu, and TestBed1 with three inactive
 * buses, BusSetup, the follow camera, the HUD, a speedometer and a fare counter. Each test adds
 * its objects, activates them and runs host frames. loaded holds the name of the last level a
 * script asked for, recorded from RecordLoads on. The tests check choosing a bus, level setup,
 * driving on the ground and in the air, the camera and meters, trigger zones, bumpers and moving
 * props.
 */
using UnityEngine;
using Xunit;

public class FreePlayTests : Scene
{
	GameObject[] buses = new GameObject[3];
	cam follow;
	GameObject hud;
	mph speedometer;

	/// <summary>A bus as the levels hold it, inactive: Rigidbody, AudioSource, drive, four wheels (front two turnWheel), tires and the AheadCollider.</summary>
	static GameObject Bus(string name)
	{
		// The bus and every part below are made inactive, matching the levels, so BusSetup chooses
		// which one comes to life.
		GameObject b = Make(name);
		b.AddComponent<Rigidbody>();
		b.AddComponent<AudioSource>();
		b.AddComponent<BoxCollider>();
		drive d = b.AddComponent<drive>();
		d.AheadCollider = Make("AheadCollider", b);
		// With speed 1 the bus moves 1 unit along z per frame, which accounts for the extra 1 in
		// SettingUpTheLevel's camera offset.
		d.speed = 1;
		for (int i = 0; i < 4; i++)
		{
			// Only the first two wheels are tagged turnWheel, so wheels[0] turns to 20 while
			// wheels[3] stays at 0.
			Make("wheel", b).AddComponent<WheelCollider>().tag = i < 2 ? "turnWheel" : "Untagged";
			Make("BusTire", b);
		}
		return b;
	}

	BusSelection BusSelect()
	{
		GameObject[] common = Program.Common();
		BusSelection s = Make("BusSelection").AddComponent<BusSelection>();
		s.MrBus = Make("mr", s.gameObject);
		s.SirBus = Make("sir", s.gameObject, false);
		s.UltraBus = Make("ultra", s.gameObject, false);
		s.busname = Program.Text("name", s.gameObject, "Mr. Bus");
		Activate(common[0], common[1], s.gameObject);
		// Recording starts before the first frame, so a load asked for in Start is caught too.
		RecordLoads();
		Host.Frame();
		return s;
	}

	/// <summary>TestBed1: the three buses inactive, BusSetup and the follow camera on the main camera, the speedometer and the HUD.</summary>
	void TestBed(int forceBus = -1, GameObject specialCam = null)
	{
		GameObject[] common = Program.Common();
		// New buses each call, so a test that calls this again after Host.Clear gets a fresh set.
		for (int i = 0; i < 3; i++) buses[i] = Bus("bus" + i);
		follow = common[0].AddComponent<cam>();
		// Disabled here. BusSetup enables it unless a special camera is given.
		follow.enabled = false;
		BusSetup setup = common[0].AddComponent<BusSetup>();
		setup.mrbus = buses[0];
		setup.sirbus = buses[1];
		setup.ultrabus = buses[2];
		setup.ultrabusback = Make("back");
		// The default -1 leaves the choice to BusSelection.main, and ChoosingABus uses that path.
		setup.ForceBus = forceBus;
		setup.specialCam = specialCam;
		hud = setup.gui = Make("hud");
		speedometer = setup.speedometer = Make("speedometer", hud).AddComponent<mph>();
		speedometer.guir = speedometer.gameObject.AddComponent<GUIRotatable>();
		GameObject money = Make("fare");
		money.AddComponent<TextMesh>();
		money.AddComponent<fare>();
		Activate(common[0], common[1], money);
		RecordLoads();
		Host.Frame();
	}

	[Fact]
	public void ChoosingABus()
	{
		BusSelection s = BusSelect();
		Host.SetAxis("Horizontal", -1);
		// Holding left for three frames moves only once, from Mr. Bus (0) round to Ultra Bus (2).
		// Three moves would have come back to Mr. Bus.
		Host.Frames(3);
		Host.SetAxis("Horizontal", 0);
		Host.Frame();
		Assert.Equal("Ultra Bus", s.busname.text);
		Assert.True(s.UltraBus.activeSelf && !s.MrBus.activeSelf);
		Host.SetAxis("Horizontal", 1);
		Host.Frame();
		Assert.Equal("Mr. Bus", s.busname.text);
		// Each change of bus plays one horn, so two changes give two horns.
		Assert.Equal(2, Host.Played.FindAll(p => p.StartsWith("horn")).Count);
		// The axis is still held here, so nothing changes. It has to be released and pressed again
		// to move on to Sir Bus (1).
		Host.Frame();
		Host.SetAxis("Horizontal", 0);
		Host.Frame();
		Host.SetAxis("Horizontal", 1);
		Host.Frame();
		Assert.Equal(1, s.currentBus);
		Host.Hold("Jump");
		Host.Frame();
		Assert.Equal("TestBed1", loaded);
		loaded = null;
		// ForceBus is -1, so the level takes currentBus 1 from BusSelection.main and starts Sir
		// Bus, whose camera height is 3.
		TestBed();
		Assert.Null(loaded);
		Assert.Same(s, BusSelection.main);
		Assert.True(buses[1].activeSelf && !buses[0].activeSelf);
		Assert.Equal(3f, follow.fup);
		Host.Release("Jump");

		// A second selection takes over main, and the first is destroyed.
		BusSelection later = BusSelect();
		Assert.Same(later, BusSelection.main);
		// s still holds a reference, so this comparison is true only through Object's overloaded
		// ==, which treats a destroyed object as null.
		Assert.True(s == null);
		Press("Fire2");
		Assert.Equal("intro3", loaded);
	}

	[Fact]
	public void SettingUpTheLevel()
	{
		// Forcing bus 2 starts Ultra Bus with camera distances 22 back and 4 up.
		TestBed(2);
		Assert.True(buses[2].activeSelf && !buses[0].activeSelf && hud.activeSelf);
		Assert.Same(buses[2].transform, follow.target);
		Assert.Equal(22f, follow.fback);
		Assert.Equal(4f, follow.fup);
		Assert.Same(buses[2].rigidbody, speedometer.r);
		Assert.True(follow.enabled && buses[2].GetComponent<drive>().Controllable);
		Host.Frame();
		Vector3 offset = follow.transform.position - buses[2].transform.position;
		// The camera follows in FixedUpdate, before the step moves the bus on by 1.
		Assert.Equal(new Vector3(0, 4, -23), offset);

		// This empties the scene, so the second TestBed builds a new level from nothing.
		Host.Clear();
		GameObject special = Make("special camera", null);
		TestBed(0, special);
		Assert.True(special.activeSelf && hud.activeSelf);
		// When a special camera is given, it is shown and the follow camera stays off.
		Assert.False(follow.enabled);
	}

	drive Driving(int bus = 0)
	{
		TestBed(bus);
		return buses[bus].GetComponent<drive>();
	}

	[Fact]
	public void DrivingOnTheGroundAndInTheAir()
	{
		drive d = Driving();
		Rigidbody r = d.rigidbody;
		// Driving starts the bus at 50 along z.
		Assert.Equal(50f, r.velocity.z, 1);
		Ground(d.transform, true);
		Host.SetAxis("Horizontal", 1);
		Host.Frames(10);
		Assert.Equal("busGROUND", d.name);
		WheelCollider[] wheels = d.GetComponentsInChildren<WheelCollider>();
		Assert.Equal(20f, wheels[0].steerAngle);
		Assert.Equal(0f, wheels[3].steerAngle);
		// The step that starts under the limit still adds 2.
		Assert.InRange(r.velocity.magnitude, 50f, 52.2f);
		// Engine pitch rises by 1/200 for each unit of speed above 50: at 52, for example, it is
		// 1.01.
		Assert.Equal((d.MySpeed - 50) / 200 + 1, d.audio.pitch, 4);
		d.SoftTurn = true;
		Host.SetAxis("Horizontal", 0);
		Host.Frame();
		// With SoftTurn on and the axis back at 0, the angle eases from 20 to 18 in one frame and
		// reads 0 on the next.
		Assert.Equal(18f, wheels[0].steerAngle, 3);
		Host.Frame();
		Assert.Equal(0f, wheels[0].steerAngle);

		d.boostMotor = 1;
		Host.Frame();
		// On the ground the boost falls by 0.05 in one frame.
		Assert.Equal(0.95f, d.boostMotor, 3);
		Ground(d.transform, false);
		Host.SetAxis("Vertical", 1);
		Host.Frame();
		Assert.Equal("busAIR", d.name);
		Assert.Equal(0.8f, d.audio.pitch);
		// In the air the boost keeps its value and the pitch is fixed at 0.8. Vertical input tips
		// the bus about the camera's right axis.
		Assert.Equal(0.95f, d.boostMotor, 3);
		Assert.True(Vector3.Dot(r.angularVelocity, follow.transform.right) > 0);
		Ground(d.transform, true);
		Host.Frame();
		// On landing, the boost is gone.
		Assert.Equal(0f, d.boostMotor);

		r.velocity = Vector3.forward * 80;
		Host.Frame();
		// A speed of 80 is cut back to about 50 in one frame.
		Assert.True(r.velocity.magnitude < 51);
		GameObject loose = Make("crate", null);
		loose.AddComponent<Rigidbody>();
		d.gameObject.SendMessage("OnCollisionEnter", new Collision(loose));
		d.gameObject.SendMessage("OnCollisionEnter", new Collision(loose));
		// Hitting the same crate twice gives 5 in all and marks the crate as a PlayerObj.
		Assert.Equal(5, fare.main.Amount);
		Assert.NotNull(loose.GetComponent<PlayerObj>());
		Host.Hold("Fire2");
		Host.Frame();
		Assert.Equal("", loaded);
	}

	[Fact]
	public void TheCameraAndTheSpeedometers()
	{
		drive d = Driving();
		d.boostMotor = 100;
		Host.Frames(20);
		// A large boost widens the field of view to 70 after 20 frames and to its cap of 80 after
		// 40.
		Assert.Equal(60 + 10f, follow.camera.fieldOfView, 1);
		Host.Frames(20);
		Assert.Equal(80f, follow.camera.fieldOfView);
		follow.setCamImmediate(10, 5);
		Assert.Equal(d.transform.position + new Vector3(0, 10, -5), follow.transform.position);
		follow.setCam(20, 5);
		// setCam eases toward its target: from 10 toward 20, one step adds 10 * 0.02 / 1.5, about
		// 0.133.
		Assert.Equal(10 + 10 * 0.02f / 1.5f, follow.fup, 4);
		follow.restricted = true;
		follow.zMax = 0;
		Vector3 stopped = follow.transform.position;
		Host.Frame();
		// When restricted and past zMax, the camera stays put while the bus is airborne, and it
		// moves again once the bus is grounded.
		Assert.Equal(stopped, follow.transform.position);
		Ground(d.transform, true);
		Host.Frames(2);
		Assert.NotEqual(stopped, follow.transform.position);

		// The needle's angle starts at -135 degrees and turns 2.45 degrees per unit of smoothed
		// speed.
		Assert.Equal(-135 + 2.45f * mph.smoothspeed, speedometer.guir.angle, 3);
		GameObject needle = Make("mph2");
		mph2 m2 = needle.AddComponent<mph2>();
		m2.t = needle.AddComponent<UnityEngine.UI.Text>();
		m2.guir = needle;
		Activate(needle);
		d.enabled = false;
		// Kinematic, so the stub's physics step leaves the body where it is, and velocity stays at
		// 200 for the meters to read.
		d.rigidbody.isKinematic = true;
		d.rigidbody.velocity = Vector3.forward * 200;
		Host.Frames(41);
		Assert.Equal("200", m2.t.text);
		// The text shows the raw 200, but the smoothed speed stops at 115.
		Assert.Equal(115f, mph2.smoothspeed);
		Host.Frames(40);
		Assert.Equal(115f, mph.smoothspeed);
		// 115 gives -135 + 281.75 = 146.75 degrees.
		Assert.Equal(-135 + 2.45f * 115, speedometer.guir.angle, 3);

		heightmeter height = Make("height").AddComponent<heightmeter>();
		height.gameObject.AddComponent<TextMesh>();
		height.bus = d.transform;
		Activate(height.gameObject);
		Host.Frame();
		Assert.Equal("", height.GetComponent<TextMesh>().text);
		d.transform.position = Vector3.up * 20;
		Host.Frame();
		Assert.Equal("44 ft", height.GetComponent<TextMesh>().text);

		Host.Hold(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("endscreen", loaded);
	}

	/// <summary>
	/// This delivers OnTriggerStay to the zone itself, with the other object's Collider, as the
	/// host does.
	/// </summary>
	static void Stay(Component zone, Component other) { zone.gameObject.SendMessage("OnTriggerStay", other.GetComponent<Collider>()); }

	[Fact]
	public void ZonesAndProps()
	{
		drive d = Driving();
		Rigidbody r = d.rigidbody;
		Stay(Script<speedup>(), d);
		// One stay in the speed-up zone adds 0.15 boost.
		Assert.Equal(0.15f, d.boostMotor, 4);
		Vector3 v = r.velocity;
		gravchange grav = Script<gravchange>();
		Stay(grav, d);
		// The gravity zone adds 20 up and 10 forward, turns on SoftTurn and lowers the camera for
		// a moment. The camera is back at 4 up within 5 frames, now 12 back.
		Assert.Equal(v + new Vector3(0, 20, 10), r.velocity);
		Assert.True(d.SoftTurn);
		Assert.True(follow.fup < 4);
		Host.Frames(5);
		Assert.Equal(4f, follow.fup);
		Assert.Equal(12f, follow.fback);

		// Kinematic and at rest, so each push below can be read straight from the velocity.
		r.isKinematic = true;
		r.velocity = Vector3.zero;
		simplebumper bumper = Script<simplebumper>(b => { b.slammer = Make("slammer", b.gameObject); b.power = 100; });
		bumper.slammer.transform.localPosition = Vector3.up * 0.2f;
		bumper.transform.position = d.transform.position + Vector3.left;
		Touch(bumper, d.collider);
		// The bumper is 1 unit to the left, so the bus is pushed right, by 2 at power 100.
		Assert.Equal(new Vector3(2, 0, 0), r.velocity);
		Assert.StartsWith("pinball", Host.Played[Host.Played.Count - 1]);
		Host.Frame();
		Assert.True(bumper.slammer.transform.localPosition.y <= 0);
		Host.Frames(3);
		// The slammer drops on the hit and is back at 0.2 or more after three frames.
		Assert.True(bumper.slammer.transform.localPosition.y >= 0.2f);
		Touch(Script<simpletrampoline>(t => t.power = 100), d.collider);
		// The trampoline adds 2 upward on top of the bumper's push.
		Assert.Equal(new Vector3(2, 2, 0), r.velocity);

		WheelCollider[] wheels = d.GetComponentsInChildren<WheelCollider>();
		wheels[1].isGrounded = true;
		wheels[0].gameObject.AddComponent<WheelStablizer>().Opposite = wheels[1];
		Host.Frame();
		// The wheel opposite is grounded and this one is not, so the stabiliser pulls down: from 2
		// to -598, a change of 600 in one frame.
		Assert.Equal(-598f, r.velocity.y);

		Rigidbody prop = Script<Rigidbody>(p => p.gameObject.AddComponent<centerofmass>().com = Vector3.down);
		prop.gameObject.AddComponent<starttorque>().vel = Vector3.up;
		prop.gameObject.AddComponent<simplerot>();
		movingObstacle mover = prop.gameObject.AddComponent<movingObstacle>();
		mover.direction = Vector3.right;
		mover.speed = 50;
		mover.amount = 1;
		Host.Frames(2);
		Assert.Equal(Vector3.down, prop.centerOfMass);
		// The 1 is set once, and 60000 is added in each of the two frames.
		Assert.Equal(1 + 2 * 60000f, prop.angularVelocity.y);
		Host.Frames(5);
		Assert.Equal(-2f, prop.transform.position.x);

		Transform swing = Script<monkeytime>().transform, spin = Script<spinner>(p => p.speed = 90).transform;
		Transform bob = Script<arrow>(a => a.v = 2).transform;
		Transform ahead = Make("ahead", null).transform, behind = Make("behind", null).transform;
		ahead.Rotate(0, 30, 0);
		Transform joint = Script<accordion>(a => { a.ahead = ahead; a.behind = behind; a.n = 1; }).transform;
		// 50 frames make one second of game time, so the checks use sin(1) and 90 degrees for a
		// spin of 90 per second.
		Host.Frames(50);
		Assert.Equal(Mathf.Sin(1) * 90, swing.rotation.eulerAngles.x, 1);
		Assert.Equal(90f, spin.rotation.eulerAngles.y, 1);
		Assert.Equal(2 * Mathf.Sin(1), bob.position.y, 2);
		Assert.Equal(355f, joint.rotation.eulerAngles.y, 1);

		GameObject heavy = Bus("counterweight");
		heavy.GetComponent<drive>().counterweight = true;
		Activate(heavy);
		Ground(heavy.transform, true);
		Host.SetAxis("Horizontal", 1);
		Host.Frames(2);
		// A counterweight bus steers to 15 instead of 20.
		Assert.Equal(15f, heavy.transform.GetComponentsInChildren<WheelCollider>()[0].steerAngle);

		// With no bus to follow yet, the rising prop waits where it is.
		Host.Clear();
		GameObject[] common = Program.Common();
		// The follow camera is present but disabled, so there is no bus for the prop to follow.
		common[0].AddComponent<cam>().enabled = false;
		Activate(common[0], common[1]);
		Transform riser = Script<goupman2>().transform;
		Host.Frames(2);
		Assert.Equal(Vector3.zero, riser.position);
	}
}
