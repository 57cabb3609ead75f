// The start: plays the engine's part. It builds each scene in code, reads one command a line from
// standard input (play, quit, a key or button name, or a blank line for one second) and runs frames.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared static state for the host. The level name, the menu, the player and the score text are
/// read by Program.Main to print one status line after each command.
/// </summary>
public static class Scenes {
	public static string level;
	public static menu menu;
	public static GameObject player;
	public static Text score;

	/// <summary>
	/// The position is set before parenting and SetParent keeps the world position, so x and y are
	/// world coordinates. For example, ChaoVerificador at y -0.6 under a player at 0 gets a local
	/// offset of -0.6.
	/// </summary>
	public static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		if (parent != null) g.transform.SetParent(parent.transform);
		return g;
	}

	// Runs one frame, then loads the level that the frame asked for.
	public static void Frame() {
		Engine.Step();
		Load();
	}

	/// <summary>
	/// Engine.Clear resets Application.levelAsked to null, so a second call does nothing until a
	/// frame asks for a level again. A name other than "Load" or "level-01" still empties the scene
	/// and becomes the level name.
	/// </summary>
	public static void Load() {
		string asked = Application.levelAsked;
		if (asked == null) return;
		Engine.Clear();
		level = asked;
		if (asked == "Load") Obj("Load").AddComponent<Load>();
		if (asked == "level-01") Level01();
	}

	public static void Menu() {
		Engine.Clear();
		// Engine.Clear leaves LayerMask.layers alone, so these names must already be set when
		// Level01 calls NameToLayer("Grounded"). An unset name would give -1.
		LayerMask.layers[0] = "Default";
		LayerMask.layers[8] = "Grounded";
		level = "menu";
		var g = Obj("Menu");
		menu = g.AddComponent<menu>();
		// The source is assigned after AddComponent, which has already run Awake without it.
		menu.efxSource = g.AddComponent<AudioSource>();
	}

	static void Level01() {
		player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		var r = player.AddComponent<run>();
		r.velo = 5f;
		r.forcaPulo = 400f;
		r.spritePlayer = Obj("Sprite", 0f, 0f, player).transform;
		r.spritePlayer.gameObject.AddComponent<Animator>();
		r.chaoVerificador = Obj("ChaoVerificador", 0f, -0.6f, player).transform;
		r.GameOver = Obj("GameOver");
		r.GameOver.SetActive(false);
		score = Obj("Pontos").AddComponent<Text>();
		player.AddComponent<Pontos>().MarcaPontos = score;

		// The ground is centred at x 0 and y -1, so its box spans x -2000 to 2000 and y -1.5 to
		// -0.5.
		var chao = Obj("Chao", 0f, -1f);
		chao.layer = LayerMask.NameToLayer("Grounded");
		chao.AddComponent<BoxCollider2D>().size = new Vector2(4000f, 1f);

		var cam = Obj("Main Camera", 4.78f);
		cam.AddComponent<Camera>();
		// Engine.Step skips disabled behaviours, so the shake runs no Update until something
		// enables it.
		cam.AddComponent<CameraTremendo>().enabled = false;

		var sm = Obj("SoundManager").AddComponent<SoundManager>();
		sm.efxSource = sm.gameObject.AddComponent<AudioSource>();
		sm.musicSource = sm.gameObject.AddComponent<AudioSource>();
		sm.musicSource.Play();
		var p = Obj("Pause").AddComponent<Pause>();
		p.image = p.gameObject.AddComponent<Image>();
		p.Play = new Sprite();
		// Paused and the image's current sprite are the same object.
		p.Paused = p.image.sprite = new Sprite();
		p.Bjump = Obj("Jump");
		p.Bslide = Obj("Slide");
		p.img = Obj("PauseImage");
		p.img.SetActive(false);
		p.Buttons = new AudioClip();
	}
}

public static class Program {
	public static void Main() {
		Scenes.Menu();
		string line;
		// The loop stops when a quit has been asked for or when input ends.
		while (!Application.quitAsked && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "play") Scenes.menu.play();
			else if (line == "quit") Scenes.menu.quit();
			else {
				if (line != "") Input.pressed.Add(line);
				// A blank line runs 60 frames, which is one second at the fixed 1/60 step. A named
				// key gets exactly one frame, because Engine.Step clears Input.pressed afterwards.
				for (int i = 0; i < (line == "" ? 60 : 1); i++) Scenes.Frame();
			}
			// This picks up the level that play asked for; Frame already loads anything a frame
			// asked for.
			Scenes.Load();
			// It prints "-" when there is no player and an empty score when no Text exists.
			Console.WriteLine(Scenes.level + " x=" + (Scenes.player == null ? "-" : Scenes.player.transform.position.x.ToString("f2")) + " score=" + Scenes.score?.text);
		}
	}
}
