using UnityEngine;
using Xunit;

/// <summary>Sound and music, pause, traffic, scenery and the scene-flow helpers.</summary>
public class WorldTests : Scene
{
	GameObject[] common;
	cam follow;
	GameObject bus;
	string loaded;

	/// <summary>The main camera with its (disabled) follow cam on a bus, and bussounds.</summary>
	void Level()
	{
		common = Program.Common();
		bus = Make("bus");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<BoxCollider>();
		bus.AddComponent<AudioSource>();
		bus.AddComponent<drive>().AheadCollider = Make("ahead", bus);
		follow = common[0].AddComponent<cam>();
		follow.target = bus.transform;
		follow.enabled = false;
		Activate(common[0], common[1], bus);
		Host.LevelLoaded = level => loaded = level;
		Host.Frame();
	}

	[Fact]
	public void SoundAndMusic()
	{
		Level();
		bussounds sounds = bussounds.main;
		follow.enabled = true;
		bus.transform.position = new Vector3(5, 6, 7);
		Host.Frame();
		Assert.Equal(bus.transform.position, sounds.transform.position);
		sounds.PlaySound("move");
		sounds.PlaySound("no such sound");
		sounds.PlaySound("closing", Vector3.zero, 0.5f);
		Assert.Equal(new[] { "move", "closing" }, Host.Played.ToArray());
		sounds.PlayMusic("some jive shit");
		Assert.True(sounds.isSongPlaying("some jive shit") && sounds.audio.loop);
		Assert.False(sounds.isSongPlaying("menumaybe"));
		Script<playsong>(p => { p.songname = "some jive shit"; p.volume = 0.3f; });
		Host.Frame();
		Assert.Equal(1f, sounds.audio.volume);
		playsong song = Script<playsong>(p => { p.songname = "menumaybe"; p.volume = 0.3f; });
		Host.Frame();
		Assert.True(sounds.isSongPlaying("menumaybe") && song == null);
		Assert.Equal(0.3f, sounds.audio.volume);
		sounds.StopSong();
		Assert.False(sounds.isSongPlaying("menumaybe"));

		Application.LoadLevel("next");
		Host.Frame();
		Level();
		Assert.True(common[1] == null && bussounds.main == sounds);
	}

	[Fact]
	public void PauseStopsTimeAndSound()
	{
		Level();
		pause p = Script<pause>(s => s.pausetext = Make("paused", null));
		Press("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause && p.pausetext.activeSelf);
		Vector3 at = bus.transform.position;
		Host.Frame();
		Assert.Equal(at, bus.transform.position);
		Press("Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause || p.pausetext.activeSelf);
	}
}
