/*
 * Tests what smashing pays and spawns. Level builds the bus with a destroy trigger on its
 * AheadCollider, the camera with matpile, the fare and an EffectCollection whose explosion prefabs
 * carry tags. Tests then find spawned effects by those tags and compare materials, sounds and fare
 * amounts. The tricks tests relay the level once per case through Trick, and the building tests
 * add a GenBuildings script whose wall and ceiling assets are stored under Buildings/.
 */
using System.Linq;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class SmashingTests : Scene
{
	drive bus;
	destroy smasher;
	fare money;
	matpile mats;

	static GameObject Prefab(string name, string tag)
	{
		// Each effect is stored as an asset under Effects/ and tagged with its own name, so a
		// spawned copy can be found with FindGameObjectWithTag.
		GameObject p = Host.AddAsset("Effects/" + name, new GameObject(name));
		p.tag = tag;
		p.AddComponent<ParticleSystem>();
		p.AddComponent<Renderer>();
		return p;
	}

	/// <summary>A level with the bus and its destroy trigger, the follow camera with matpile, the fare and EffectCollection.</summary>
	void Level()
	{
		GameObject[] common = Program.Common();
		mats = common[0].AddComponent<matpile>();
		// Every public Material field of matpile gets a material named after that field.
		foreach (System.Reflection.FieldInfo f in typeof(matpile).GetFields())
			if (f.FieldType == typeof(Material)) f.SetValue(mats, new Material { name = f.Name });
		GameObject b = Make("bus");
		b.AddComponent<Rigidbody>();
		b.AddComponent<AudioSource>();
		bus = b.AddComponent<drive>();
		bus.AheadCollider = Make("AheadCollider", b);
		bus.AheadCollider.AddComponent<BoxCollider>();
		// destroy sits on the AheadCollider, so Touch(smasher, …) stands in for the bus driving
		// into something.
		smasher = bus.AheadCollider.AddComponent<destroy>();
		for (int i = 0; i < 2; i++) Make("wheel", b).AddComponent<WheelCollider>();
		common[0].AddComponent<cam>().target = b.transform;
		money = Make("fare").AddComponent<fare>();
		money.gameObject.AddComponent<TextMesh>();
		EffectCollection fx = Make("effects").AddComponent<EffectCollection>();
		fx.tag = "Effects";
		fx.Explosion1 = Prefab("brick", "brick");
		fx.MoneyExplosion1 = Prefab("money", "money");
		fx.MailExplosion1 = Prefab("mail", "mail");
		fx.DumpExplosion1 = Prefab("dump", "dump");
		fx.SpawnObjects1 = Prefab("spawned", "spawned");
		Activate(common[0], common[1], b, money.gameObject, fx.gameObject);
		Host.Frame();
	}

	static Collider Thing(string name, string tag, bool body = false)
	{
		GameObject t = Make(name);
		t.tag = tag;
		// The renderer's material is named after the object, so an effect's material can be
		// matched to what was hit.
		t.AddComponent<Renderer>().material = new Material { name = name };
		if (body) t.AddComponent<Rigidbody>().isKinematic = true;
		Collider c = t.AddComponent<BoxCollider>();
		Activate(t);
		return c;
	}

	[Fact]
	public void SmashingPaysAndKnocksThingsLoose()
	{
		Level();
		// Setting pad one gives a vibration reading that the wall hit is expected to raise.
		GamePad.Set(PlayerIndex.One);
		Collider wall = Thing("wall", "Destroyable");
		Touch(smasher, wall);
		GameObject boom = GameObject.FindGameObjectWithTag("brick");
		// The brick burst takes the wall's own material, and one of the two rock sounds plays.
		Assert.Same(wall.renderer.material, boom.GetComponent<Renderer>().material);
		Assert.Contains(Host.Played[Host.Played.Count - 1], new[] { "rocks1", "rocks2" });
		Assert.Equal(50, money.Amount);
		Assert.True(GamePad.Vibration[0, 0] > 0);
		Host.Frame();
		// The wall itself is gone one frame after the hit.
		Assert.True(wall == null);
		Touch(smasher, Thing("ceiling", "Destroyable"));
		// The ceiling pays 150, taking the fare from 50 to 200.
		Assert.Equal(200, money.Amount);

		Collider crate = Thing("crate", "metal", true);
		Touch(smasher, crate);
		// Touching the same crate twice pays 5 only once and frees its rigidbody.
		Touch(smasher, crate);
		Assert.Equal(205, money.Amount);
		Assert.False(crate.rigidbody.isKinematic);
		Assert.StartsWith("metal ", Host.Played[Host.Played.Count - 2]);
		crate.rigidbody.velocity = Vector3.right;
		Host.Frame();
		// A moving crate is retagged Player.
		Assert.Equal("Player", crate.tag);
		Collider other = Thing("barrel", "wood", true);
		crate.gameObject.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
		// Two collisions of the moving crate with the barrel pay 5 only once and give the barrel a
		// PlayerObj.
		crate.gameObject.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
		Assert.Equal(210, money.Amount);
		Assert.NotNull(other.GetComponent<PlayerObj>());
		crate.rigidbody.velocity = Vector3.zero;
		Host.Frames(2);
		// Once the crate stops, PlayerObj is removed and its tag goes back to metal.
		Assert.Null(crate.GetComponent<PlayerObj>());
		Assert.Equal("metal", crate.tag);

		// Untagged objects named Mail box and dumpster still bring out the mail and dump effects.
		Touch(smasher, Thing("Mail box", "Untagged"));
		Touch(smasher, Thing("dumpster", "Untagged"));
		Assert.True(GameObject.FindGameObjectWithTag("mail").activeSelf && GameObject.FindGameObjectWithTag("dump") != null);
	}

	GenBuildings Building(int storeys)
	{
		GameObject wall = Host.AddAsset("Buildings/wall", new GameObject("wall"));
		wall.tag = "Destroyable";
		// Two material slots, which a style sets to one shared material.
		wall.AddComponent<Renderer>().materials = new Material[2];
		wall.AddComponent<wall>();
		GameObject ceiling = Host.AddAsset("Buildings/ceiling", new GameObject("ceiling"));
		ceiling.tag = "Destroyable";
		return Script<GenBuildings>(g => { g.Wall = wall; g.Ceiling = ceiling; g.YSize = storeys; });
	}

	[Fact]
	public void AStoreyCollapsesOnceEnoughWallsAreGone()
	{
		Level();
		GenBuildings house = Building(2);
		// The lower storey has 17 children: 16 walls plus the upper storey as child 16, placed at
		// y = 7.
		Transform lower = house.transform.GetChild(0), upper = lower.GetChild(16);
		Assert.Equal(17, lower.childCount);
		Assert.Equal(7f, upper.localPosition.y);
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(0, money.Amount);
			// Nothing is paid while the first five walls fall.
			Object.Destroy(lower.GetComponentsInChildren<wall>()[0].gameObject);
			Host.Frame();
		}
		Host.Frame();
		// One frame later the 11 remaining walls pay 30 each, 330 in all, and leave only the upper
		// storey.
		Assert.Equal(11 * 30, money.Amount);
		Assert.Equal(1, lower.childCount);
		Host.Frames(60);
		// The upper storey drops to y = 0 within 60 frames with its 16 children.
		Assert.Equal(0f, upper.localPosition.y);
		Assert.Equal(16, upper.childCount);

		// With FallAt 1 and no storey above, the last wall still brings the rest down and pays.
		floor top = Script<floor>(f => f.FallAt = 1);
		Make("wall", top.gameObject);
		Make("ceiling", top.gameObject);
		top.gameObject.SendMessage("CheckFloor");
		Host.Frame();
		Assert.Equal(0, top.transform.childCount);
		// The two remaining children pay 60 more: 330 + 60 = 390 = 13 × 30.
		Assert.Equal(13 * 30, money.Amount);
	}

	[Fact]
	public void EachBuildingHasOneStyleAndGlassSoundsLikeGlass()
	{
		Level();
		// Material names grouped by style; a null material counts as style 0.
		string[] styles = { "door window1", "tan tand tanw", "gray grayd grayw", "glass glassd" };
		bool glass = false;
		for (int b = 0; b < 12; b++)
		{
			System.Collections.Generic.HashSet<int> used = new System.Collections.Generic.HashSet<int>();
			foreach (wall w in Building(1).GetComponentsInChildren<wall>())
			{
				Material m = w.renderer.materials[0];
				// Both material slots of a wall hold the same material.
				Assert.Same(m, w.renderer.materials[1]);
				int style = m == null ? 0 : System.Array.FindIndex(styles, st => st.Split(' ').Contains(m.name));
				used.Add(style);
				// Only glass walls get wallsoundtype 1.
				Assert.Equal(style == 3 ? 1 : 0, w.wallsoundtype);
				glass |= style == 3;
			}
			// Each building uses a single style; across twelve buildings glass must show up at
			// least once.
			Assert.Single(used);
		}
		Assert.True(glass);
	}

	tricks trick;

	/// <summary>
	/// Turns the bus a tenth of each given rotation per frame for ten frames. Unless it lands, one
	/// frame of -46 degrees of yaw is added, and the wheels' grounding is set before the result is
	/// read.
	/// </summary>
	string Trick(bool land, params Vector3[] turns)
	{
		Host.Clear();
		Level();
		trick = Script<tricks>(t => { t.gameObject.AddComponent<TextMesh>(); t.combotime = Program.Text("combo", t.gameObject); t.monie = Program.Text("cash", t.gameObject); });
		Host.Frame();
		foreach (Vector3 t in turns) Turn(bus.transform, t / 10, 10);
		if (!land) Turn(bus.transform, new Vector3(0, -46, 0), 1);
		Ground(bus.transform, land);
		Host.Frame();
		return trick.GetComponent<TextMesh>().text;
	}

	[Fact]
	public void ATrickLandsAndPaysAfterOneAndAHalfSeconds()
	{
		Assert.Equal("TURN AROUND", Trick(true, new Vector3(0, 200, 0)));
		int cash = int.Parse(trick.monie.text.Trim('$'));
		// A trick pays 15 for each whole 10 of speed: a MySpeed of 37 would give 15 × 3 = 45.
		Assert.Equal(15 * (int)(bus.MySpeed / 10), cash);
		Host.Frames(70);
		// Nothing is paid at 70 frames, the full amount by 80, and both texts are then cleared.
		Assert.Equal(0, money.Amount);
		Host.Frames(10);
		Assert.Equal(cash, money.Amount);
		Assert.Equal("", trick.GetComponent<TextMesh>().text + trick.monie.text);
	}

	[Fact]
	public void TrickRules()
	{
		// Without a landing, 205 degrees of yaw scores nothing, while 206 scores a turn-around
		// with reversal.
		Assert.Equal("", Trick(false, new Vector3(0, 205, 0)));
		Assert.Equal("TURN AROUND\n + REVERSAL", Trick(false, new Vector3(0, 206, 0)));
		Assert.Equal("FRONT FLIP", Trick(true, new Vector3(200, 0, 0)));
		Assert.Equal("BACK FLIP", Trick(true, new Vector3(-200, 0, 0)));
		Assert.Equal("HALF SHAM", Trick(true, new Vector3(0, 200, 0), new Vector3(0, 0, 200)));
		// Combined turns are named as one trick: yaw plus roll is HALF SHAM, and yaw, roll and
		// pitch make ZONKERS.
		Assert.Equal("ZONKERS", Trick(true, new Vector3(0, 200, 0), new Vector3(0, 0, 200), new Vector3(200, 0, 0)));
	}

	[Fact]
	public void FaresCountUpAreCappedAndPickupsPayOnce()
	{
		Level();
		money.ForceAddFare(1234);
		string shown = "";
		for (int i = 0; i < 6; i++) { Host.Frame(); shown += money.GetComponent<TextMesh>().text + " "; }
		// The display counts up, showing $0, $1, $2, $4, $6, $9 over the first six frames.
		Assert.StartsWith("$0 $1 $2 $4 $6 $9 ", shown);
		Host.Frames(100);
		// The final amount is shown with a thousands comma.
		Assert.Equal("$1,234", money.GetComponent<TextMesh>().text);
		money.DestructionFare = false;
		// With DestructionFare off, AddFair adds nothing.
		money.AddFair(10);
		Assert.Equal(1234, money.Amount);
		money.ForceAddFare(1999999999);
		// 1234 + 1,999,999,999 is capped at 2,000,000,000, and AddFair cannot raise it further.
		Assert.Equal(2000000000, money.Amount);
		money.DestructionFare = true;
		money.AddFair(10);
		Assert.Equal(2000000000, money.Amount);

		Host.Clear();
		Level();
		Collider body = bus.AheadCollider.GetComponent<Collider>();
		Collider coin = Thing("coin", "Untagged");
		coin.gameObject.AddComponent<coin>();
		GameObject holder = Make("holder", null);
		coin.transform.parent = holder.transform;
		Activate(holder);
		Touch(coin, body);
		Touch(coin, body);
		// A coin pays 1 only once, and its burst uses the coin's material.
		Assert.Equal(1, money.Amount);
		Assert.Same(coin.renderer.material, GameObject.FindGameObjectWithTag("brick").renderer.material);
		Host.Frame();
		// The coin's parent holder is destroyed one frame after pickup.
		Assert.True(holder == null);

		money cash = Script<money>(m => m.cashola = 100000);
		cash.gameObject.SendMessage("OnCollisionEnter", new Collision(bus.gameObject));
		Host.Frame();
		cash.gameObject.SendMessage("OnCollisionEnter", new Collision(bus.gameObject));
		// The cash pickup pays 100000 once across two collisions, so the fare is 100001, and its
		// effect is scaled to 2.
		Assert.Equal(100001, money.Amount);
		Assert.Contains("papers", Host.Played);
		Assert.Equal(2f, GameObject.FindGameObjectWithTag("money").transform.localScale.x);

		SpawnStuff spawn = Script<SpawnStuff>(p => p.SpawnValue = 1);
		spawn.transform.position = Vector3.up;
		Touch(spawn, body);
		// The spawned object appears at the SpawnStuff position.
		Assert.Equal(Vector3.up, GameObject.FindGameObjectWithTag("spawned").transform.position);
		Rigidbody bill = Thing("money bill", "Untagged", true).rigidbody;
		bill.velocity = Vector3.right;
		Touch(Script<pseudowall>(), bill.GetComponent<Collider>());
		// pseudowall reverses the velocity of a money bill that enters it.
		Assert.Equal(Vector3.left, bill.velocity);
		Script<mail>();
		Host.Frame();
		// The mail script brings out a brick effect on its first frame.
		Assert.NotNull(GameObject.FindGameObjectWithTag("brick"));
	}
}
