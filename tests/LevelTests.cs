/*
 * Plays the level scripts inside the stub engine and checks what they do. Level builds a level
 * scene whose gameController and MoveScreen share popups, buttons, prefabs and clips; Animal and
 * Goal build picpocScript and finish objects in the same way. Each test then drives frames with
 * taps, touches, keys and mouse presses, or sends trigger and collision messages through Enter and
 * Hit. It checks the outcome through object state, PlayerPrefs, gameController's static fields and
 * the lines Engine printed. GameTest's constructor clears all of these first, so every test starts
 * as a new run.
 */
using PreviewLabs;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Set by each call to Level; a test that calls Level twice works on the second scene's scripts
	/// from then on.
	/// </summary>
	gameController game;
	MoveScreen move;

	/// <summary>A level as its scene joins gameController and MoveScreen; it starts in the next frame.</summary>
	void Level(string name)
	{
		// Host.Scene runs one frame that ends by clearing every object not kept, so only the
		// objects made below belong to the new level; their Start runs on the next frame.
		Host.Scene(name);
		game = new GameObject("gameController").AddComponent<gameController>();
		move = new GameObject("MoveScreen").AddComponent<MoveScreen>();
		game.win = 1;
		// Each popup object is shared by both scripts, so an animation that either one starts
		// shows in that object's lastPlayed.
		game.popupLoading = move.popupLoading = new GameObject("popupLoading");
		game.winnerPopup = move.popupWinner = new GameObject("popupWinner");
		game.highScorePopup = move.popupHigh = new GameObject("popupHigh");
		game.pausePopup = move.pausePopup = new GameObject("pausePopup");
		game.helpPopup = move.helpPopup = new GameObject("helpPopup");
		// The tutorial is a Button, with a collider at x 16, so it can be tapped; tests put their
		// own buttons at 2 to 14.
		game.tutorial = move.tutorial = Host.Button("tutorial", 16f);
		game.prevLevel = move.prevLevel = "SpringLevels";
		game.finishParticle = GameObject.Prefab("finishParticle");
		game.particleTransform1 = new GameObject("particleTransform1");
		game.finishWinning = new AudioClip("finishWinning");
		game.environment = new GameObject("environment");
		game.environment1 = new GameObject("environment1");
		// Three 10-by-10 rects at x 0, 20 and 40; ThePauseButtonTakesItsPlaceByScreenWidth expects
		// the pause press at x 45 for width 800, 25 for 600 and 5 for 599, so inside restartMax,
		// restartMid and restartMin.
		game.restartMin = new Rect(0f, 0f, 10f, 10f);
		game.restartMid = new Rect(20f, 0f, 10f, 10f);
		game.restartMax = new Rect(40f, 0f, 10f, 10f);
		move.targetItem = new GameObject("targetItem");
		move.sound_disable = new GameObject("sound_disable");
		move.dynamicMesh1 = GameObject.Prefab("dynamicMesh1");
		move.staticMeshDist = GameObject.Prefab("staticMeshDist");
		move.fruitBreak = new AudioClip("fruitBreak");
		move.moveEnabled = true;
		// The test that holds UpArrow drives the view past 10 and expects it to stop at these
		// limits.
		move.CameraXlimit = move.CameraYlimit = 10f;
		move.CameraMinusXlimit = move.CameraMinusYlimit = -10f;
	}

	static picpocScript Animal(string name)
	{
		picpocScript animal = new GameObject(name).AddComponent<picpocScript>();
		animal.magnituda = 5;
		animal.eye = new GameObject("eye");
		animal.eyeAnims = new[] { "blink", "look" };
		animal.collisionSound = new AudioClip("collision");
		// Three damage meshes and three score prefabs; the scoring test expects score3000 for the
		// bird it has hit and score10000 for the one it left unhurt.
		animal.damageMesh = new[] { new GameObject("mesh0"), new GameObject("mesh1"), new GameObject("mesh2") };
		animal.scoreParticle = new[] { GameObject.Prefab("score10000"), GameObject.Prefab("score5000"), GameObject.Prefab("score3000") };
		return animal;
	}

	static finish Goal(string name)
	{
		finish goal = new GameObject(name).AddComponent<finish>();
		goal.flame = GameObject.Prefab("flame");
		goal.losePopup = new GameObject("losePopup");
		return goal;
	}

	/// <summary>As Unity's physics tells both sides when one enters the other's trigger.</summary>
	static void Enter(Component mover, Component goal)
	{
		// The goal gets the message first. Each side gets the other's collider, and the collider
		// property adds a Collider where there is none, so any object can be passed.
		goal.gameObject.SendMessage("OnTriggerEnter", mover.collider);
		mover.gameObject.SendMessage("OnTriggerEnter", goal.collider);
	}

	static void Hit(Component target, float speed)
	{
		// The relative velocity points along x, so its magnitude equals speed, which the scripts
		// compare with magnituda or magnitude; there is one contact, at the origin.
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(speed, 0f, 0f), new Vector3()));
	}

	static void Touch(TouchPhase phase, float x, float y, float deltaTime = 0.02f)
	{
		// Only deltaPosition and deltaTime are set, so the touch's position stays at zero; each
		// call runs one frame.
		Input.AddTouch(new Touch { phase = phase, deltaPosition = new Vector2(x, y), deltaTime = deltaTime });
		Engine.Frame();
	}

	[Fact]
	public void LookingAroundPansSpinsAndStaysInsideTheLimits()
	{
		Level("3");
		move.rotationRate = 0.5f;
		BGtest layer = new GameObject("BGtest").AddComponent<BGtest>();
		layer.trans = move.targetItem.transform;
		layer.move = 2f;
		GameObject keyLayer = new GameObject("BGtest1");
		keyLayer.AddComponent<BGtest1>();
		objectCoorinator wide = new GameObject("wide").AddComponent<objectCoorinator>();
		objectCoorinator wider = new GameObject("wider").AddComponent<objectCoorinator>();
		wide.needScreen = 700;
		wider.needScreen = 900;
		wide.coordinata = wider.coordinata = new Vector3(5f, 5f, 5f);
		// Screen.width is 800 after Engine.Reset, so only the object needing 700 is expected at
		// coordinata; the one needing 900 stays at x 0.
		Engine.Frame();
		Assert.Equal(5f, wide.transform.position.x);
		Assert.Equal(0f, wider.transform.position.x);

		Touch(TouchPhase.Began, 0f, 0f);
		Touch(TouchPhase.Moved, 4f, 8f);
		// The drag of (4, 8) scaled by rotationRate 0.5 and turned the other way gives (-2, -4).
		Assert.Equal(-2f, move.targetItem.transform.position.x);
		Assert.Equal(-4f, move.targetItem.transform.position.y);
		Engine.Frame();
		// Expected after one more frame: half the target's -4 y, with move set to 2.
		Assert.Equal(-2f, layer.transform.position.y);
		// An end with a delta of 20 over 0.05 s starts a spin: the test expects it to keep turning
		// for at least 0.2 s and to have stopped within the next second.
		Touch(TouchPhase.Ended, 20f, 0f, 0.05f);
		Engine.Run(0.1f);
		Quaternion spun = move.targetItem.transform.rotation;
		Assert.NotEqual(Quaternion.identity, spun);
		Engine.Run(0.1f);
		Assert.NotEqual(spun, move.targetItem.transform.rotation);
		Engine.Run(1f);
		spun = move.targetItem.transform.rotation;
		Engine.Run(0.1f);
		Assert.Equal(spun, move.targetItem.transform.rotation);

		Input.HoldKey(KeyCode.UpArrow);
		Engine.Run(0.2f);
		// Ten frames of UpArrow: the key layer reaches y 1 and the target goes from -4 to -3, 0.1
		// a frame; 150 more frames would take it to 12, so the test expects the cap at
		// CameraYlimit, 10.
		Assert.Equal(1f, keyLayer.transform.position.y, 3);
		Assert.Equal(-3f, move.targetItem.transform.position.y, 3);
		Engine.Run(3f);
		Input.ReleaseKeys();
		Engine.Frame();
		Assert.Equal(10f, move.targetItem.transform.position.y);
	}

	[Fact]
	public void TapsClearBlocksAndChainsUntilTheLevelEndsAndBreakFruitAlways()
	{
		Level("3");
		// Find returns the first match, so Tap("delete") and Tap("zanjir") reach the buttons at 2
		// and 6, and their copies at 12 and 10 stay.
		GameObject block = Host.Button("delete", 2f);
		Host.Button("staticdelete", 4f);
		Host.Button("zanjir", 6f);
		Host.Button("kiwi", 8f);
		Host.Button("zanjir", 10f);
		Host.Button("delete", 12f);
		Host.Button("banana", 14f);
		Engine.Frame();

		Tap("delete");
		Tap("staticdelete");
		Tap("zanjir");
		Tap("kiwi");
		Assert.Equal(2f, GameObject.Find("dynamicMesh1(Clone)").transform.position.x);
		Assert.Equal(4f, GameObject.Find("staticMeshDist(Clone)").transform.position.x);
		Assert.False(block || GameObject.Find("staticdelete") || GameObject.Find("kiwi"));
		// Of the two chain blocks, only the tapped one is expected to go.
		Assert.Single(Objects("zanjir"));
		Assert.Equal(1, Count("sound MoveScreen fruitBreak"));

		Engine.Run(0.2f);
		// A touch that moved for eleven frames and ends over the zanjir at x 10 is a drag, not a
		// tap, so that block must stay.
		Touch(TouchPhase.Began, 0f, 0f);
		for (int i = 0; i < 11; i++) Touch(TouchPhase.Moved, 0f, 0f);
		Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = new Vector2(10f, 0f) });
		Engine.Frame();
		Assert.Single(Objects("zanjir"));

		// With the level ended, taps on blocks are expected to do nothing, yet the banana still
		// breaks, making two fruitBreak sounds.
		gameController.winningMode = true;
		Engine.Run(0.2f);
		Tap("zanjir");
		Tap("delete");
		Tap("banana");
		Assert.Single(Objects("zanjir"));
		Assert.Single(Objects("delete"));
		Assert.Equal(2, Count("sound MoveScreen fruitBreak"));
	}

	[Fact]
	public void DestroyerSwapsBlocksUntilTheLevelEndsAndNextClearsTheEnd()
	{
		Host.Scene("3");
		destroyer taps = new GameObject("destroyer").AddComponent<destroyer>();
		taps.dynamicMesh1 = GameObject.Prefab("dynamic");
		Host.Button("delete", 2f);
		Host.Button("next", 4f);
		// winningMode is set before the first frame, so the first delete tap must not clone the
		// prefab until next clears it.
		gameController.winningMode = true;
		Engine.Frame();

		Tap("delete");
		Assert.Empty(Objects("dynamic(Clone)"));
		Tap("next");
		Assert.False(gameController.winningMode);
		Tap("delete");
		Assert.Equal(2f, GameObject.Find("dynamic(Clone)").transform.position.x);
	}

	[Fact]
	public void AnimalsInTheirGoalsAreCountedAndScoreByHealthAndAWrongOneLoses()
	{
		Level("3");
		game.birdWin = 2;
		finish birdGoal = Goal("finishBird");
		finish allGoal = Goal("finishAll");
		birdGoal.transform.position = new Vector3(1f, 2f, 0f);
		picpocScript bird = Animal("Bird");
		picpocScript healthy = Animal("Bird");
		Engine.Frame();

		// With magnituda 5, the three hits at 6 each play the collision sound and the hit at
		// exactly 5 plays none; the first hit shows mesh 1 and the later ones move on to mesh 2.
		Hit(bird, 6f);
		Engine.Frame();
		Assert.True(bird.damageMesh[1].renderer.enabled);
		Hit(bird, 6f);
		Hit(bird, 5f);
		Hit(bird, 6f);
		Engine.Frame();
		Assert.Equal(1, bird.health);
		Assert.True(bird.damageMesh[2].renderer.enabled && !bird.damageMesh[1].renderer.enabled);
		Assert.Equal(3, Count("sound Bird collision"));

		Enter(bird, birdGoal);
		Enter(healthy, allGoal);
		// The hurt bird, at health 1, gives 3000 and the unhurt one 10000: 3000 + 10000 = 13000.
		Assert.Equal(13000, gameController.score);
		Assert.Equal(0.9f, GameObject.Find("score3000(Clone)").transform.position.x);
		Assert.Single(Objects("score10000(Clone)"));
		Engine.Frame();
		Assert.False(bird || healthy);
		// Only the bird in its own goal is counted toward birdWin 2, so the level has not yet been
		// won.
		Assert.Equal(1, gameController.birdCount);
		Assert.Equal(0, gameController.winningCount);
		Assert.Equal(3f, GameObject.Find("flame(Clone)").transform.position.z);

		// A cat in the bird goal plays the lose popup's default clip and ends the level; after
		// that a bunny adds no score and another bird brings no winner popup.
		Enter(Animal("Cat"), birdGoal);
		Assert.Equal("", birdGoal.losePopup.animation.lastPlayed);
		Assert.True(gameController.winningMode);
		Enter(Animal("Bunny"), allGoal);
		Assert.Equal(13000, gameController.score);
		Enter(Animal("Bird"), birdGoal);
		Engine.Run(1.1f);
		Assert.Null(game.winnerPopup.animation.lastPlayed);
	}

	[Fact]
	public void EyesAndMouthAnimateAfterTheirWaitsAndAnyEyeClipCanPlay()
	{
		Level("3");
		picpocScript bird = Animal("Bird");
		bird.mouth = new GameObject("mouth");
		bird.mouthSound = new AudioClip("chirp");
		Engine.Run(5.9f);
		Assert.Null(bird.eye.animation.lastPlayed);
		Engine.Run(14.2f);
		Assert.NotNull(bird.eye.animation.lastPlayed);
		Assert.Contains("animation mouth mouth", Engine.output);
		Assert.Contains("sound Bird chirp", Engine.output);

		// Forty calls, so that both clips are seen as long as the pick varies between calls.
		for (int i = 0; i < 40; i++) bird.gameObject.SendMessage("EyePlay");
		Assert.Contains("animation eye blink", Engine.output);
		Assert.Contains("animation eye look", Engine.output);
	}

	[Fact]
	public void FruitAndBlocksBreakSoundAndScoreInTheGoals()
	{
		Level("3");
		Transform goal = new GameObject("finishAll").transform;
		GameObject popup = GameObject.Prefab("popup");
		popup.AddComponent<TextMesh>();
		popup.AddComponent<score_other>();
		popup.AddComponent<scores>();
		GameObject pieces = GameObject.Prefab("pieces");
		pieces.AddComponent<destroyParticle>().dynamicMeshSound = new[] { new AudioClip("crack") };
		fruitScript[] fruit = new fruitScript[3];
		for (int i = 0; i < 3; i++)
		{
			fruit[i] = new GameObject("apelsin").AddComponent<fruitScript>();
			fruit[i].magnitude = 8;
			fruit[i].scoreAdd = 250;
			fruit[i].destroyParticle = pieces;
			fruit[i].score = popup;
			fruit[i].audio.clip = new AudioClip("thud");
		}
		dynamicMesh[] blocks = { new GameObject("block").AddComponent<dynamicMesh>(), new GameObject("block").AddComponent<dynamicMesh>() };
		blocks[0].scoreAdd = blocks[1].scoreAdd = 100;
		blocks[0].magnitude = 8;
		blocks[0].audio.clip = new AudioClip("clack");
		blocks[1].finishDestroyPart = GameObject.Prefab("dust");
		blocks[1].score = popup;
		GameObject shown = new GameObject("winningScore");
		shown.AddComponent<TextMesh>();
		shown.AddComponent<winningScore>();
		Engine.Frame();

		// With magnitude 8, fruit 0 hit at 10 is expected to break into the pieces prefab, which
		// plays its crack.
		Hit(fruit[0], 10f);
		Engine.Frame();
		Assert.False(fruit[0]);
		Assert.Equal(1, Count("sound pieces(Clone) crack"));
		Hit(fruit[1], 6f);
		Hit(fruit[1], 3f);
		Hit(blocks[0], 9f);
		// One thud for the fruit and one clack for the block in this group of hits.
		Assert.Equal(1, Count("sound apelsin thud"));
		Assert.Equal(1, Count("sound block clack"));

		Enter(fruit[1], goal);
		Engine.Frame();
		Assert.Equal("250", GameObject.Find("popup(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal(1, Count("animation popup(Clone)"));
		// blocks[0] has no score popup set, so no new popup is expected, yet its 100 still counts:
		// 250 + 100 + 100 = 450.
		Enter(blocks[0], goal);
		Engine.Frame();
		Assert.Single(Objects("popup(Clone)"));
		Enter(blocks[1], goal);
		Engine.Frame();
		Assert.Equal("100", Objects("popup(Clone)")[1].GetComponent<TextMesh>().text);
		Assert.Equal("450", shown.GetComponent<TextMesh>().text);

		gameController.winningMode = true;
		Enter(fruit[2], goal);
		Assert.Equal(450, gameController.score);
		// AddComponent runs Awake at once, before the clip is assigned, so the expected line
		// carries no clip name.
		new GameObject("player").AddComponent<soundPlayer>().audio.clip = new AudioClip("tune");
		Assert.Equal(1, Count("sound player"));
	}

	[Theory]
	[InlineData(100, "winnerPopup_in")]
	[InlineData(0, "winnerPopup_inself")]
	public void WinShowsItsParticlesAndSoundOnceThenTheWinnerPopup(int best, string winnerClip)
	{
		// language 1 and lod 1: the Uzbek high score label is expected, and the environment
		// objects are expected to be gone.
		PlayerPrefs.SetInt("level3score", best);
		PlayerPrefs.SetInt("language", 1);
		PlayerPrefs.SetInt("lod", 1);
		new GameObject("ThemeMusic(Clone)");
		Level("3");
		game.win = 0;
		GameObject printer = new GameObject("printer");
		printer.AddComponent<TextMesh>();
		printer.AddComponent<highScorePrinter>();
		Engine.Frame();
		Assert.Equal(best > 0, GUI.labels.Contains("yuqori hisob:"));
		Assert.Contains("0", GUI.labels);
		Assert.Equal(best.ToString(), printer.GetComponent<TextMesh>().text);
		Assert.False(GameObject.Find("ThemeMusic(Clone)") || game.environment || game.environment1);

		Input.PressMouseButton(0, new Vector2(45f, 5f));
		Engine.Run(1f);
		Assert.Single(Objects("finishParticle(Clone)"));
		Assert.Equal(1, Count("sound gameController finishWinning"));
		Assert.True(gameController.winningMode);
		Assert.Equal("pauseMenuOut", game.pausePopup.animation.lastPlayed);
		// A best of 100 against a score of 0 gives winnerPopup_in and the high score popup; with
		// no best, winnerPopup_inself and no high score popup.
		Assert.Equal(winnerClip, game.winnerPopup.animation.lastPlayed);
		Assert.Equal(best > 0, Engine.output.Contains("animation popupHigh highScore_in"));
	}

	[Fact]
	public void ATrapShowsTheLosePopupOnceWithItsSound()
	{
		Level("3");
		loosePopup popup = new GameObject("popupLose").AddComponent<loosePopup>();
		popup.audioClip = new AudioClip("lose");
		LoseBox trap = new GameObject("trap").AddComponent<LoseBox>();
		trap.popupLose = popup.gameObject;
		Engine.Run(0.1f);
		// No lose sound is expected before anything enters the trap.
		Assert.Empty(Engine.output.FindAll(line => line.StartsWith("sound popupLose")));

		// Two animals enter, but the popup and its sound are each expected only once.
		Enter(new GameObject("Cat").transform, trap);
		Enter(new GameObject("Bird").transform, trap);
		Engine.Run(0.1f);
		Assert.True(gameController.winningMode);
		Assert.Equal(1, Count("animation popupLose"));
		Assert.Equal(1, Count("sound popupLose lose"));
	}

	[Theory]
	[InlineData(800, 45f)]
	[InlineData(600, 25f)]
	[InlineData(599, 5f)]
	public void ThePauseButtonTakesItsPlaceByScreenWidth(int width, float x)
	{
		Screen.width = width;
		Level("3");
		Engine.Frame();
		// A press on another rect first: at x 25, or at x 5 in the 599 row, it must not pause.
		Input.PressMouseButton(0, new Vector2(x == 5f ? 25f : 5f, 5f));
		Engine.Frame();
		Assert.False(gameController.pausemode);
		Input.PressMouseButton(0, new Vector2(x, 5f));
		Engine.Frame();
		Assert.True(gameController.pausemode);
		Assert.Equal("pauseMenuIn", game.pausePopup.animation.lastPlayed);
		Assert.Equal("help_out", game.helpPopup.animation.lastPlayed);
	}

	[Fact]
	public void PauseMenuClosesSwitchesSoundAndQuits()
	{
		PlayerPrefs.SetInt("level3score", 100);
		Level("3");
		Host.Button("close", 2f);
		Host.Button("sound", 4f);
		Host.Button("quit", 6f);
		Engine.Frame();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Contains("high score:", GUI.labels);
		// Escape outside the pause menu shows the loading popup and loads prevLevel one second
		// later.
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("popupLoadingIn", game.popupLoading.animation.lastPlayed);
		Engine.Run(1f);
		Assert.Equal("SpringLevels", Application.loadedLevelName);

		Level("3");
		Host.Button("close", 2f);
		Host.Button("sound", 4f);
		Host.Button("quit", 6f);
		Engine.Run(1.5f);
		// Set after 1.5 s, then Escape is expected to close the pause menu. The close tap keeps
		// winningMode true for at least 0.2 s and clears it within another 0.1 s.
		gameController.pausemode = gameController.winningMode = true;
		Input.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(gameController.pausemode);
		Tap("close");
		Assert.Equal("pauseMenuOut", game.pausePopup.animation.lastPlayed);
		Engine.Run(0.2f);
		Assert.True(gameController.winningMode);
		Engine.Run(0.1f);
		Assert.False(gameController.winningMode);

		// The first sound tap turns sound off: the setting is 1 and MoveScreen's volume drops
		// under 0.6; the second tap turns it back on and the listener's volume returns to 1.
		Tap("sound");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, gameController.sound);
		Assert.True(move.audio.volume < 0.6f);
		Engine.Run(0.5f);
		Assert.True(move.sound_disable.renderer.enabled);
		Tap("sound");
		Assert.Equal(0, gameController.sound);
		Engine.Run(0.5f);
		Assert.Equal(1f, AudioListener.volume);

		Tap("quit");
		Engine.Run(1f);
		Assert.Equal("SpringLevels", Application.loadedLevelName);
	}

	[Fact]
	public void HelpTutorialMarketAndRestarts()
	{
		Level("3");
		Host.Button("help", 2f);
		Host.Button("market", 6f);
		Host.Button("restart1", 8f);
		Engine.Frame();
		Tap("help");
		Assert.Equal("winnerPopup_in", game.tutorial.animation.lastPlayed);
		Assert.Equal("help_out", game.helpPopup.animation.lastPlayed);
		Tap("tutorial");
		Assert.Equal("winnerPopup_out", game.tutorial.animation.lastPlayed);
		Assert.Equal("help_idle", game.helpPopup.animation.lastPlayed);
		Tap("market");
		Assert.Contains("url market://search?q=pname:com.example.game", Engine.output);

		Tap("restart1");
		// One load from Level and one from restart1; Level and the R key add two more, 4 in all.
		Assert.Equal(2, Count("load 3"));
		Level("3");
		Input.PressKey(KeyCode.R);
		Engine.Frame();
		Assert.Equal(4, Count("load 3"));
	}

	[Theory]
	[InlineData("3", 3, 150, 150, 1050, 4, "4")]
	[InlineData("20", 25, 50, 100, 1000, 25, "FirstSeasonCompleted")]
	public void NextSavesTheGainAndTheBestUnlocksAndLoadsTheNextLevel(string level, int reached, int score, int best, int allscore, int unlocked, string next)
	{
		PlayerPrefs.SetInt("level", reached);
		PlayerPrefs.SetInt("level" + level + "score", 100);
		PlayerPrefs.SetInt("allscore", 1000);
		Level(level);
		Host.Button("next", 2f);
		Engine.Frame();
		gameController.score = score;
		Engine.Frame();

		Tap("next");
		Assert.Equal(allscore, PlayerPrefs.GetInt("allscore"));
		// At the tap the level's best is still 100; it is expected to change only within the next
		// second.
		Assert.Equal(100, PlayerPrefs.GetInt("level" + level + "score"));
		Engine.Run(1f);
		Assert.Equal(best, PlayerPrefs.GetInt("level" + level + "score"));
		Assert.Equal(unlocked, PlayerPrefs.GetInt("level"));
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void RestartSavesANewBestWithItsGainAndReloads()
	{
		PlayerPrefs.SetInt("level3score", 100);
		PlayerPrefs.SetInt("allscore", 1000);
		Level("3");
		Host.Button("restart", 2f);
		Engine.Frame();
		gameController.score = 150;
		Engine.Frame();

		// Unlike next, restart saves the new best at the tap, then reloads the level.
		Tap("restart");
		Assert.Equal(150, PlayerPrefs.GetInt("level3score"));
		Assert.Equal(1050, PlayerPrefs.GetInt("allscore"));
		Assert.Equal(2, Count("load 3"));
	}
}
