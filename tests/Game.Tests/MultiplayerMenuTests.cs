/*
 * Tests the multiplayer menus: the title's mode list, then the join menu that JoinMenu lays out
 * with four slots, each with a label and a picker. Players join and pick with keys or pads through
 * Press and GamePad.Set, and the tests read the slot texts, the controllerSystem and busSpawnPoint
 * statics, and the level that loads.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class MultiplayerMenuTests : Scene
{

	[Fact]
	public void TitleMultiplayerListPicksTheMode()
	{
		menu m = Title();
		Press(KeyCode.DownArrow);
		Assert.Equal("MULTIPLAYER", Program.Shown(m));
		Press("Jump");
		Assert.Equal("Deathmatch / All the same bus", Program.Shown(m));
		Press(KeyCode.DownArrow);
		Assert.Equal("Tricks / Different buses", Program.Shown(m));
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Assert.Equal("Deathmatch / Different buses", Program.Shown(m));
		Press("Fire1");
		Assert.Equal("MULTIPLAYER", Program.Shown(m));
		Press("Jump");
		Press(KeyCode.DownArrow);
		Press("Jump");
		Assert.Equal("multiplayermenu", loaded);
		// The second entry, Tricks with different buses, sets SingleBus false and GameType 1.
		Assert.False(multimenu.SingleBus);
		Assert.Equal(1, multimenu.GameType);
	}

	multisubmenu[] slots = new multisubmenu[4];
	multiselector[] pickers = new multiselector[4];

	/// <summary>The join menu: multimenu with four disabled slots, each with its label and an inactive picker.</summary>
	void JoinMenu(bool singleBus, int gameType)
	{
		multimenu.SingleBus = singleBus;
		multimenu.GameType = gameType;
		// globalChange is static, so it is reset here rather than carried over from an earlier
		// test.
		multiselector.globalChange = 0;
		GameObject[] common = Program.Common();
		GameObject root = Make("multimenu");
		multimenu mm = root.AddComponent<multimenu>();
		for (int i = 0; i < 4; i++)
		{
			GameObject slot = Make("slot" + i, root);
			slots[i] = mm.submenus[i] = slot.AddComponent<multisubmenu>();
			slots[i].enabled = false;
			slots[i].tm = Program.Text("label", slot, "Press");
			Make("hint", slots[i].tm.gameObject);
			GameObject pick = Make("picker", slot, false);
			pickers[i] = slots[i].selector = pick.AddComponent<multiselector>();
			// Each picker has three buses, of which only bus 0 starts shown.
			for (int b = 0; b < 3; b++) pickers[i].buses[b] = Make("bus" + b, pick, b == 0);
			pickers[i].busname = Program.Text("busname", pick, "Mr. Bus");
			pickers[i].tm = Program.Text("tm", pick);
		}
		Activate(common[0], common[1], root);
		RecordLoads();
		Host.Frame();
	}

	[Fact]
	public void PlayersJoinPickTheirBusesAndStartTheDeathmatch()
	{
		JoinMenu(false, 0);
		// The up arrow joins slot 0 as Arrow Keys; pad two's A, held one frame, joins slot 1 as
		// Controller 2 with config 3.
		Press(KeyCode.UpArrow);
		GamePad.Set(PlayerIndex.Two, a: true);
		Host.Frame();
		GamePad.Set(PlayerIndex.Two);
		Host.Frame();
		Assert.Equal(2, controllerSystem.NumPlayers);
		Assert.Equal("Arrow Keys", slots[0].tm.text);
		Assert.Equal("Controller 2", slots[1].tm.text);
		Assert.Equal(3, controllerSystem.Player2Config);
		Assert.Equal("HorizontalK1", pickers[0].horizInput);
		Assert.Equal(PlayerIndex.Two, pickers[1].pIn);
		// Joining hides the label's hint child.
		Assert.False(slots[0].tm.transform.GetChild(0).gameObject.activeSelf);

		// Left from bus 0 wraps around to bus 2, Ultra Bus.
		Press(KeyCode.LeftArrow);
		Assert.Equal("Ultra Bus", pickers[0].busname.text);
		Assert.True(pickers[0].buses[2].activeSelf && !pickers[0].buses[0].activeSelf);
		// Pad two's stick pushed right moves it from bus 0 to bus 1, Sir Bus.
		GamePad.Set(PlayerIndex.Two, x: 1);
		Host.Frame();
		GamePad.Set(PlayerIndex.Two);
		Host.Frame();
		Assert.Equal("Sir Bus", pickers[1].busname.text);

		Press(KeyCode.UpArrow);
		Assert.True(slots[0].confirmed);
		// One confirm is not enough; the level loads only once both joined players have confirmed.
		Assert.Null(loaded);
		GamePad.Set(PlayerIndex.Two, a: true);
		Host.Frames(2);
		Assert.Equal("DemoDurbyLvl", loaded);
		Assert.Equal(2, busSpawnPoint.Player1BusSelection);
		Assert.Equal(1, busSpawnPoint.Player2BusSelection);
	}

	[Fact]
	public void JoinRules()
	{
		// A claimed key claims nothing more, and the join press does not also confirm.
		JoinMenu(false, 1);
		Host.Hold(KeyCode.UpArrow);
		Host.Frames(3);
		Host.Release(KeyCode.UpArrow);
		Host.Frame();
		// Holding the join key over several frames does not also confirm.
		Assert.False(slots[0].confirmed);
		Press(KeyCode.UpArrow);
		// A second press of the same key confirms slot 0 and adds no player.
		Assert.Equal(1, controllerSystem.NumPlayers);
		Assert.False(slots[1].enabled);
		Assert.True(slots[0].confirmed);
		Assert.Null(loaded);
		Host.Hold(KeyCode.W);
		Host.Frames(3);
		Host.Release(KeyCode.W);
		Host.Frame();
		Assert.False(slots[1].confirmed);
		Press(KeyCode.W);
		// W joined a second player, whose confirm starts game type 1 in MultiTrixLvl.
		Assert.Equal("MultiTrixLvl", loaded);

		// Five inputs in one frame fill the four slots and no more.
		Host.Clear();
		JoinMenu(false, 1);
		Host.Hold(KeyCode.UpArrow);
		Host.Hold(KeyCode.W);
		// Pads 0 to 2 and the two keys make five inputs in one frame, one more than the slots.
		for (int p = 0; p < 3; p++) GamePad.Set((PlayerIndex)p, a: true);
		Host.Frame();
		Assert.Equal(4, controllerSystem.NumPlayers);
		Assert.True(slots[3].enabled);
	}

	[Fact]
	public void SameBusModeFollowsOneChoiceAndTheFirstConfirmStarts()
	{
		JoinMenu(true, 0);
		Press(KeyCode.UpArrow);
		Press(KeyCode.W);
		// In single-bus mode D moves the one shared choice, so both pickers show Sir Bus.
		Press(KeyCode.D);
		Assert.Equal("Sir Bus", pickers[0].busname.text);
		Assert.Equal("Sir Bus", pickers[1].busname.text);
		// The first confirm starts the match, and even player 4's selection follows the shared
		// choice.
		Press(KeyCode.W);
		Assert.Equal("DemoDurbyLvl", loaded);
		Assert.Equal(1, busSpawnPoint.Player1BusSelection);
		Assert.Equal(1, busSpawnPoint.Player4BusSelection);
	}
}
