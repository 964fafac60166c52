/*
 * Deathmatch rounds are played through the host. A test builds buses of the given types, lays out
 * level 1 with a dmRound, an inactive results object and a token holder, and then runs frames. The
 * checks cover scoring, steering by keys and pads, rumble, resets, split-screen cameras and how a
 * player loses. Host.LevelLoaded runs Layout again on every level load, so round and resultsObject
 * always refer to the level now loaded. The static score and lost arrays are replaced at the start
 * of each test, so nothing carries over from a test run before it.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class DeathmatchTests : MultiplayerLevel
{
	dmRound round;
	GameObject resultsObject;

	/// <summary>
	/// Each argument is one player's bus type, passed to Players in order, so the argument count
	/// sets how many players race.
	/// </summary>
	void Deathmatch(params int[] busTypes)
	{
		Expect("winui.Start");
		// These are static and outlive a round, so fresh arrays of four are needed or an earlier
		// test's points would count here.
		dmRound.scores = new int[4];
		dmRound.PlayerLost = new bool[4];
		Players(busTypes);
		// Every later load rebuilds the layout, and WinRound and the round-change loop below
		// depend on that.
		Host.LevelLoaded = level => Layout();
		Layout();
	}

	void Layout()
	{
		GameObject level = Level(1);
		round = level.AddComponent<dmRound>();
		round.loserz = win.lui;
		round.winnerz = win;
		// Made inactive, so WinRound can stop once the match ends and this object comes up.
		resultsObject = round.goToResults = Make("results", level, false);
		// The token is made inside a "tokens" holder, and Tokens() counts that holder's children.
		round.token = Make("token", Make("tokens", level), false);
		level.AddComponent<multicam>().cams = cams;
		Activate(common, level);
		Host.Frame();
	}

	/// <summary>
	/// The token itself is one of the children, so it is taken off: after the first win the holder
	/// has 2 children, giving 1.
	/// </summary>
	int Tokens() { return round.token.transform.parent.childCount - 1; }

	/// <summary>The loser falls; frames run until the next round loads or the results come up.</summary>
	void WinRound(int loser)
	{
		// A y of -60 counts as a fall.
		Bus(loser).position = new Vector3(0, -60, 0);
		string level = Application.loadedLevelName;
		Host.Frame();
		// With two players the other one wins, so 3 - loser: losing player 2 gives "PLAYER 1
		// WON!".
		Assert.Equal("PLAYER " + (3 - loser) + " WON!", win.GetComponentsInChildren<TextMesh>()[0].text);
		// The cap of 2000 frames ends the loop even if no level loads and the results never
		// appear.
		for (int i = 0; i < 2000 && Application.loadedLevelName == level && !resultsObject.activeSelf; i++) Host.Frame();
	}

	[Fact]
	public void RoundsScoreAndTheThirdPointWinsTheMatch()
	{
		// Two players, with bus types 2 and 0.
		Deathmatch(2, 0);
		Host.Frames(5);
		Transform bus = Bus(1);
		Assert.Equal(new Vector3(20, 0, 6), bus.position);
		Assert.NotNull(bus.GetComponent<dmLoser>());
		Assert.Equal(22f, cams[0].GetComponent<cam>().fback);
		Assert.Equal(bus.position + Vector3.up * 10, tags[0].transform.position);
		Assert.Equal(new Vector3(1, 0.3f, 0), map.arrows[0].transform.localPosition);
		Assert.True(map.arrows[1].activeSelf && !map.arrows[2].activeSelf);
		// The bus turns 90 degrees about y, and its map arrow should then read 270 about z, to one
		// decimal place.
		bus.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		Assert.Equal(270f, map.arrows[0].transform.localRotation.eulerAngles.z, 1);
		// Only two players, so there is no third bus and camera 2's controller stays off.
		Assert.Null(Bus(3));
		Assert.False(cams[2].GetComponent<controllerSystem>().enabled);
		// With two players, camera 0 takes the top half of the screen.
		Assert.Equal(new Rect(0, 0.5f, 1, 0.5f), cams[0].rect);

		WinRound(2);
		Assert.Equal(1, dmRound.scores[0]);
		Assert.Equal(1, Tokens());
		WinRound(2);
		Assert.Equal(2, Tokens());
		// The third point ends the match: the results name player 1 and wintype 2, the scores go
		// back to all zeros and the results object is shown.
		WinRound(2);
		Assert.Equal(1, results.winner);
		Assert.Equal(2, results.wintype);
		Assert.Equal(new int[4], dmRound.scores);
		Assert.True(resultsObject.activeSelf);
	}

	[Fact]
	public void KeysAndPadsSteerRumbleAndReset()
	{
		// Three players. The checks below show that pad One drives player three, since its rumble
		// lands in Vibration[0, ...].
		Deathmatch(0, 1, 0);
		Transform one = Bus(1), three = Bus(3);
		Ground(one, true);
		Host.SetAxis("HorizontalK1", 1);
		Host.SetAxis("VerticalK2", -1);
		GamePad.Set(PlayerIndex.One, x: -1, y: 0.5f);
		// Player one, grounded, steers its front wheels to 20. Player three is still in the air,
		// so the pad's stick turns it instead.
		Host.Frames(2);
		Assert.Equal(20f, one.GetComponentsInChildren<WheelCollider>()[0].steerAngle);
		Assert.Equal("busGROUND", one.name);
		Assert.Equal("busAIR", three.name);
		Assert.NotEqual(Vector3.zero, three.rigidbody.angularVelocity);
		Assert.Equal(-1f, cams[1].GetComponent<controllerSystem>().VertInput);
		Assert.Equal(0f, cams[1].GetComponent<controllerSystem>().HorizInput);

		three.GetComponent<mdrive1>().Rumble(0.5f);
		Host.Frame();
		// One frame after Rumble(0.5) the value is 0.5 less 0.02, and 30 more frames bring it down
		// to 0.
		Assert.Equal(0.48f, GamePad.Vibration[0, 0], 3);
		Host.Frames(30);
		Assert.Equal(0f, GamePad.Vibration[0, 0]);

		// Right shift puts player one back at (20, 0, 0) for that frame, and after that it moves
		// again. Left shift does the same for player two at (40, 0, 0).
		Host.Hold(KeyCode.RightShift);
		Host.Frame();
		Assert.Equal(new Vector3(20, 0, 0), one.position);
		Host.Frames(3);
		Assert.NotEqual(new Vector3(20, 0, 0), one.position);
		Host.Hold(KeyCode.LeftShift);
		Host.Frame();
		Assert.Equal(new Vector3(40, 0, 0), Bus(2).position);

		// With three players the fourth quarter, bottom right, still gets a rect, and its field of
		// view is 10.
		Assert.Equal(new Rect(0.5f, 0, 0.5f, 0.5f), cams[3].rect);
		Assert.Equal(10f, cams[3].fieldOfView);
		Assert.Equal(2f, map.transform.localScale.x);
	}

	[Fact]
	public void StuckFallingMovingAgainAndOnePointARound()
	{
		// Four players, each with bus type 0.
		Deathmatch(0, 0, 0, 0);
		Assert.Equal(new Rect(0.5f, 0.5f, 0.5f, 0.5f), cams[1].rect);
		Assert.Equal(60f, cams[3].fieldOfView);
		Bus(2).rigidbody.velocity = Vector3.zero;
		// A bus at rest is not out after 20 frames, but it is on the 21st, and moving again clears
		// that.
		Host.Frames(20);
		Assert.False(dmRound.PlayerLost[1]);
		Host.Frame();
		Assert.True(dmRound.PlayerLost[1]);
		Bus(2).rigidbody.velocity = Vector3.forward * 50;
		Host.Frame();
		Assert.False(dmRound.PlayerLost[1]);
		Bus(2).position = Vector3.down * 60;
		Bus(3).position = Vector3.down * 60;
		Host.Frame();
		// Two players are out but two remain, so the win display stays off.
		Assert.True(dmRound.PlayerLost[1] && dmRound.PlayerLost[2]);
		Assert.False(win.enabled);
		Bus(4).position = Vector3.down * 60;
		Host.Frames(3);
		// Player four has already fallen, so calling Lose for it again must not add a second
		// point.
		round.Lose(4);
		Assert.Equal(new[] { 1, 0, 0, 0 }, dmRound.scores);

		// The next round starts with nobody out, so one early fall does not end it, even while
		// buses that start at rest have not moved yet.
		for (int p = 3; p <= 4; p++) ((GameObject)Resources.Load("Multiplayer/0/" + p)).GetComponent<mdrive1>().InitForward = false;
		// This waits until the next level load puts a new dmRound in place through Layout.
		dmRound last = round;
		for (int i = 0; i < 2000 && round == last; i++) Host.Frame();
		Bus(2).position = Vector3.down * 60;
		Host.Frame();
		Assert.False(win.enabled);
	}
}
