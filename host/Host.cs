// Stands in for the Unity player: builds the game's three scenes from its own scripts, as their
// scene files would, and runs them from commands typed one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Registration order fixes the build indices that Application.LoadLevel (int) and loadedLevel
	/// use: startgame 0, map 1, ingame 2. Engine.Load runs the builder on every load, so a scene
	/// always starts from new objects.
	/// </summary>
	static Host ()
	{
		Engine.AddScene ("startgame", Menu);
		Engine.AddScene ("map", Map);
		Engine.AddScene ("ingame", Ingame);
	}

	/// <summary>
	/// Prints the menu screen, then prints one result per input line. It stops when input ends or a
	/// command sets Engine.quit, as Application.Quit does. Quit is checked before reading, so no
	/// line after it is read.
	/// </summary>
	public static void Main ()
	{
		Console.WriteLine (Boot ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line));
	}

	/// <summary>Starts the game at the menu and returns its screen.</summary>
	public static string Boot ()
	{
		Engine.Boot ("startgame");
		return Screen ();
	}

	/// <summary>
	/// OBJECT.METHOD [ARG] calls a button's method or reports a contact, then runs a frame; key NAME
	/// releases that key in a frame; wait SECONDS runs frames, 60 to the second. Returns the screen.
	/// </summary>
	public static string Run (string command)
	{
		// Splits into at most two parts so the argument keeps its spaces: "wait 1.5" gives wait
		// and 1.5, and "x.OnTriggerEnter2D Main Camera" keeps Main Camera as one name.
		string[] words = command.Trim ().Split (' ', 2);
		try {
			if (words [0] == "wait") {
				// Seconds become whole frames of 1/60 real second: "wait 1.5" runs 90 frames and
				// "wait 0.004" rounds to none. Frames still run while timeScale is 0, but game
				// time stands still; a quit ends the wait early.
				for (int i = (int)Math.Round (float.Parse (words [1]) * 60); i > 0 && !Engine.quit; i--)
					Engine.Frame (1 / 60f);
			} else {
				if (words [0] == "key")
					Engine.released = Enum.Parse<KeyCode> (words [1]);
				else
					Send (words [0], words.Length > 1 ? words [1] : null);
				// This frame lets Start, Update, coroutines, due destroys and any scene load the
				// call asked for take effect before the screen is taken.
				Engine.Frame (1 / 60f);
			}
		} catch (Exception e) {
			// SendMessage calls through reflection, so a game method's exception arrives wrapped,
			// and the inner message is shown. Parse errors, a missing argument and unknown objects
			// or methods also end here, and then no frame runs.
			return "error: " + (e.InnerException ?? e).Message;
		}
		return Engine.quit ? "quit" : Screen ();
	}

	/// <summary>ARG is a number, or the object whose collider or collision is handed in.</summary>
	static void Send (string call, string arg)
	{
		// A call without a dot gives -1 here, and the Substring (0, -1) below then throws, which
		// Run reports as an error.
		int dot = call.IndexOf ('.');
		string method = call.Substring (dot + 1);
		object value = null;
		// A numeric argument is always passed as an int, so "LevelManager.OnLevelCLick 2" hands in
		// 2, and an object whose name is all digits cannot be handed in.
		if (int.TryParse (arg, out int number))
			value = number;
		else if (arg != null) {
			GameObject other = Find (arg);
			// ?? binds tighter than ?:. So a method with Collision in its name gets a Collision2D
			// of the object, and any other method gets the object's Collider2D, added on first use
			// and kept afterwards.
			value = method.Contains ("Collision") ? new Collision2D (other) : (object)other.GetComponent<Collider2D> () ?? other.AddComponent<Collider2D> ();
		}
		// Only the first active object of that name in the loaded scene is reached, so prefabs
		// cannot be. A method that no behaviour has throws MissingMethodException.
		Find (call.Substring (0, dot)).SendMessage (method, value);
	}

	static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}

	/// <summary>The loaded scene, then each active object that shows something; objects of one name on one line.</summary>
	public static string Screen ()
	{
		// The header prints the time scale as a float, for example "== ingame (time x1.5)" while
		// boosted or x0 while paused; tests match it with StartsWith.
		var lines = new List<string> { "== " + Application.loadedLevelName + " (time x" + Time.timeScale + ")" };
		// Inactive objects and objects that show nothing are dropped. The rest are grouped by name
		// in scene order, and only the first of each group is described, so fifteen active trees
		// give "tree x15: [tree]".
		foreach (var same in Engine.objects.Where (g => g.activeInHierarchy).Select (g => (g.name, shown: Show (g))).Where (s => s.shown != "").GroupBy (s => s.name))
			lines.Add (same.Key + (same.Count () > 1 ? " x" + same.Count () : "") + ":" + same.First ().shown);
		return string.Join ("\n", lines);
	}

	static string Show (GameObject g)
	{
		string shown = "";
		Text text = g.GetComponent<Text> ();
		Image image = g.GetComponent<Image> ();
		AudioSource audio = g.GetComponent<AudioSource> ();
		Animator animator = g.GetComponent<Animator> ();
		if (text != null)
			shown += " \"" + text.text + "\"";
		// Prints the sprite's name, not the object's, so a copy shows as "killkiem(Clone):
		// [killkiem]". A fill below 1 is added with two decimals, as in "[power 0.98]".
		if (image != null && image.enabled)
			shown += " [" + image.sprite.name + (image.fillAmount < 1 ? $" {image.fillAmount:0.00}" : "") + "]";
		if (audio != null && audio.isPlaying)
			shown += " playing";
		// Lists only the animator bools that are true, separated by spaces.
		if (animator != null && animator.enabled)
			shown += " animated (" + string.Join (" ", animator.bools.Where (b => b.Value).Select (b => b.Key)) + ")";
		// The position appears only after Translate or Rotate sets hasChanged, so assigning
		// position directly never shows. It is printed to one decimal, plus the z angle when that
		// is not zero.
		if (g.transform.hasChanged)
			shown += $" at {g.transform.position.x:0.#},{g.transform.position.y:0.#}" + (g.transform.rotation.eulerAngles.z != 0 ? $" turned {g.transform.rotation.eulerAngles.z:0.#}" : "");
		return shown;
	}

	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates: a child at x -4
	/// under an object at x -5 gets a localPosition of 1.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0)
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y);
		return g;
	}

	/// <summary>An object with an Image of a blank sprite named as the object.</summary>
	static GameObject Ui (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0)
	{
		GameObject g = Go (name, parent, active, tag, x, y);
		// The sprite takes the object's name, and that is the name Show prints inside the
		// brackets.
		g.AddComponent<Image> ().sprite = new Sprite (name);
		return g;
	}

	/// <summary>
	/// Builds a parentless image object with a T and takes it out of the scene. AddComponent calls
	/// no Awake during a scene build, so Awake runs only on copies, in Instantiate.
	/// </summary>
	static GameObject Prefab<T> (string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject g = Ui (name, tag: tag);
		g.AddComponent<T> ();
		return Engine.Prefab (g);
	}

	/// <summary>What every scene has: the camera and the music.</summary>
	static musicControl Common ()
	{
		// Camera.main looks for this MainCamera tag.
		GameObject camera = Go ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<camerascale> ();
		GameObject g = Go ("music");
		musicControl music = g.AddComponent<musicControl> ();
		music.audio = g.AddComponent<AudioSource> ();
		// A looping source reports isPlaying until it is stopped, so the music shows as playing on
		// every screen once it has started.
		music.audio.loop = true;
		return music;
	}

	static SoundControl Sound ()
	{
		GameObject g = Go ("sound");
		SoundControl sound = g.AddComponent<SoundControl> ();
		sound.audio = g.AddComponent<AudioSource> ();
		return sound;
	}

	static GameObject Loading ()
	{
		// The icon is a child of the inactive loading object, so its rorationimg gets no Start or
		// Update until loading is activated.
		GameObject loading = Ui ("loading", active: false);
		Ui ("loadingicon", loading).AddComponent<rorationimg> ();
		return loading;
	}

	static void Menu ()
	{
		musicControl music = Common ();
		SoundControl sound = Sound ();
		GameObject setting = Ui ("menuSetting", active: false);
		GameObject scores = Ui ("highScore", active: false);
		MenuControls menu = Go ("MenuControls").AddComponent<MenuControls> ();
		menu.setting = setting;
		menu.score = scores;
		menu.mScriptChangeSound = sound;
		SettingManager settings = Go ("SettingManager").AddComponent<SettingManager> ();
		settings._hightScore = scores;
		settings.soundOnSprite = new Sprite ("soundOn");
		settings.soundOffSprite = new Sprite ("soundOff");
		settings.musicOnSprite = new Sprite ("musicOn");
		settings.musicOffSprite = new Sprite ("musicOff");
		settings.soundButton = Ui ("soundButton", setting).AddComponent<Button> ();
		settings.musicButton = Ui ("musicButton", setting).AddComponent<Button> ();
		settings.menuSetting = setting;
		settings.mScriptChangeMusic = music;
		settings.mScriptChangeSound = sound;
		HighScoreManager table = scores.AddComponent<HighScoreManager> ();
		table._Score = scores;
		// GetField without binding flags finds only public fields, so HighScoreManager needs
		// public _Name1 to _Name10 and highScore1 to highScore10. A missing field gives null, and
		// SetValue then throws during the build.
		for (int i = 1; i <= 10; i++) {
			typeof (HighScoreManager).GetField ("_Name" + i).SetValue (table, Go ("name" + i, scores).AddComponent<Text> ());
			typeof (HighScoreManager).GetField ("highScore" + i).SetValue (table, Go ("score" + i, scores).AddComponent<Text> ());
		}
	}

	static void Map ()
	{
		Common ();
		LevelManager levels = Go ("LevelManager").AddComponent<LevelManager> ();
		levels.loadingObject = Loading ();
		levels.mScriptChangeSound1 = Sound ();
		// Twelve buttons, one for each of the level records that FileManager keeps.
		levels.allButton = new GameObject [12];
		for (int i = 0; i < 12; i++) {
			levels.allButton [i] = Ui ("level" + (i + 1));
			levels.allButton [i].AddComponent<Button> ();
			// The Animator starts disabled, so Show prints no "animated" for a button until a
			// script enables it.
			levels.allButton [i].AddComponent<Animator> ().enabled = false;
			Ui ("lock", levels.allButton [i]);
		}
		Go ("MapControls").AddComponent<MapControls> ();
		Go ("LevelClick").AddComponent<LevelClick> ();
	}

	static void Ingame ()
	{
		Common ();
		SoundControl sound = Sound ();
		GameObject loading = Loading ();
		// This one explosion prefab is handed to killgiap, killkiem and killrong below.
		GameObject effno = Engine.Prefab (Ui ("explosion"));

		spwan world = Go ("spwanmaps", y: -3).AddComponent<spwan> ();
		world.bg1 = Ui ("bg1");
		world.bg2 = Ui ("bg2");
		world.bg3 = Ui ("bg3");
		// The 21 trees share a name, so Screen prints all the active ones as one counted line.
		world._tree = new GameObject [21];
		for (int i = 0; i < 21; i++)
			world._tree [i] = Ui ("tree");
		// The starting ground piece is in the scene, while map0 to map2 below are prefabs;
		// ckeckboss gets this piece's MapGeniretiom as speeds.
		MapGeniretiom ground = Ui ("map", tag: "ground", y: -3).AddComponent<MapGeniretiom> ();
		world.maps = new [] { 0, 1, 2 }.Select (i => Prefab<MapGeniretiom> ("map" + i, "ground")).ToArray ();
		world.coin = new GameObject [2];
		for (int i = 0; i < 2; i++) {
			world.coin [i] = Prefab<Coinspeed> ("coins" + i);
			world.coin [i].GetComponent<Coinspeed> ().speeds = world.maps [0].GetComponent<MapGeniretiom> ();
			// Group 0 gets 5 coins at y 1 and group 1 gets 10 at y 2, from x 0 upward. Each coin
			// is taken out of the scene on its own, because a new GameObject always joins the
			// scene and the group became a prefab before the coin existed.
			for (int x = 0; x < 5 + 5 * i; x++)
				Engine.Prefab (Ui ("Coins", world.coin [i], tag: "Coins", x: x, y: 1 + i));
		}
		// These are bare tagged markers that tests hand in as the other side of a contact: check
		// at the origin, checkdestroy at x -20 and checkover at y -8.
		Go ("check", tag: "check");
		Go ("checkdestroy", tag: "checkdestroy", x: -20);
		Go ("checkover", tag: "checkover", y: -8);
		ckeckboss standing = Ui ("ckeckboss", tag: "boss", x: 15, y: -1).AddComponent<ckeckboss> ();
		standing.speeds = ground;
		standing.boss = standing.gameObject.AddComponent<SpriteRenderer> ();

		GameObject enemy = Prefab<bossspeed> ("boss", "boss");
		// The head is added after its enemy became a prefab, so it is removed from the scene
		// separately. Copies of the enemy bring it along as a child one unit higher.
		Engine.Prefab (Ui ("headboss", enemy, tag: "headboss", y: 1));
		GameObject enemies = Go ("spwanboss", x: 12);
		enemies.AddComponent<spwanboss> ().boss = enemy;
		Go ("spawnboss3", x: 12).AddComponent<spawnboss3> ().bos = Prefab<bossspeed> ("boss3", "boss3");
		iteammaincherter items = Go ("iteammaincherter", x: 12).AddComponent<iteammaincherter> ();
		// Four item prefabs, each tagged with its own name.
		items.iteam = new [] { "itemmang", "itemrong", "itemkiem", "itembaove" }.Select (n => Prefab<speeditem> (n, n)).ToArray ();
		spawnCloud clouds = Go ("spawnCloud", x: -13, y: 4).AddComponent<spawnCloud> ();
		clouds.cloud1 = new [] { "cloud1", "cloud2" }.Select (n => Prefab<speedCloud> (n)).ToArray ();

		GameObject gameover = Ui ("gameover", active: false);
		GameObject hero = Ui ("playercontrols", x: -5, y: -1);
		hero.AddComponent<Rigidbody2D> ();
		hero.AddComponent<Animator> ();
		playercontrols player = hero.AddComponent<playercontrols> ();
		player.loadingObject = loading;
		player.power = Ui ("power").GetComponent<Image> ();
		player.power.fillAmount = 0;
		player.gold = Go ("gold").AddComponent<Text> ();
		player.healtd = Go ("lives").AddComponent<Text> ();
		player.boss = enemies;
		player.mScriptChangeSound2 = sound;
		// The positional false makes killthuong start inactive, at world -4,-1 under the hero at
		// -5,-1.
		player.killthuong = Ui ("killthuong", hero, false, x: -4, y: -1);
		player.checkpower = Ui ("checkpower", active: false);
		player._GameOver = gameover;
		player.killgiap = Ui ("killgiap", hero, x: -5, y: -1);
		player.killgiap.AddComponent<killgiap> ().effno = effno;
		player.killkiem = Prefab<killkiem> ("killkiem");
		player.killkiem.GetComponent<killkiem> ().effno = effno;
		player.killrong = Prefab<killrong> ("killrong");
		player.killrong.GetComponent<killrong> ().effno = effno;
		// Tests expect a jump to set the hero's vertical velocity to this 10.
		player.jumpHight = 10;
		player.panelhead = Ui ("panelhead", active: false);
		player.effcoins = Prefab<point> ("effcoins");
		// gere has no image, so it shows on the screen only after it has been moved or turned.
		player.gere = Go ("gere", hero, x: -4, y: -1);

		GameObject popup = Ui ("popupGameFinish", active: false);
		// The finish popup and its GameFinish child start inactive and share the loading screen
		// with the hero.
		Go ("GameFinish", popup).AddComponent<GameFinish> ().loadding = loading;
		TextManager score = Go ("TextManager").AddComponent<TextManager> ();
		score._scoreText = Go ("score").AddComponent<Text> ();
		score.txtName = Go ("txtName", popup).AddComponent<InputField> ();
		score.popupGameFinish = popup;
		score.gameover = gameover;
		score.mScriptChangeSound3 = sound;

		// Only the pause button starts active; the panel and its three buttons start hidden.
		PauseControls pause = Go ("PauseControls").AddComponent<PauseControls> ();
		pause.pause = Ui ("pause");
		pause.panel = Ui ("pausepanel", active: false);
		pause.reStart = Ui ("restart", active: false);
		pause.reSume = Ui ("resume", active: false);
		pause.menu = Ui ("menu", active: false);
		pause.mScriptChangeSound4 = sound;
	}
}
