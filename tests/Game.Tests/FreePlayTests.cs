using UnityEngine;
using Xunit;

public class FreePlayTests : Scene
{
	string loaded;
	GameObject[] buses = new GameObject[3];
	cam follow;
	GameObject hud;
	mph speedometer;

	/// <summary>A bus as the levels hold it, inactive: Rigidbody, AudioSource, drive, four wheels (front two turnWheel), tires and the AheadCollider.</summary>
	static GameObject Bus(string name)
	{
		GameObject b = Make(name);
		b.AddComponent<Rigidbody>();
		b.AddComponent<AudioSource>();
		b.AddComponent<BoxCollider>();
		b.AddComponent<drive>().AheadCollider = Make("AheadCollider", b);
		for (int i = 0; i < 4; i++)
		{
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
		Host.LevelLoaded = level => loaded = level;
		Host.Frame();
		return s;
	}

	/// <summary>TestBed1: the three buses inactive, BusSetup and the follow camera on the main camera, the speedometer and the HUD.</summary>
	void TestBed(int forceBus = -1)
	{
		GameObject[] common = Program.Common();
		for (int i = 0; i < 3; i++) buses[i] = Bus("bus" + i);
		follow = common[0].AddComponent<cam>();
		follow.enabled = false;
		BusSetup setup = common[0].AddComponent<BusSetup>();
		setup.mrbus = buses[0];
		setup.sirbus = buses[1];
		setup.ultrabus = buses[2];
		setup.ultrabusback = Make("back");
		setup.ForceBus = forceBus;
		hud = setup.gui = Make("hud");
		speedometer = setup.speedometer = Make("speedometer", hud).AddComponent<mph>();
		speedometer.guir = speedometer.gameObject.AddComponent<GUIRotatable>();
		GameObject money = Make("fare");
		money.AddComponent<TextMesh>();
		money.AddComponent<fare>();
		Activate(common[0], common[1], money);
		Host.LevelLoaded = level => loaded = level;
		Host.Frame();
	}

	[Fact]
	public void ChoosingABus()
	{
		BusSelection s = BusSelect();
		Host.SetAxis("Horizontal", -1);
		Host.Frames(3);
		Host.SetAxis("Horizontal", 0);
		Host.Frame();
		Assert.Equal("Ultra Bus", s.busname.text);
		Assert.True(s.UltraBus.activeSelf && !s.MrBus.activeSelf);
		Host.SetAxis("Horizontal", 1);
		Host.Frame();
		Assert.Equal("Mr. Bus", s.busname.text);
		Assert.Equal(2, Host.Played.FindAll(p => p.StartsWith("horn")).Count);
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
		TestBed();
		Assert.Null(loaded);
		Assert.Same(s, BusSelection.main);
		Assert.True(buses[1].activeSelf && !buses[0].activeSelf);
		Host.Release("Jump");

		BusSelection later = BusSelect();
		Assert.Same(later, BusSelection.main);
		Assert.True(s == null);
		Press("Fire2");
		Assert.Equal("intro3", loaded);
	}

	[Fact]
	public void SettingUpTheLevel()
	{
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
	}
}
