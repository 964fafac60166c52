/*
 * Builds a multiplayer tricks round, with one trick tracker per player and a countdown clock, then
 * drives player buses through turns and landings and checks the trick names, cash, fares and
 * timeout result. Tricks builds a level and stores its round and clock in the fields, and the
 * tests read both. Trick clears the host and calls Tricks again for every named trick, so each
 * trick is scored on a fresh level.
 */
using UnityEngine;
using Xunit;

public class TricksLevelTests : MultiplayerLevel
{
	trickRound round;
	missionclock clock;

	/// <summary>
	/// Builds a tracker with a TextMesh for its trick text (read by Text), a child fare object with
	/// its own TextMesh, and the combo and cash texts that the round writes to.
	/// </summary>
	multitrix Tracker(string name, GameObject level)
	{
		GameObject go = Make(name, level, false);
		go.AddComponent<TextMesh>();
		multitrix m = go.AddComponent<multitrix>();
		m.f = Make("fare", go, false).AddComponent<fare>();
		m.f.gameObject.AddComponent<TextMesh>();
		m.combotime = Program.Text("combo", go);
		m.monie = Program.Text("cash", go);
		return m;
	}

	/// <summary>
	/// seconds becomes the clock length, and busTypes gives one bus type per player. Four main
	/// trackers plus two alternates are built, then two frames run. After that, trackers beyond the
	/// player count are inactive (two players leave mtricks[2] off, and three leave mtricks[3]
	/// off).
	/// </summary>
	void Tricks(int seconds, params int[] busTypes)
	{
		Expect("winui.Start");
		Players(busTypes);
		GameObject level = Level(2);
		round = level.AddComponent<trickRound>();
		for (int i = 0; i < 4; i++) round.mtricks[i] = Tracker("tricks" + i, level);
		round.alttrick1 = Tracker("alt1", level);
		round.alttrick2 = Tracker("alt2", level);
		clock = round.clock = Make("clock", level).AddComponent<missionclock>();
		clock.gameObject.AddComponent<TextMesh>();
		clock.seconds = seconds;
		round.win = win;
		Activate(common, level);
		Host.Frames(2);
	}

	/// <summary>
	/// Player numbers are 1-based while tracker indices are 0-based, so player 1 reads mtricks[0].
	/// </summary>
	string Text(int player) { return round.mtricks[player - 1].GetComponent<TextMesh>().text; }
	fare Fare(int player) { return round.mtricks[player - 1].f; }

	[Fact]
	public void ATrickPaysItsPlayerAndTheRichestWinsAtTimeout()
	{
		Tricks(3, 0, 1);
		Assert.Same(Bus(1).GetComponent<mdrive1>(), round.mtricks[0].bus);
		Assert.False(round.mtricks[2].gameObject.activeSelf);
		Turn(Bus(1), new Vector3(0, 20, 0), 10);
		Ground(Bus(1), true);
		Host.Frame();
		Assert.Equal("TURN AROUND\n", Text(1));
		// Landing pushed the bus down to 48, so the speed bonus is 4: 15 * 4.
		Assert.Equal("$60", round.mtricks[0].monie.text);
		// After 80 frames, the $60 has moved into player 1's fare and the trick text is cleared.
		// Another 80 frames expires the three-second clock with player 1 richest.
		Host.Frames(80);
		Assert.Equal(60, Fare(1).Amount);
		Assert.Equal("", Text(1));
		Host.Frames(80);
		Assert.True(clock.timeout);
		Assert.Equal(1, results.winner);
		Assert.Equal(0, results.wintype);
		Assert.Equal("PLAYER 1 WON!", win.GetComponentsInChildren<TextMesh>()[0].text);
	}

	[Fact]
	public void TieFallSmashBoostAndAlternateTrackers()
	{
		Tricks(1, 0, 0, 2);
		Assert.Same(round.alttrick1, round.mtricks[0]);
		Assert.Same(Bus(2).GetComponent<mdrive1>(), round.alttrick2.bus);
		Assert.True(round.mtricks[2].gameObject.activeSelf && !round.mtricks[3].gameObject.activeSelf);

		// Bus 3 starts with a fare of 7. Dropping it to y -60 costs 3 of it (7 becomes 4) and puts
		// the bus back at (60, 0, 0).
		BoxCollider body = Bus(3).gameObject.AddComponent<BoxCollider>();
		fare.AddFairMultiTest(7, body);
		Assert.Equal(7, Fare(3).Amount);
		Bus(3).position = Vector3.down * 60;
		Host.Frame();
		Assert.Equal(4, Fare(3).Amount);
		Assert.Equal(new Vector3(60, 0, 0), Bus(3).position);

		mpspeedup zone = Make("zone").AddComponent<mpspeedup>();
		Activate(zone.gameObject);
		// Staying in a speed-up zone sets the bus's boostMotor to 0.15.
		zone.gameObject.SendMessage("OnTriggerStay", body);
		Assert.Equal(0.15f, Bus(3).GetComponent<mdrive1>().boostMotor, 4);

		// With player 1 forced to 4 as well, both players hold 4. Sixty frames later the clock
		// shows 15 seconds without a timeout, and the win display is still disabled.
		Fare(1).ForceAddFare(4);
		Host.Frames(60);
		Assert.False(clock.timeout);
		Assert.Equal(15, clock.seconds);
		Assert.False(win.enabled);
	}

	/// <summary>A fresh level; player 1 turns by each step in ten frames, then lands unless it turned back.</summary>
	string Trick(bool land, params Vector3[] turns)
	{
		Host.Clear();
		Tricks(60, 0, 0);
		// Each turn is split into ten equal frame steps, so (0, 200, 0) becomes ten turns of 20
		// degrees.
		foreach (Vector3 t in turns) Turn(Bus(1), t / 10, 10);
		if (!land) Turn(Bus(1), new Vector3(0, -46, 0), 1);
		Ground(Bus(1), land);
		Host.Frame();
		return Text(1);
	}

	[Fact]
	public void TrickNames()
	{
		// A 205-degree unlanded turn names nothing, while 206 degrees gives two lines.
		Assert.Equal("", Trick(false, new Vector3(0, 205, 0)));
		Assert.Equal("TURN AROUND\n + REVERSAL\n", Trick(false, new Vector3(0, 206, 0)));
		// Continues the same unlanded run with back-and-forth turns of 206 degrees (ten steps of
		// 20.6) and 46 degrees. The text then holds five newline-ended lines.
		for (int i = 0; i < 2; i++)
		{
			Turn(Bus(1), new Vector3(0, i == 0 ? -20.6f : 20.6f, 0), 10);
			Turn(Bus(1), new Vector3(0, i == 0 ? 46 : -46, 0), 1);
		}
		Assert.Equal(5, Text(1).Split('\n').Length - 1);
		Assert.Equal("FRONT FLIP\n", Trick(true, new Vector3(200, 0, 0)));
		Assert.Equal("BACK FLIP\n", Trick(true, new Vector3(-200, 0, 0)));
		// A yaw followed by a roll names a sham; adding a pitch turns it into zonkers.
		Assert.Equal("S-HALF SHAM\n", Trick(true, new Vector3(0, 200, 0), new Vector3(0, 0, 200)));
		Assert.Equal("S-ZONKERS\n", Trick(true, new Vector3(0, 200, 0), new Vector3(0, 0, 200), new Vector3(200, 0, 0)));
	}
}
