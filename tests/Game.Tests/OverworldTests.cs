/*
 * Tests the overworld map that Overworld lays out: four linked selector nodes, a buspicker cursor,
 * WorldProgress markers, a WorldLock and the fade-out. Tests move the cursor with keys and stick
 * axes and enter levels. They also write omni.save directly with Save to check how
 * ProgressController reads, rewrites and replaces the 84-byte file in the temporary folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OverworldTests : Scene
{
	buspicker picker;
	selector a, b, locked, closed;
	WorldLock worldLock;

	/// <summary>
	/// buspicker.savedCurrent is static, so each test starts it empty.
	/// </summary>
	public OverworldTests() { buspicker.savedCurrent = ""; }

	/// <summary>
	/// Each node's scene name is "scene " plus its name, which is what loads on entry.
	/// </summary>
	selector Node(GameObject level, string name, int number, int bus)
	{
		selector s = Make(name, level).AddComponent<selector>();
		s.LevelName = name;
		s.Description = "about " + name;
		s.scenename = "scene " + name;
		s.LevelNumber = number;
		s.bustype = bus;
		return s;
	}

	/// <summary>world_demo: nodes a (level 0), b right of it (level 1), a locked node above and a closed one to the left.</summary>
	void Overworld(int worldNumber = 1)
	{
		GameObject[] common = Program.Common();
		GameObject level = Make("world_demo");
		level.AddComponent<ProgressController>();
		WorldProgress world = level.AddComponent<WorldProgress>();
		world.WorldNumber = worldNumber;
		world.flag = Make("flag", level, false);
		world.starobj = Make("star", level, false);
		world.goldflag = Make("gold flag", level, false);
		world.flag.tag = "flag";
		world.starobj.tag = "star";
		world.goldflag.tag = "gold flag";
		a = Node(level, "a", 0, 1);
		b = Node(level, "b", 1, 2);
		b.transform.position = Vector3.right;
		locked = Node(level, "c", -1, 0);
		locked.preventEnter = true;
		locked.gameObject.AddComponent<SpriteRenderer>();
		worldLock = locked.gameObject.AddComponent<WorldLock>();
		// The lock needs two finished levels before it opens.
		worldLock.LevelsToUnlock = 2;
		worldLock.unlockedSprite = new Sprite();
		closed = Node(level, "d", -1, 0);
		closed.enabled = false;
		a.rightselect = b;
		// Links: b's left, d's right and c's down all lead back to a.
		b.leftselect = closed.rightselect = locked.downselect = a;
		a.upselect = locked;
		a.leftselect = closed;
		picker = Make("picker", level).AddComponent<buspicker>();
		picker.current = a;
		picker.levelname = Program.Text("name", level);
		picker.leveldescript = Program.Text("description", level);
		GameObject bus = Make("bus", level);
		bus.AddComponent<SpriteRenderer>();
		picker.busa = bus.AddComponent<busanim>();
		for (int i = 0; i < 4; i++) picker.arrows[i] = Make("arrow", level);
		owFadeout fade = Make("fade", level).AddComponent<owFadeout>();
		fade.fBlock = Make("block", level, false);
		Activate(common[0], common[1], level);
		RecordLoads();
		Host.Frame();
	}

	string Sprite() { return picker.busa.GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void TheCursorMovesAlongTheLinksAndEntersALevel()
	{
		Overworld();
		Assert.Equal("a", picker.levelname.text);
		Assert.Equal("about a", picker.leveldescript.text);
		Assert.Equal("minibus3", Sprite());
		Host.Frames(20);
		// The cursor bus animates, showing minibus3 at first and minibus2 twenty frames on.
		Assert.Equal("minibus2", Sprite());
		// Three of the four arrows show, matching a's three links.
		Assert.Equal(new[] { true, true, false, true }, System.Array.ConvertAll(picker.arrows, x => x.activeSelf));
		Press(KeyCode.RightArrow);
		Assert.Equal("b", picker.levelname.text);
		Assert.Equal("move", Host.Played[Host.Played.Count - 1]);
		// b has no right link, so the cursor stays on b.
		Press(KeyCode.RightArrow);
		Assert.Equal("b", picker.levelname.text);
		Host.SetAxis("JHorizontal", -1);
		Host.Frames(3);
		Host.SetAxis("JHorizontal", 0);
		// A JVertical of -1 follows a's up link to the locked node c.
		Host.SetAxis("JVertical", -1);
		Host.Frames(3);
		Assert.Equal("c", picker.levelname.text);
		Host.SetAxis("JVertical", 0);
		Host.Frame();
		Press("Jump");
		// Jump on a node with preventEnter refuses and plays cantmove.
		Assert.Equal("cantmove", Host.Played[Host.Played.Count - 1]);
		Press(KeyCode.DownArrow);
		Press(KeyCode.RightArrow);
		Press("Jump");
		// Entering b sets CurrentLevel to its number, 1, and the load only follows once the
		// fade-out has run.
		Assert.Equal(1, ProgressController.CurrentLevel);
		Assert.Contains("closing", Host.Played);
		for (int i = 0; i < 100 && loaded == null; i++) Host.Frame();
		Assert.Equal("scene b", loaded);
		Assert.True(owFadeout.main.transform.childCount > 100);

		// Laying out the map again puts the cursor back on b; Fire2 leaves for intro3.
		Overworld();
		Assert.Equal("b", picker.levelname.text);
		Press("Fire2");
		Assert.Equal("intro3", loaded);
	}

	[Fact]
	public void TheSaveFileRoundTrips()
	{
		Overworld();
		byte[] saved = File.ReadAllBytes("omni.save");
		// A new file is 84 bytes, the 21 four-byte ints that Save also writes.
		Assert.Equal(84, saved.Length);
		Assert.Equal(new byte[] { 1, 0, 0, 0 }, saved[20..24]);
		Assert.Equal(new byte[] { 0, 0, 0, 0 }, saved[24..28]);
		Assert.Equal(new byte[] { 1, 0, 0, 0 }, saved[68..72]);
		Assert.Equal(new byte[] { 0, 0, 0, 0 }, saved[72..76]);
		ProgressController.CurrentLevel = 1;
		ProgressController.GetSecret();
		ProgressController.WinLevel();
		ProgressController.CurrentLevel = 0;
		ProgressController.WinLevel();
		// Two wins in world 1 give counts of 2 and 0.
		Assert.Equal(new[] { 2, 0 }, ProgressController.LevelsComplete);
		Assert.Equal(4, File.ReadAllBytes("omni.save")[4]);

		Host.Clear();
		ProgressController.World1Levels = new ProgressController.LevelState[10];
		Overworld();
		Assert.Equal(ProgressController.LevelState.completesecret, ProgressController.GetLevelState(1, 1));
		Assert.Equal(ProgressController.LevelState.complete, ProgressController.GetLevelState(1, 0));
		Assert.Equal(2, ProgressController.LevelsComplete[0]);
		GameObject loader = Make("loader");
		loader.AddComponent<worldLoader>();
		Activate(loader);
		Host.Frame();
		Assert.Equal("world_demo", loaded);
	}

	/// <summary>
	/// BinaryWriter writes each int as four little-endian bytes, so 21 values make an 84-byte file.
	/// </summary>
	static void Save(params int[] states)
	{
		using (BinaryWriter w = new BinaryWriter(File.Create("omni.save")))
			foreach (int state in states) w.Write(state);
	}

	int Count(string sound) { return Host.Played.FindAll(p => p == sound).Count; }

	[Fact]
	public void RefusalsMarkersAndTheLock()
	{
		Overworld();
		Host.SetAxis("JHorizontal", -1);
		Host.Frames(5);
		Host.SetAxis("JHorizontal", 0);
		Host.Frame();
		Host.SetAxis("JHorizontal", -1);
		Host.Frame();
		// Holding left toward the disabled node d refuses once per push, not once per held frame:
		// two pushes, two cantmove sounds.
		Assert.Equal(2, Count("cantmove"));
		Assert.Equal("a", picker.levelname.text);
		Assert.Null(GameObject.FindGameObjectWithTag("flag"));
		Assert.Equal("0/2 levels needed!", locked.Description);
		Assert.True(locked.preventEnter);
		// U opens the lock at once and swaps in its unlocked sprite.
		Press(KeyCode.U);
		Assert.False(locked.preventEnter);
		Assert.Same(worldLock.unlockedSprite, locked.GetComponent<SpriteRenderer>().sprite);

		Host.Clear();
		Save(2, 3, 1, 1, 1, 1, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 2);
		Overworld();
		// With this file, the flag and star sit 0.666 to the right of nodes a and b.
		Assert.Equal(new Vector3(0.666f, 0, 0), GameObject.FindGameObjectWithTag("flag").transform.position);
		Assert.Equal(new Vector3(1.666f, 0, 0), GameObject.FindGameObjectWithTag("star").transform.position);
		Assert.Equal("1/2 levels needed!", locked.Description);

		Host.Clear();
		Save(4, 2, 1, 1, 1, 1, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0);
		Overworld();
		Assert.NotNull(GameObject.FindGameObjectWithTag("gold flag"));
		// With this file the gold flag shows and the lock is already open.
		Assert.False(locked.preventEnter);

		// A special level's map (world -1) keeps the last world, so its lock counts that world.
		Host.Clear();
		Overworld(-1);
		// The world -1 map leaves LastWorld at 1.
		Assert.Equal(1, ProgressController.LastWorld);
		Assert.False(locked.preventEnter);
	}

	[Fact]
	public void ABadOrShortFileIsReplaced()
	{
		Save(2, 5, 2);
		Overworld();
		// A three-int file is replaced by a full 84-byte one, keeping level 0 complete but level 1
		// only unlocked.
		Assert.Equal(84, File.ReadAllBytes("omni.save").Length);
		Assert.Equal(ProgressController.LevelState.complete, ProgressController.GetLevelState(1, 0));
		Assert.Equal(ProgressController.LevelState.unlocked, ProgressController.GetLevelState(1, 1));

		Host.Clear();
		Save(2, 2, 2);
		// Cutting the file to 10 bytes leaves a short file, which is also rebuilt to 84 bytes.
		File.WriteAllBytes("omni.save", File.ReadAllBytes("omni.save")[..10]);
		Overworld();
		Assert.Equal(84, File.ReadAllBytes("omni.save").Length);
		Assert.Equal(2, File.ReadAllBytes("omni.save")[4]);
		Assert.Equal(1, File.ReadAllBytes("omni.save")[8]);
	}
}
