/*
 * Builds each non-menu scene by hand and checks what its script does over time. Host.Scene names
 * the level, the script is added to a fresh GameObject, and its fields are filled in. Engine.Frame
 * or Engine.Run then steps the engine, and the test checks PlayerPrefs, renderer flags, spawned
 * clones and the loaded level. Fields and PlayerPrefs must be set before the first Engine.Frame,
 * since the scripts read them when they start. Elapsed time decides each check, so the Run
 * durations bracket the moments the scripts act.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	static cutscene Cutscene(string level)
	{
		Host.Scene(level);
		cutscene scene = new GameObject("cutscene").AddComponent<cutscene>();
		scene.uzbMesh = new GameObject("uzbMesh");
		scene.engMesh = new GameObject("engMesh");
		// With time1 at 3, the cutscene is expected to stay until just before three seconds and
		// move on just after.
		scene.time1 = 3;
		Engine.Frame();
		return scene;
	}

	[Fact]
	public void CutsceneStopsTheMusicShowsItsLanguageAndGoesOnToTheLevelList()
	{
		// A stray music clone and zero volume let the test see the cutscene destroy the music and
		// restore the volume to 1.
		new GameObject("ThemeMusic(Clone)");
		AudioListener.volume = 0f;
		cutscene scene = Cutscene("Cutscene");
		Assert.False(GameObject.Find("ThemeMusic(Clone)"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(scene.engMesh.renderer.enabled);
		Assert.False(scene.uzbMesh.renderer.enabled);
		Engine.Run(2.9f);
		Assert.Equal("Cutscene", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("SpringLevels", Application.loadedLevelName);

		Cutscene("Cutscene");
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void TheSecondCutsceneFromTheMenuIsMarkedSeenAndReturnsToIntro()
	{
		// Language 1 selects the Uzbek mesh, and themevideo makes the cutscene save secondvideo as
		// 1 and return to Intro.
		PlayerPrefs.SetInt("language", 1);
		mainMenu.themevideo = true;
		cutscene scene = Cutscene("Cutscene2");
		Assert.Equal(1, PlayerPrefs.GetInt("secondvideo"));
		Assert.True(scene.uzbMesh.renderer.enabled);
		Assert.False(scene.engMesh.renderer.enabled);
		Engine.Run(3f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "en", "enOver")]
	[InlineData(1, "uz", "uzOver")]
	public void CreditsShowTheirLanguageAndOpenEachCreditsPage(int language, string texture, string textureOver)
	{
		PlayerPrefs.SetInt("language", language);
		Host.Scene("Credits");
		creditslanguage credits = new GameObject("credits").AddComponent<creditslanguage>();
		credits.mater = new Material("mater");
		credits.materOver = new Material("materOver");
		credits.en = new Texture("en");
		credits.uz = new Texture("uz");
		credits.enOver = new Texture("enOver");
		credits.uzOver = new Texture("uzOver");
		// Twelve credit buttons are spaced 2 units apart, with the title apart from them at 30;
		// tapping the title opens no link, and each credit opens exactly one.
		for (int i = 1; i <= 12; i++) Host.Button("credit" + i, 2f * i);
		Host.Button("title", 30f);
		Engine.Frame();
		Assert.Equal(texture, credits.mater.mainTexture.name);
		Assert.Equal(textureOver, credits.materOver.mainTexture.name);

		Tap("title");
		Assert.Empty(Engine.output.FindAll(line => line.StartsWith("url")));
		for (int i = 1; i <= 12; i++) Tap("credit" + i);
		Assert.Equal(12, Engine.output.FindAll(line => line.StartsWith("url")).Count);
		Assert.Contains("url http://www.facebook.com/credits.person12", Engine.output);
	}

	/// <summary>
	/// Builds a spring level list with a button named "5" and a lock button, then runs briefly so
	/// start-up and the music spawn complete.
	/// </summary>
	static levelSelector LevelList()
	{
		Host.Scene("SpringLevels");
		levelSelector list = new GameObject("levelSelector").AddComponent<levelSelector>();
		list.popupLoading = new GameObject("popupLoading");
		list.fade = new GameObject("fade");
		list.musicprefab = Prefab("ThemeMusic");
		list.musicprefab.AddComponent<ThemeMusic>();
		Host.Button("5", 2f);
		Host.Button("lock", 4f);
		Engine.Run(0.1f);
		return list;
	}

	[Fact]
	public void LevelListRemovesOneLockPerLevelReached()
	{
		// Level 23 is one full set of 20 plus 3, so every spring lock goes, summer locks 0 to 2 go
		// and summer lock 3 remains.
		PlayerPrefs.SetInt("level", 23);
		Host.Scene("SpringLevels");
		LevelLock locks = new GameObject("locks").AddComponent<LevelLock>();
		locks.objects = new GameObject[20];
		locks.summerObjects = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			locks.objects[i] = new GameObject("lock");
			locks.summerObjects[i] = new GameObject("lock");
		}
		Engine.Frame();

		Assert.All(locks.objects, lockObject => Assert.False(lockObject));
		Assert.False(locks.summerObjects[2]);
		Assert.True(locks.summerObjects[3]);
	}

	[Fact]
	public void TappingAnUnlockedLevelLoadsItWithTheMusicGone()
	{
		PlayerPrefs.SetInt("theme", 1);
		levelSelector list = LevelList();
		// With a theme saved, the fade object is destroyed on start and the level-list music plays
		// once.
		Assert.False(list.fade);
		Assert.Equal(1, Count("sound ThemeMusic(Clone) ThemeMusic"));

		// A tap on a lock must start no animation and load nothing.
		Tap("lock");
		Engine.Run(1f);
		Assert.Empty(Engine.output.FindAll(line => line.StartsWith("animation")));

		Tap("5");
		Assert.Contains("animation popupLoading", Engine.output);
		Assert.True(AudioListener.volume < 1f);
		Engine.Run(1f);
		Assert.Equal("5", Application.loadedLevelName);
		Assert.False(GameObject.Find("ThemeMusic(Clone)"));
	}

	[Fact]
	public void EscapeLeavesTheLevelListForIntroAndTheMusicStartsOnce()
	{
		levelSelector list = LevelList();
		Assert.True(list.fade);
		// A second level list must not add another music clone or start the sound again.
		LevelList();
		Assert.Single(Objects("ThemeMusic(Clone)"));
		Assert.Equal(1, Count("sound ThemeMusic(Clone) ThemeMusic"));

		Input.PressKey(KeyCode.Escape);
		// Escape waits about one second before loading Intro: the level is unchanged at 0.9
		// seconds and is Intro by 1.1 seconds.
		Engine.Run(0.9f);
		Assert.Equal("SpringLevels", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "summer", "yoz")]
	[InlineData(1, "yoz", "summer")]
	public void SeasonCompleteShowsItsArtMakesFourBurstsAndReturnsToIntro(int language, string shown, string hidden)
	{
		PlayerPrefs.SetInt("language", language);
		Host.Scene("FirstSeasonCompleted");
		FirstSeasonCompleteScript season = new GameObject("season").AddComponent<FirstSeasonCompleteScript>();
		season.summer = new GameObject("summer");
		season.yoz = new GameObject("yoz");
		season.transform1 = new GameObject("transform1");
		season.transform2 = new GameObject("transform2");
		season.transform3 = new GameObject("transform3");
		season.transform4 = new GameObject("transform4");
		// Moving transform2 to x = 5 lets the test tell the second burst's spawn point apart from
		// the first.
		season.transform2.transform.position = new Vector3(5f, 0f, 0f);
		season.particle = GameObject.Prefab("particle");
		season.particle1 = GameObject.Prefab("particle1");
		season.particle2 = GameObject.Prefab("particle2");
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("cloudout"));
		Assert.True(GameObject.Find(shown).renderer.enabled);
		Assert.False(GameObject.Find(hidden).renderer.enabled);

		// Expected timeline: particle at 1 second, a second particle at transform2 by 1.5,
		// particle1 by 2, particle2 between 6.9 and 7.1, then Intro by 9.6.
		Engine.Run(1f);
		Assert.Single(Objects("particle(Clone)"));
		Engine.Run(0.5f);
		Assert.Equal(5f, Objects("particle(Clone)")[1].transform.position.x);
		Engine.Run(0.5f);
		Assert.Single(Objects("particle1(Clone)"));
		Engine.Run(4.9f);
		Assert.Empty(Objects("particle2(Clone)"));
		Engine.Run(0.2f);
		Assert.Single(Objects("particle2(Clone)"));
		Engine.Run(2.5f);
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "english", false, true, "EN")]
	[InlineData(1, "uzbek", true, false, "UZ")]
	[InlineData(2, "uzbek", true, true, "UZ")]
	public void TextAndArtFollowTheLanguage(int language, string text, bool uzLeft, bool enLeft, string material)
	{
		// Language 2 shows Uzbek text and material but destroys neither art object, as the third
		// data row expects.
		PlayerPrefs.SetInt("language", language);
		Host.Scene("SummerLevelsLocked");
		GameObject title = new GameObject("title");
		title.AddComponent<TextMesh>();
		languageController controller = title.AddComponent<languageController>();
		controller.english = "english";
		controller.uzbek = "uzbek";
		controller.sizeENG = new Vector3(2f, 2f, 2f);
		controller.sizeUZB = new Vector3(3f, 3f, 3f);
		LanguageDestroyer destroyer = new GameObject("destroyer").AddComponent<LanguageDestroyer>();
		destroyer.uz = new GameObject("uz");
		destroyer.en = new GameObject("en");
		comingsoon soon = new GameObject("comingsoon").AddComponent<comingsoon>();
		soon.materialEN = new Material("EN");
		soon.materialUZ = new Material("UZ");
		Engine.Frame();

		Assert.Equal(text, title.GetComponent<TextMesh>().text);
		Assert.Equal(text == "english" ? 2f : 3f, title.transform.localScale.x);
		Assert.Equal(uzLeft, (bool)destroyer.uz);
		Assert.Equal(enLeft, (bool)destroyer.en);
		Assert.Equal(material, soon.renderer.sharedMaterial.name);

		// Flipping the language afterwards changes the title within one frame, so the controller
		// rereads the setting while running.
		PlayerPrefs.SetInt("language", language == 0 ? 1 : 0);
		Engine.Frame();
		Assert.NotEqual(text, title.GetComponent<TextMesh>().text);
	}
}
