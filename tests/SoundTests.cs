using UnityEngine;
using UnityStandIn;
using Xunit;

public class SoundTests : Scene
{
	static Sound SoundObject(out AudioSource bg)
	{
		GameObject go = Make("Sound");
		Sound sound = go.AddComponent<Sound>();
		sound.audioBG = bg = Make("Music", 0, 0, go).AddComponent<AudioSource>();
		bg.clip = Clip("music");
		(sound.audioClick = Make("Click", 0, 0, go).AddComponent<AudioSource>()).clip = Clip("click");
		(sound.audio_NPT = Make("Voice", 0, 0, go).AddComponent<AudioSource>()).clip = Clip("voice");
		sound.particlesTouch = Make("Touch", 0, 0, go);
		return sound;
	}

	[Fact]
	public void StartUpPlaysTheVoiceThenTheMusicAndLoadsHomeKeepingItself()
	{
		AudioSource bg = null;
		// Start-up plays the voice at once and spawns a Touch clone at the press point; world (1,
		// 2) is screen (740, 560). At 5 s, but not at 4.8 s, it plays the music, loads Home and
		// destroys Logo, while the Sound object remains.
		Host.LoadScene(() => { new GameObject("Main Camera").AddComponent<Camera>(); Make("Logo"); SoundObject(out bg); });
		Host.Frame();
		Assert.Contains("sound: voice", Output);
		Press(new Vector3(1, 2, 0));
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("Touch(Clone)").transform.position);
		Host.Run(4.8f);
		Assert.DoesNotContain("LoadLevel", Output);
		Host.Run(0.2f);
		// Removing carriage returns lets the two-line order check pass with either line ending.
		Assert.Contains("sound: music\nLoadLevel: Home", Output.Replace("\r", ""));
		Assert.True(bg.isPlaying);
		Assert.Null(GameObject.Find("Logo"));
		Assert.NotNull(GameObject.Find("Sound"));
	}

	[Fact]
	public void WithSoundOffStartUpStaysSilentButStillLoadsHome()
	{
		PlayerPrefs.SetInt("IsSound", 1);
		// With IsSound at 1 nothing plays, yet Home still loads after 5 s, so the only output is
		// the load line.
		Host.LoadScene(() => SoundObject(out _));
		Host.Run(5.1f);
		Assert.Equal("LoadLevel: Home", Output.Trim());
	}

	[Fact]
	public void IntroPlaysItsSourceAfterOneAndAHalfSeconds()
	{
		AudioSource source = null;
		Host.LoadScene(() => { source = Make("Intro").AddComponent<AudioSource>(); source.clip = Clip("hello"); source.gameObject.AddComponent<intro>(); });
		// The intro source is still silent at 1.45 s and playing by 1.55 s.
		Host.Run(1.45f);
		Assert.False(source.isPlaying);
		Host.Run(0.1f);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void SoundSwitchFlipsThePreferenceTheSpriteAndTheMusic()
	{
		PlayerPrefs.SetInt("IsSound", 1);
		AudioSource bg = null;
		SoundSetting setting = null;
		Host.LoadScene(() =>
		{
			SoundObject(out bg);
			setting = Make("Switch", 2, 2).AddComponent<SoundSetting>();
			setting.sprite_music = Blank();
			setting.sprite_nomusic = Blank();
			setting.gameObject.AddComponent<SpriteRenderer>();
			Box(setting.gameObject);
			new GameObject("Main Camera").AddComponent<Camera>();
		});
		SpriteRenderer render = setting.GetComponent<SpriteRenderer>();
		// With sound off the switch first shows sprite_nomusic. Each click flips the preference,
		// the sprite and the music, and plays the click sound.
		Host.Frame();
		Assert.Same(setting.sprite_nomusic, render.sprite);

		Click(setting.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(setting.sprite_music, render.sprite);
		Assert.True(bg.isPlaying);

		Click(setting.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(setting.sprite_nomusic, render.sprite);
		Assert.False(bg.isPlaying);
		Assert.Contains("sound: click", Output);
	}

	[Fact]
	public void EffectsFollowTheSoundPreferenceButTheStepSoundPlaysAlways()
	{
		SoundEffect effects = null;
		Host.LoadScene(() => effects = Stage());
		// The preference is set after Stage, and the four effect calls still check it, so none of
		// them print; PlayAudioStep plays regardless, without looping.
		PlayerPrefs.SetInt("IsSound", 1);
		effects.PlayAudioStart();
		effects.PlayAudioItemClean();
		effects.PlayAudioFinishScreen();
		effects.PlayAudioFinishAction();
		Assert.Equal("", Output);
		effects.PlayAudioStep(Clip("step"));
		Assert.Equal("sound: step", Output.Trim());
		Assert.False(effects.audio.loop);
		effects.StopAudioEffect();
		Assert.False(effects.audio.isPlaying);
	}
}
