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
		foreach (System.Reflection.FieldInfo f in typeof(matpile).GetFields())
			if (f.FieldType == typeof(Material)) f.SetValue(mats, new Material { name = f.Name });
		GameObject b = Make("bus");
		b.AddComponent<Rigidbody>();
		b.AddComponent<AudioSource>();
		bus = b.AddComponent<drive>();
		bus.AheadCollider = Make("AheadCollider", b);
		bus.AheadCollider.AddComponent<BoxCollider>();
		smasher = bus.AheadCollider.AddComponent<destroy>();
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
		GamePad.Set(PlayerIndex.One);
		Collider wall = Thing("wall", "Destroyable");
		Touch(smasher, wall);
		GameObject boom = GameObject.FindGameObjectWithTag("brick");
		Assert.Same(wall.renderer.material, boom.GetComponent<Renderer>().material);
		Assert.Contains(Host.Played[Host.Played.Count - 1], new[] { "rocks1", "rocks2" });
		Assert.Equal(50, money.Amount);
		Assert.True(GamePad.Vibration[0, 0] > 0);
		Host.Frame();
		Assert.True(wall == null);
		Touch(smasher, Thing("ceiling", "Destroyable"));
		Assert.Equal(200, money.Amount);

		Collider crate = Thing("crate", "metal", true);
		Touch(smasher, crate);
		Touch(smasher, crate);
		Assert.Equal(205, money.Amount);
		Assert.False(crate.rigidbody.isKinematic);
		Assert.StartsWith("metal ", Host.Played[Host.Played.Count - 2]);
		crate.rigidbody.velocity = Vector3.right;
		Host.Frame();
		Assert.Equal("Player", crate.tag);
		Collider other = Thing("barrel", "wood", true);
		crate.gameObject.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
		crate.gameObject.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
		Assert.Equal(210, money.Amount);
		Assert.NotNull(other.GetComponent<PlayerObj>());
		crate.rigidbody.velocity = Vector3.zero;
		Host.Frames(2);
		Assert.Null(crate.GetComponent<PlayerObj>());
		Assert.Equal("Untagged", crate.tag);

		Touch(smasher, Thing("Mail box", "Untagged"));
		Touch(smasher, Thing("dumpster", "Untagged"));
		Assert.True(GameObject.FindGameObjectWithTag("mail").activeSelf && GameObject.FindGameObjectWithTag("dump") != null);
	}

	GenBuildings Building(int storeys)
	{
		GameObject wall = Host.AddAsset("Buildings/wall", new GameObject("wall"));
		wall.tag = "Destroyable";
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
		Transform lower = house.transform.GetChild(0), upper = lower.GetChild(16);
		Assert.Equal(17, lower.childCount);
		Assert.Equal(7f, upper.localPosition.y);
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(0, money.Amount);
			Object.Destroy(lower.GetComponentsInChildren<wall>()[0].gameObject);
			Host.Frame();
		}
		Host.Frame();
		Assert.Equal(11 * 30, money.Amount);
		Assert.Equal(1, lower.childCount);
		Host.Frames(60);
		Assert.Equal(0f, upper.localPosition.y);
		Assert.Equal(16, upper.childCount);
	}
}
