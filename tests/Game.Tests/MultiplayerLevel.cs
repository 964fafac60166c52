/*
 * Base for the multiplayer level tests. Players sets the controller configs and adds a bus prefab
 * asset for each player; Level lays out four cameras, spawn points and tags, busAggregate with the
 * game mode, the minimap and the linked win and lose banners. Bus reads which transform a player's
 * camera ended up following.
 */
using UnityEngine;

/// <summary>What the deathmatch and the tricks level hold: a camera, spawn point and tag per player,
/// busAggregate, the minimap, the win and lose banners, and the bus prefabs as assets.</summary>
public abstract class MultiplayerLevel : Scene
{
	protected Camera[] cams = new Camera[4];
	protected PlayerTag[] tags = new PlayerTag[4];
	protected winui win;
	protected minimap map;
	protected GameObject common, nextRound;

	protected void Players(params int[] busTypes)
	{
		controllerSystem.NumPlayers = busTypes.Length;
		// All four configs are set whatever the player count; player p gets config p − 1.
		for (int p = 1; p <= 4; p++) controllerSystem.SetPlayerConfig(p, p - 1);
		for (int p = 1; p <= busTypes.Length; p++)
		{
			busSpawnPoint.SetPlayerConfig(p, busTypes[p - 1]);
			// The asset path is Multiplayer/<bus type>/<player>; player 2 on bus type 1 gives
			// Multiplayer/1/2.
			GameObject bus = Host.AddAsset("Multiplayer/" + busTypes[p - 1] + "/" + p, new GameObject("bus"));
			bus.AddComponent<Rigidbody>();
			bus.AddComponent<AudioSource>();
			mdrive1 drive = bus.AddComponent<mdrive1>();
			drive.AheadCollider = Make("AheadCollider", bus);
			drive.speed = 1;
			// Four wheels each: the first two are tagged turnWheel, the last two Untagged.
			for (int w = 0; w < 4; w++) Make("wheel", bus).AddComponent<WheelCollider>().tag = w < 2 ? "turnWheel" : "Untagged";
		}
		common = Program.Common()[1];
	}

	/// <summary>Lays out the level's shared part; the caller adds its own and activates the roots returned.</summary>
	protected GameObject Level(int gameMode)
	{
		GameObject level = Make("level");
		for (int p = 1; p <= 4; p++)
		{
			GameObject c = Make("camera" + p, level);
			if (p == 1) c.tag = "MainCamera";
			cams[p - 1] = c.AddComponent<Camera>();
			// The cam starts disabled; Bus reads its target once the level has run.
			c.AddComponent<cam>().enabled = false;
			c.AddComponent<controllerSystem>().PNumber = p;
			busSpawnPoint point = Make("spawn" + p, level).AddComponent<busSpawnPoint>();
			// Spawn p sits at x = 20p, so players stand at 20, 40, 60 and 80.
			point.transform.position = new Vector3(p * 20, 0, 0);
			point.pCam = cams[p - 1];
			point.playertag = tags[p - 1] = Make("tag" + p, level).AddComponent<PlayerTag>();
		}
		level.AddComponent<busAggregate>().GameMode = gameMode;
		map = Make("minimap", level).AddComponent<minimap>();
		mapedges edges = Make("edges", map.gameObject).AddComponent<mapedges>();
		edges.xMin = edges.yMin = -100;
		// The map edges form a square from -100 to 100 on both axes.
		edges.xMax = edges.yMax = 100;
		for (int i = 0; i < 4; i++) map.arrows[i] = Make("arrow", edges.gameObject, false).AddComponent<minimaparrow>().gameObject;
		win = Make("win", level).AddComponent<winui>();
		win.enabled = false;
		win.multiplayerver = true;
		Program.Text("text", win.gameObject);
		loseui lose = Make("lose", level).AddComponent<loseui>();
		lose.enabled = false;
		lose.tm = Program.Text("text", lose.gameObject);
		lose.wui = win;
		win.lui = lose;
		nextRound = Make("next round", level, false);
		nextRound.AddComponent<reloader>();
		// After a win, the hidden next-round object with reloader is shown.
		win.activateAfterWin = nextRound;
		return level;
	}

	protected Transform Bus(int player) { return cams[player - 1].GetComponent<cam>().target; }
}
