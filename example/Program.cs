// The start: does the host's part for the game's scenes (builds the scene asked for, runs frames)
// and plays them with input of its own, as a player would.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public const float Frame = 1 / 30f;

	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A GUI texture over a 40 x 40 pixel square with its lower left corner at (x, y).</summary>
	public static GUITexture Gui(string name, string texture, GameObject parent = null, float x = 0, float y = 0)
	{
		GUITexture gui = Make(name, parent).AddComponent<GUITexture>();
		gui.texture = new Texture2D { name = texture };
		gui.pixelInset = new Rect(x, y, 40, 40);
		return gui;
	}

	public static T Button<T>(string name, string texture, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		return Gui(name, texture, parent, x, y).gameObject.AddComponent<T>();
	}

	public static GUIText Text(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<GUIText>();
	}

	public static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.clip = new AudioClip { name = clip };
		return audio;
	}

	/// <summary>A box collider of the given size; a trigger when asked.</summary>
	public static Collider Box(GameObject go, float width, float height, bool trigger = false)
	{
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(width, height, 2);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Scene 0: the play button and the music.</summary>
	public static void MainMenu()
	{
		Button<MenuTouchManager>("play", "image_black", Make("Menuitems"), 380, 200);
		Sound(Make("bgmusic", tag: "music"), "music");
	}

	/// <summary>Scene 1: sixteen locked level buttons in two pages of eight, each with its lock, and the arrows.</summary>
	public static void LevelMenu()
	{
		GameObject levels = Make("Levels");
		for (int i = 0; i < 16; i++)
		{
			GUITexture button = Gui("level" + (i + 1), "ppg_sel_menu_lock", levels, 100 + i % 4 * 100, 300 - i % 8 / 4 * 100);
			button.gameObject.AddComponent<LevelSelection>();
			Make("lock", button.gameObject);
			button.gameObject.SetActive(i < 8);
		}
		levels.AddComponent<LevelTouchSelection>();
		GUITexture feather = Gui("feather", "ppg_sel_menu_feather");
		Button<LevelButtons>("leftarrow", "ppg_sel_menu_left", x: 20, y: 200).feather = feather;
		Button<LevelButtons>("rightarrow", "ppg_sel_menu_right", x: 740, y: 200).feather = feather;
		Sound(Make("bgmusic", tag: "music"), "music");
	}

	/// <summary>A jumping flower as the scripts expect it: a root under "Platform" with a spring and a
	/// rigidbody, its cushion joint, and the mesh that the hero lands on.</summary>
	public static GameObject Flower(string name, float x, float y, params string[] colours)
	{
		GameObject root = Make(name, Find("Platform") ?? Make("Platform"), x: x, y: y);
		root.AddComponent<SpringJoint>();
		root.AddComponent<Rigidbody>();
		GameObject cushion = Make("cussion_a_Jnt", root, x: x, y: y);
		cushion.AddComponent<PlatformYPos>();
		GameObject mesh = Make("jp_ground_geo", cushion, "jumping_flower", x, y);
		Box(mesh, 4, 1);
		Texture2D[] textures = (colours.Length > 0 ? colours : new[] { "green", "yellow", "orange", "red" }).Select(c => new Texture2D { name = c }).ToArray();
		mesh.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "flower_color", mainTexture = textures[0] } };
		mesh.AddComponent<TextureChanger>().texture = textures[0];
		mesh.AddComponent<JumpTextureController>().texture = textures;
		return mesh;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Level 1: the hero above the launch pad, one flower, a coin in the air and the end
	/// platform, with the HUD, the sounds and the pause, score and purchase prefabs.</summary>
	public static GameObject Level()
	{
		GameObject hero = Make("peterpan", tag: "Player", y: 1);
		GameObject geometry = Make("ppg_cha_peterpan:geometry", hero);
		Make("ppg_cha_peterpan:peterpan_geo", geometry).AddComponent<Renderer>().isVisible = true;
		Box(Make("feet", hero), 1, 1, true).gameObject.AddComponent<TestCollision>();
		for (int i = 2; i < 6; i++)
			Make("child" + i, hero).SetActive(i != 5);
		Animation animation = hero.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "Jump_Antic", "Jump_Floating", "Jump_Settle", "Jump_Takeoff", "Jump_Somersault",
			"bullet_death", "bouncing", "bouncing_forward", "bullet_death_forward" })
			animation.AddClip(clip, clip == "idle" ? 1 : 0.3f);
		Sound(hero, "flowers");
		CharacterMovement movement = hero.AddComponent<CharacterMovement>();
		hero.AddComponent<CharacterColliderControl>();
		hero.AddComponent<PowerUpManager>();

		Text("Scoretext");
		Button<PowerTouch>("tinker", "ppg_hud_tinkerbell", x: 700, y: 400).tag = "tinker_pwr";
		Button<PowerTouch>("invincibility", "ppg_hud_invincibility", x: 700, y: 340).tag = "invince_pwr";
		Button<MenuTouchManager>("pauseicon", "ppg_hud_pause", x: 20, y: 420);
		Sound(Make("bgmusic", tag: "music"), "music");
		Make("rescuer", Make("Animations"));
		Sound(Make("scoresound"), "score");
		Sound(Make("pausesound"), "pause");

		GameObject pause = Make("Pausemenu");
		foreach (var (name, texture) in new[] { ("Resume", "image_black"), ("Restart", "image_black"), ("Levels", "image_black"), ("Pexit", "image_black"),
			("Pmusic", "image_black"), ("pmusicoff", "ppg_pause_menu_music"), ("Psound", "image_black"), ("psoundoff", "ppg_pause_menu_efx") })
			Button<MenuTouchManager>(name, texture, pause, 100 + pause.transform.GetChildCount() * 60, 100);
		GameObject score = Make("Scoremenu");
		for (int i = 1; i <= 3; i++)
			Make("star" + i, score).SetActive(false);
		score.AddComponent<EnableStars>();
		foreach (string name in new[] { "scoreNext", "scoreReplay", "scoreMenu", "scoreClose" })
			Button<MenuTouchManager>(name, "image_black", score, 100 + score.transform.GetChildCount() * 60, 100);
		GameObject purchase = Make("Purchase");
		for (int i = 1; i <= 3; i++)
			Button<LifePurchase>("Life0" + i, "ppg_life_" + i, purchase, 100 + i * 150, 200);
		Button<LifePurchase>("close", "ppg_close", purchase, 620, 400);
		Text("CoinText", purchase);
		Text("AlertText", purchase);
		Engine.Prefab(movement.pausePrefab = pause);
		Engine.Prefab(movement.scorePrefab = score);
		Engine.Prefab(movement.purchasePrefab = purchase);

		Box(Make("launchpad", tag: "launchpad", x: 0.5f, y: -0.5f), 4, 1);
		Flower("flower1", 12, -0.5f);
		Box(Make("coin_geo", tag: "coins", x: 25, y: 14), 2, 2, true).gameObject.AddComponent<CoinsCollected>();
		Box(Make("endplatform", tag: "endPlatform", x: 32, y: -0.5f), 8, 1);
		return hero;
	}

	static void Run(Func<bool> until, string what)
	{
		for (int i = 0; i < 3000 && !until(); i++)
			Engine.Step(Frame);
		if (!until())
			throw new Exception("the example did not reach " + what);
	}

	public static Vector3 Centre(GUITexture gui)
	{
		Rect r = gui.GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	/// <summary>Releases the mouse button over the GUI texture, for one frame.</summary>
	public static void Click(GUITexture gui)
	{
		Input.mousePosition = Centre(gui);
		Input.mouseUp = true;
		Engine.Step(Frame);
	}

	/// <summary>A touch in the given phase at a screen point, moved by (dx, dy), for one frame.</summary>
	public static void Touch(Vector3 at, TouchPhase phase, float dx = 0, float dy = 0)
	{
		Input.touches.Add(new Touch { position = at, phase = phase, deltaPosition = new Vector2(dx, dy) });
		Engine.Step(Frame);
	}

	/// <summary>A touch in the given phase at the GUI texture's centre, for one frame.</summary>
	public static void Tap(GUITexture gui, TouchPhase phase) { Touch(Centre(gui), phase); }

	static void Load(int level, Action build)
	{
		Engine.Clear();
		Application.loadedLevel = level;
		build();
		Engine.Step(Frame);
	}

	public static void Main()
	{
		// 1. The main menu: play.
		Load(0, MainMenu);
		Click(Find("play").guiTexture);
		// 2. The level menu: level 1.
		Load(Application.levelRequested, LevelMenu);
		Tap(Find("level1").guiTexture, TouchPhase.Began);
		// 3. The level: close the life shop if it is open, tap to launch, bounce on the flower until
		// it turns red, then tilt right to the coin and the end platform.
		Load(Application.levelRequested, () => Level());
		if (Find("close") != null)
			Tap(Find("close").guiTexture, TouchPhase.Ended);
		Input.mouseUp = true;
		Renderer flower = Find("jp_ground_geo").GetComponent<Renderer>();
		Run(() => flower.sharedMaterials[0].mainTexture.name == "red", "a red flower");
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Run(() => Find("scoreNext") != null, "the score screen");
		// 4. The score screen.
		Console.WriteLine("example: score " + GameEventManager.score + " of " + GameEventManager.totalscore + ", stars " + GameEventManager.noStars);
		Console.WriteLine("example: saved Level_01 " + PlayerPrefs.GetInt("Level_01") + ", levelsPlayed " + PlayerPrefs.GetInt("levelsPlayed") + ", coinCount " + PlayerPrefs.GetInt("coinCount"));
		Click(Find("scoreNext").guiTexture);
		// 5. The level menu again.
		Load(Application.levelRequested, LevelMenu);
		Transform levels = Find("Levels").transform;
		var unlocked = Enumerable.Range(0, 16).Where(i => levels.GetChild(i).guiTexture.texture.name != "ppg_sel_menu_lock").Select(i => i + 1);
		Console.WriteLine("example: level menu shows unlocked " + string.Join(", ", unlocked) + "; level 1 shows "
			+ levels.GetChild(0).GetComponentsInChildren<GUITexture>().Count(t => t.name.StartsWith("star")) + " stars");
	}
}
