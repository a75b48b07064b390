// The host's part that Unity's scenes play: starting a scene with its camera, tappable buttons, and
// the Intro scene's objects that mainMenu's fields name, its buttons and the theme music prefab.
using UnityEngine;

public static class Host
{
	static readonly string[] buttons = { "credits", "sound", "quit", "no", "yes", "spring", "spring1", "summer", "summer1",
		"fall", "winter", "SMO", "fb", "tw", "st", "vd", "loon", "looff", "laen", "lauz", "01", "02" };

	/// <summary>Starts a scene as the host does: the level loads, then its camera is made.</summary>
	public static void Scene(string level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
	}

	/// <summary>A tappable object: a collider at its own place.</summary>
	public static GameObject Button(string name, float x)
	{
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, 0f, 0f);
		button.AddComponent<Collider>();
		return button;
	}

	/// <summary>Loads Intro and creates its objects; mainMenu starts in the next frame.</summary>
	public static mainMenu Intro()
	{
		Scene("Intro");
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], 2f * (i + 1));
		mainMenu menu = new GameObject("mainMenu").AddComponent<mainMenu>();
		menu.uchuchchu = new GameObject[4];
		menu.arrows = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			menu.arrows[i] = new GameObject("arrow" + i);
			menu.uchuchchu[i] = new GameObject("uchuchchu" + i);
			menu.uchuchchu[i].AddComponent<TextMesh>();
			menu.uchuchchu[i].AddComponent<uchuchchuLevels>().ayiruv = 20 * i;
		}
		menu.popup1 = new GameObject("popup1");
		menu.popup1mini = new GameObject("popup1mini");
		menu.popup2mini = new GameObject("popup2mini");
		menu.popupLoading = new GameObject("popupLoading");
		menu.SMO = GameObject.Find("SMO");
		menu.SMOarrow = new GameObject("SMOarrow");
		menu.panel1 = new GameObject("panel1");
		menu.panel2 = new GameObject("panel2");
		menu.buttons = new GameObject("buttons");
		menu.sound_disable = new GameObject("sound_disable");
		menu.lod_on = GameObject.Find("loon");
		menu.lod_off = GameObject.Find("looff");
		menu.lan_en = GameObject.Find("laen");
		menu.lan_uz = GameObject.Find("lauz");
		menu.cloudFade = new GameObject("cloudFade");
		menu.cloudFadeOut = new GameObject("cloudFadeOut");
		menu.secondvideolocker = new GameObject("secondvideolocker");
		menu.loadTexture = new GameObject("loadTexture");
		menu.musicprefab = GameObject.Prefab("ThemeMusic");
		menu.musicprefab.AddComponent<ThemeMusic>();
		menu.musicprefab.audio.clip = new AudioClip("theme");
		menu.menuFinishParticle = GameObject.Prefab("menuFinishParticle");
		menu.fallFinishParticle = GameObject.Prefab("fallFinishParticle");
		menu.planet = new GameObject("planet");
		menu.planetmain = new GameObject("planetmain");
		menu.planet1 = new Material("planet1");
		menu.planet2 = new Material("planet2");
		return menu;
	}
}
