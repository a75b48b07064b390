/*
 * Drives the intro menu through the test host and checks its reaction to saved settings and taps.
 * It reads PlayerPrefs, renderer and collider flags, the loaded level name and the lines gathered
 * in Engine.output. Open builds the menu and runs the engine for one second, so assertions see the
 * menu after its start-up work. Saved keys are written before Open because the menu reads them
 * while starting. The hidden-button test calls Host.Intro itself so it can move objects before
 * that start-up runs.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The one-second run lets start-up finish before any test inspects the menu or taps it.
	/// </summary>
	mainMenu Open()
	{
		mainMenu menu = Host.Intro();
		Engine.Run(1f);
		return menu;
	}

	[Fact]
	public void OpeningSavesTheFirstLevelStartsTheMusicOnceAndShowsTheSettings()
	{
		mainMenu menu = Open();

		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(1, Count("sound ThemeMusic(Clone) theme"));
		Assert.True(menu.lod_on.renderer.enabled && menu.lan_en.renderer.enabled);
		Assert.False(menu.lod_off.renderer.enabled || menu.lan_uz.renderer.enabled || menu.sound_disable.renderer.enabled);
		Assert.True(menu.secondvideolocker);
		Assert.False(menu.cloudFadeOut);

		// A second open must not start the theme again, so the count of that sound line stays at
		// one.
		Open();
		Assert.Equal(1, Count("sound ThemeMusic(Clone) theme"));
	}

	[Fact]
	public void OpeningShowsTheSavedSettings()
	{
		// With every key at 1, each toggle shows its other sprite and the theme music is not
		// started at all.
		foreach (string key in new[] { "lod", "language", "sound", "secondvideo", "cloudout" }) PlayerPrefs.SetInt(key, 1);
		mainMenu menu = Open();

		Assert.Equal(0, Count("sound ThemeMusic(Clone) theme"));
		Assert.True(menu.lod_off.renderer.enabled && menu.lod_off.collider.enabled && menu.lan_uz.renderer.enabled && menu.lan_uz.collider.enabled);
		Assert.False(menu.lod_on.renderer.enabled || menu.lod_on.collider.enabled || menu.lan_en.renderer.enabled || menu.lan_en.collider.enabled);
		Assert.True(menu.sound_disable.renderer.enabled);
		Assert.False(menu.secondvideolocker);
		Assert.True(menu.cloudFadeOut);
	}

	[Theory]
	[InlineData(1, "0", null, "planet1")]
	[InlineData(30, "1", "fallFinishParticle(Clone)", "planet2")]
	[InlineData(50, "123", null, "planet2")]
	[InlineData(80, "123", "menuFinishParticle(Clone)", "planet2")]
	public void ArrowsMarkersParticlesAndPlanetFollowTheSavedLevel(int level, string arrowsLeft, string particle, string planet)
	{
		PlayerPrefs.SetInt("level", level);
		mainMenu menu = Open();

		for (int i = 0; i < 4; i++)
		{
			// arrowsLeft lists the indexes whose arrow and marker should still exist; for example,
			// level 50 with "123" expects index 0 gone and indexes 1 to 3 present.
			Assert.Equal(arrowsLeft.Contains(i.ToString()), (bool)menu.arrows[i]);
			Assert.Equal(arrowsLeft.Contains(i.ToString()), (bool)menu.uchuchchu[i]);
		}
		// When no particle is expected, the lookup uses "none", so the assertion only checks that
		// nothing by that name exists.
		Assert.Equal(particle != null, (bool)GameObject.Find(particle ?? "none"));
		Assert.Equal(planet, menu.planetmain.renderer.sharedMaterial.name);
		// shown is the first remaining index, and its marker reads the level minus 20 per earlier
		// marker, out of 20; level 50 with shown 1 gives "30/20", and level 1 with shown 0 gives
		// "1/20".
		int shown = arrowsLeft[0] - '0';
		Assert.Equal((level - 20 * shown) + "/20", menu.uchuchchu[shown].GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheHiddenLodButtonTakesNoTapAndTheShownOneDoes()
	{
		PlayerPrefs.SetInt("lod", 1);
		mainMenu menu = Host.Intro();
		// Both buttons now share one spot and lod_off's collider is off, but start-up runs
		// afterwards and enables it again for a saved lod of 1; a lod of 0 after the tap shows
		// lod_off, not the collider-less lod_on, took it.
		menu.lod_off.transform.position = menu.lod_on.transform.position;
		menu.lod_off.collider.enabled = false;
		Engine.Run(1f);

		Tap("loon");

		Assert.Equal(0, PlayerPrefs.GetInt("lod"));
	}

	[Fact]
	public void SoundSwitchesOffAndOnAndRestartsTheThemeMusic()
	{
		PlayerPrefs.SetInt("sound", 1);
		mainMenu menu = Open();

		Tap("sound");
		// A saved sound of 1 means muted, so this tap turns sound on and starts the theme once.
		Engine.Run(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, Count("sound ThemeMusic(Clone) theme"));
		Assert.False(menu.sound_disable.renderer.enabled);

		Tap("sound");
		// Muting fades out: 0.4 seconds in, the volume is only partly lowered and the mute icon is
		// still hidden; a second later the volume is 0 and the icon shows.
		Engine.Run(0.4f);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(AudioListener.volume < 1f);
		Assert.False(menu.sound_disable.renderer.enabled);
		Engine.Run(1f);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(menu.sound_disable.renderer.enabled);

		Tap("sound");
		Engine.Run(1f);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(2, Count("sound ThemeMusic(Clone) theme"));
		Assert.Contains("animation buttons buttons_snd", Engine.output);
	}

	[Fact]
	public void QuitOpensThePopupWhichHoldsTheSeasonsNoClosesItAndYesQuits()
	{
		Open();
		Input.PressKey(KeyCode.Escape);
		Engine.Run(1f);
		Assert.Contains("animation popup1 popup1in", Engine.output);
		Assert.Contains("animation popup1mini popupMini2in", Engine.output);
		Assert.Contains("animation popup2mini popupMiniYesIdle", Engine.output);
		Assert.Contains("animation buttons buttons_out", Engine.output);

		// While the quit popup is open a season tap must load nothing, so the level is still Intro
		// two seconds later.
		Tap("fall");
		Engine.Run(2f);
		Assert.Equal("Intro", Application.loadedLevelName);

		Tap("no");
		Assert.Contains("animation popup1 popup1out", Engine.output);
		Assert.Contains("animation buttons buttons_in", Engine.output);
		Tap("quit");
		Tap("yes");
		Assert.Equal(1, Count("quit"));
	}

	[Theory]
	[InlineData("spring1", "SpringLevels")]
	[InlineData("summer1", "SummerLevelsLocked")]
	[InlineData("fall", "FallLevelsLocked")]
	[InlineData("winter", "WinterLevelsLocked")]
	public void OnceAThemeIsSetASeasonLoadsItsLevelList(string season, string levels)
	{
		// A theme of 1 skips the first-run cutscene; only spring opens its unlocked list, and the
		// other seasons open their locked lists.
		PlayerPrefs.SetInt("theme", 1);
		Open();

		Tap(season);
		Assert.Contains("animation popupLoading popupLoadingIn", Engine.output);
		Engine.Run(1f);

		Assert.Equal(levels, Application.loadedLevelName);
	}

	[Fact]
	public void BeforeTheFirstLevelASeasonPlaysTheCloudFadeAndTheCutscene()
	{
		Open();
		Tap("spring");
		Engine.Run(0.5f);
		Assert.Contains("animation cloudFade", Engine.output);
		Assert.True(AudioListener.volume < 1f);
		Engine.Run(0.5f);
		Assert.Equal("Cutscene", Application.loadedLevelName);
		Assert.False(mainMenu.themevideo);

		Open();
		// The expected level is still Cutscene after a mouse press, while Space moves on to
		// SpringLevels within one frame.
		Input.PressMouseButton(1, Vector2.zero);
		Engine.Run(1.1f);
		Assert.Equal("Cutscene", Application.loadedLevelName);

		Open();
		Input.PressKey(KeyCode.Space);
		Engine.Frame();
		Assert.Equal("SpringLevels", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsPanelSubPanelsAndTheirButtonsSwapAndSave()
	{
		// A saved cloudout of 1 is cleared to 0 by the first SMO tap.
		PlayerPrefs.SetInt("cloudout", 1);
		mainMenu menu = Open();

		Tap("SMO");
		Assert.Equal("SMOin", menu.SMO.animation.lastPlayed);
		Assert.Equal(0, PlayerPrefs.GetInt("cloudout"));
		Tap("st");
		Assert.Equal("panel_in", menu.panel1.animation.lastPlayed);
		// Only one sub-panel stays open: opening vd closes st, and closing SMO closes the open
		// panel, so panel1 plays panel_out just once.
		Tap("vd");
		Assert.Equal("panel_in", menu.panel2.animation.lastPlayed);
		Assert.Equal("panel_out", menu.panel1.animation.lastPlayed);
		Tap("SMO");
		Assert.Equal("SMOout", menu.SMO.animation.lastPlayed);
		Assert.Equal("panel_out", menu.panel2.animation.lastPlayed);
		Assert.Equal(1, Count("animation panel1 panel_out"));

		// Each toggle saves its new value and swaps which button is shown and clickable; tapping
		// lauz restores lan_en's collider.
		Tap("loon");
		Assert.Equal(1, PlayerPrefs.GetInt("lod"));
		Assert.True(menu.lod_off.renderer.enabled && menu.lod_off.collider.enabled && !menu.lod_on.collider.enabled);
		Tap("looff");
		Assert.Equal(0, PlayerPrefs.GetInt("lod"));
		Tap("laen");
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		Assert.True(menu.lan_uz.renderer.enabled && menu.lan_uz.collider.enabled && !menu.lan_en.collider.enabled);
		Tap("lauz");
		Assert.Equal(0, PlayerPrefs.GetInt("language"));
		Assert.True(menu.lan_en.collider.enabled);
	}

	[Fact]
	public void VideosReplayAsThemeVideosAndLinksOpen()
	{
		Open();
		Tap("fb");
		Tap("tw");
		Assert.Contains("url http://www.facebook.com/examplestudiogame", Engine.output);
		Assert.Contains("url http://www.twitter.com/examplestudiogame", Engine.output);
		// A video replayed from the menu sets themevideo, which the cutscene uses to return to
		// Intro instead of the level list.
		Tap("02");
		Engine.Run(1f);
		Assert.Equal("Cutscene2", Application.loadedLevelName);
		Assert.True(mainMenu.themevideo);

		Open();
		Tap("01");
		Engine.Run(1f);
		Assert.Equal("Cutscene", Application.loadedLevelName);

		Open();
		Tap("credits");
		Assert.Contains("animation popupLoading popupLoadingIn", Engine.output);
		Engine.Run(1f);
		Assert.Equal("Credits", Application.loadedLevelName);
	}
}
