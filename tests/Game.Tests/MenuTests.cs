/*
 * Drives the title menu through the Scene helpers, checking which entry is shown and which level
 * loads. Each test starts from Title(), which has already pressed Jump past the intro.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void TitleMenuPicksFreePlayAndStoryMode()
	{
		menu m = Title();
		Assert.Equal("FREE PLAY", Program.Shown(m));
		Press("Fire2");
		Assert.Equal("FREE PLAY", Program.Shown(m));
		Press(KeyCode.UpArrow);
		Assert.Equal("STORY MODE", Program.Shown(m));
		Press(KeyCode.DownArrow);
		Assert.Equal("FREE PLAY", Program.Shown(m));
		Press("Jump");
		Assert.Equal("BusSelect", loaded);
	}

	[Fact]
	public void StoryModeLoadsTheWorldAndEscapeLoadsTheEndScreen()
	{
		Title();
		Press(KeyCode.UpArrow);
		Press("Jump");
		Assert.Equal("world_demo", loaded);
		Host.Clear();
		Title();
		Press(KeyCode.Escape);
		Assert.False(Host.QuitRequested);
		Assert.Equal("endscreen", loaded);
	}
}
