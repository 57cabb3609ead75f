using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: these tests run one at a time, each from an empty scene.
public class GameTests {
	/// <summary>
	/// This equals Time.deltaTime while timeScale is 1.
	/// </summary>
	const float Dt = 1f / 60f;

	/// <summary>
	/// Pause sets Time.timeScale to 0. SoundManager.instance and brilho.ativa2 are statics that
	/// would otherwise carry over between tests. MonoBehaviour.print writes to standard error,
	/// which is silenced here.
	/// </summary>
	public GameTests() {
		Console.SetError(TextWriter.Null);
		Engine.Clear();
		Time.timeScale = 1f;
		SoundManager.instance = null;
		brilho.ativa2 = false;
	}

	static void Frames(int n) { for (int i = 0; i < n; i++) Scenes.Frame(); }
	static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null) => Scenes.Obj(name, x, y, parent);
	static GameObject Hidden(string name) { var g = Obj(name); g.SetActive(false); return g; }
	static GameObject Tagged(string tag, float x = 0f, float y = 0f) { var g = Obj(tag, x, y); g.tag = tag; return g; }
	static T Script<T>(float x = 0f, float y = 0f) where T : Component, new() => Obj(typeof(T).Name, x, y).AddComponent<T>();
	static T Find<T>() => GameObject.all.Select(g => g.GetComponent<T>()).First(c => c != null);
	static int Clones(string name) => GameObject.all.Count(g => g.name == name + "(Clone)");
	/// <summary>
	/// It adds a BoxCollider2D to the other object and sends it. Call looks methods up by name on
	/// every MonoBehaviour of the target, so scripts without OnTriggerEnter2D ignore it.
	/// </summary>
	static void Hit(Component target, GameObject other) => target.gameObject.SendMessage("OnTriggerEnter2D", other.AddComponent<BoxCollider2D>());
	static void Land(Component target, GameObject other) => target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
	static Animator Sprite() => Find<run>().spritePlayer.GetComponent<Animator>();

	// Menu, play, the Load scene, then level-01 after its first frame.
	static run Level() {
		Scenes.Menu();
		Scenes.menu.play();
		Scenes.Load();
		Frames(2);
		return Find<run>();
	}

	[Fact]
	public void StartLeadsThroughLoadToLevelWhereTheRunnerAndScoreMove() {
		Scenes.Menu();
		Scenes.menu.play();
		Scenes.Load();
		Assert.Equal("Load", Scenes.level);
		Frames(1);
		Assert.Equal("level-01", Scenes.level);
		Frames(120);
		float x = Scenes.player.transform.position.x;
		// Speed starts at 5 and gains 0.0005 a frame. Over 120 frames that gives about 10 + 0.0005
		// * 7260 / 60 ≈ 10.06, so the score reads "10 m ".
		Assert.True(x > 9f);
		Assert.Equal(Math.Round(x) + " m ", Scenes.score.text);
		Assert.True(Find<Camera>().transform.position.x > 4.78f);
	}

	[Fact]
	public void MenuPlayAndQuitClickThenLeave() {
		Scenes.Menu();
		var m = Scenes.menu;
		m.play();
		Assert.True(m.efxSource.isPlaying);
		Assert.Equal("Load", Application.levelAsked);
		m.efxSource.Stop();
		m.quit();
		// Quit plays the same click as play.
		Assert.True(m.efxSource.isPlaying && Application.quitAsked);
		Application.quitAsked = false;
		Input.pressed.Add("escape");
		// One frame with escape pressed in the menu asks to quit.
		Engine.Step();
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void LoadAsksForTheLevel() {
		Script<Load>();
		Engine.Step();
		Assert.Equal("level-01", Application.levelAsked);
	}

	[Fact]
	public void RunnerSpeedsUpAndMovesRight() {
		var r = Level();
		float velo = r.velo, x = r.transform.position.x;
		Frames(1);
		// The move uses the speed already raised this frame: 5.0005 / 60 ≈ 0.0833.
		Assert.Equal(velo + 0.0005f, r.velo, 5);
		Assert.Equal(x + r.velo * Dt, r.transform.position.x, 4);
		Assert.True(Sprite().GetBool("Running"));
	}

	[Fact]
	public void GroundedJumpPushesUpAndEndsTheSlide() {
		var r = Level();
		Assert.True(r.estaNoChao && Sprite().GetBool("chao"));
		// Slice is set first so that the jump can be seen clearing it.
		Sprite().SetBool("Slice", true);
		Input.pressed.Add("Jump");
		Frames(1);
		// Velocity equals forcaPulo exactly because the stub's AddForce adds straight to velocity.
		Assert.Equal(r.forcaPulo, r.GetComponent<Rigidbody2D>().velocity.y);
		Assert.False(Sprite().GetBool("Slice"));
	}

	[Fact]
	public void JumpInTheAirDoesNothing() {
		var r = Level();
		// Five units up is far above the ground box, which spans y -1.5 to -0.5.
		r.transform.position = new Vector3(0f, 5f, 0f);
		Input.pressed.Add("Jump");
		Frames(1);
		Assert.False(r.estaNoChao || Sprite().GetBool("chao"));
		Assert.Equal(0f, r.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void SlideLastsOneAndAHalfSeconds() {
		Level();
		Input.pressed.Add("s");
		// 80 frames is about 1.33 s and 100 frames is about 1.67 s, so the slide ends between
		// them, around 90 frames.
		Frames(80);
		Assert.True(Sprite().GetBool("Slice"));
		Frames(20);
		Assert.False(Sprite().GetBool("Slice"));
	}

	[Fact]
	public void StarsAreHiddenByThePlayer() {
		var r = Level();
		var star = Tagged("Stars");
		Hit(r, star);
		Assert.False(star.activeSelf);
	}

	[Fact]
	public void GameOverAtOrBelowTheLimit() {
		var r = Level();
		// -6.5 survives and -6.6 ends the run, so the limit lies between them.
		r.transform.position = new Vector3(0f, -6.5f, 0f);
		Frames(1);
		Assert.True(r.gameObject.activeSelf);
		Assert.False(r.GameOver.activeSelf);
		r.transform.position = new Vector3(0f, -6.6f, 0f);
		Frames(1);
		Assert.False(r.gameObject.activeSelf);
		Assert.True(r.GameOver.activeSelf);
	}

	[Fact]
	public void CameraEasesTowardThePlayerButNotLeftOfTheClamp() {
		var player = Tagged("Player");
		var cam = Script<Camera>();
		Frames(1);
		Assert.Equal(4.78f, cam.transform.position.x);
		player.transform.position = new Vector3(20f, 0f, 0f);
		Frames(1);
		// The target is the player's x plus 4, which is 24, and the camera moves 10 * Dt of the
		// gap in one frame: 4.78 + 19.22 / 6 ≈ 7.98. With the player at 0, the first frame leaves
		// the camera at the 4.78 clamp.
		Assert.Equal(4.78f + (24f - 4.78f) * 10f * Dt, cam.transform.position.x, 3);
	}

	[Fact]
	public void ScoreShowsWholeMetres() {
		var p = Script<Pontos>(137.6f);
		p.MarcaPontos = p.gameObject.AddComponent<Text>();
		Frames(1);
		// 137.6 rounds to 138.
		Assert.Equal("138 m ", p.MarcaPontos.text);
	}

	[Fact]
	public void PauseAndResumeByEscapeAndButton() {
		Level();
		var p = Find<Pause>();
		var sm = SoundManager.instance;
		Input.pressed.Add("escape");
		Frames(1);
		// Escape plays the Buttons clip, shows the Play sprite, stops time and music, and swaps
		// the buttons for the pause image. OnPause reverses each of these.
		Assert.True(sm.efxSource.isPlaying && sm.efxSource.clip == p.Buttons);
		Assert.Same(p.Play, p.image.sprite);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(p.Bjump.activeSelf || p.Bslide.activeSelf || sm.musicSource.isPlaying);
		Assert.True(p.img.activeSelf);
		sm.efxSource.Stop();
		p.OnPause();
		Assert.True(sm.efxSource.isPlaying && sm.musicSource.isPlaying);
		Assert.Same(p.Paused, p.image.sprite);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(p.Bjump.activeSelf && p.Bslide.activeSelf);
		Assert.False(p.img.activeSelf);
	}

	/// <summary>
	/// Seven hidden stage objects, of which only the first is shown, and a trigger collider on the
	/// controller.
	/// </summary>
	static ControledeEtapas Etapas() {
		var c = Script<ControledeEtapas>();
		c.gameObject.AddComponent<BoxCollider2D>();
		c.etapas = Enumerable.Range(0, 7).Select(i => Hidden("etapa" + i)).ToArray();
		c.etapas[0].SetActive(true);
		return c;
	}

	[Fact]
	public void StageStepsRunInOrderOnePerHitAndMoveTheTrigger() {
		var c = Etapas();
		var player = Tagged("Player");
		// The trigger's x after each hit; the last two hits leave it in place.
		float[] xs = { 137.0986f, 170.5086f, 208.3586f, 270.8786f, 315.5286f, 358.5486f, 408.1986f, 479.0786f, 509.0586f, 703.5087f, 741.3787f, 741.3787f };
		for (int step = 1; step <= 12; step++) {
			Hit(c, player);
			Frames(3);
			// Odd hits show the next stage (hit 1 shows etapa1, hit 3 shows etapa2). Even hits
			// hide the previous one (hit 2 hides etapa0).
			if (step % 2 == 1) Assert.True(c.etapas[(step + 1) / 2].activeSelf);
			else Assert.False(c.etapas[step / 2 - 1].activeSelf);
			Assert.Equal(xs[step - 1], c.transform.position.x);
			Assert.True(c.GetComponent<BoxCollider2D>().enabled);
		}
	}

	/// <summary>
	/// Six spawners are parented at heights 0 to 5 and share one hidden Fogo template. Six life
	/// markers are also created.
	/// </summary>
	static BOss Boss(GameObject player) {
		var b = Script<BOss>();
		b.gameObject.AddComponent<BoxCollider2D>();
		b.playerVelo = player;
		b.Boss = Hidden("Boss");
		b.Sombra = Hidden("Sombra");
		b.Efeito = Hidden("Efeito");
		b.Poder = Hidden("Poder");
		b.Poder.AddComponent<Animator>();
		var fogo = Hidden("Fogo");
		b.BoladeFogo = Enumerable.Range(0, 6).Select(i => {
			var s = Obj("Spawner", 0f, i, b.gameObject);
			s.AddComponent<SpwnBoladeFogo>().BoladeFogo = fogo;
			s.SetActive(false);
			return s;
		}).ToArray();
		b.vidaBoss = Enumerable.Range(0, 6).Select(i => Obj("vida" + i)).ToArray();
		return b;
	}

	[Fact]
	public void BossFightKeepsPaceFiresSixVolleysThenRisesAway() {
		var r = Level();
		var b = Boss(r.gameObject);
		var poder = b.Poder.GetComponent<Animator>();
		// One frame runs the boss's Start before the hit.
		Frames(1);
		r.velo = 8f;
		Hit(b, r.gameObject);
		Assert.True(b.Efeito.activeSelf);
		Assert.False(b.GetComponent<BoxCollider2D>().enabled);
		for (int i = 0; i < 2; i++) {
			float x = b.transform.position.x;
			Frames(1);
			// While active, the boss moves by the player's velo * Dt each frame, 8 / 60 here,
			// keeping pace.
			Assert.Equal(r.velo * Dt, b.transform.position.x - x, 5);
		}
		Frames(8);
		Assert.True(b.Boss.activeSelf && b.Sombra.activeSelf && b.Poder.activeSelf);
		// The attack flag turns on between 48 and 50 frames after the hit.
		Frames(38);
		Assert.False(poder.GetBool("BossAtaque"));
		Frames(2);
		Assert.True(poder.GetBool("BossAtaque"));
		for (int volley = 1; volley <= 6; volley++) {
			// Each 132-frame volley, 2.2 s, adds three fireball clones, hides one life marker
			// counting down from index 5 and leaves no spawner shown.
			Frames(132);
			Assert.Equal(3 * volley, Clones("Fogo"));
			Assert.Equal(6 - volley, b.vidaBoss.Count(v => v.activeSelf));
			Assert.False(b.vidaBoss[6 - volley].activeSelf);
			Assert.DoesNotContain(b.BoladeFogo, s => s.activeSelf);
		}
		Frames(1);
		Assert.False(poder.GetBool("BossAtaque"));
		// 300 frames after the last volley the boss object has been destroyed.
		Frames(300);
		Assert.DoesNotContain(b.gameObject, GameObject.all);
	}

	[Fact]
	public void BossVolleysAreOneOfThreePatterns() {
		var b = Script<BOss>();
		b.BoladeFogo = Enumerable.Range(0, 6).Select(i => Hidden("Spawner" + i)).ToArray();
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 60; i++) {
			b.sorteiodeAtaques();
			// Records the active spawner indices as a string. Over 60 draws, exactly the three
			// patterns 012, 034 and 345 appear.
			seen.Add(string.Concat(Enumerable.Range(0, 6).Where(k => b.BoladeFogo[k].activeSelf)));
			foreach (var s in b.BoladeFogo) s.SetActive(false);
		}
		Assert.Equal(new[] { "012", "034", "345" }, seen.OrderBy(s => s));
	}

	[Fact]
	public void FallingTrapGetsHeavyGravity() {
		var t = Script<GatinhodaTrap>();
		t.Trap = Obj("Trap");
		Hit(t, Tagged("Player"));
		Assert.Equal(4f, t.Trap.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void IronBallShows() {
		var t = Script<GatinhoTrapBoladeFerro>();
		t.bolaFerro = Hidden("Bola");
		Hit(t, Tagged("Player"));
		Assert.True(t.bolaFerro.activeSelf);
	}

	[Fact]
	public void BatsShow() {
		var t = Script<TrapMorcegos>();
		t.Morcegos = Hidden("Morcegos");
		Hit(t, Tagged("Player"));
		Assert.True(t.Morcegos.activeSelf);
	}

	[Fact]
	public void OtherTagsDoNothingToTriggers() {
		var other = Obj("Other");
		var trap = Script<GatinhodaTrap>();
		trap.Trap = Obj("Trap");
		var bats = Script<TrapMorcegos>();
		bats.Morcegos = Hidden("Morcegos");
		var music = Script<finish>();
		music.musicFinish = music.gameObject.AddComponent<AudioSource>();
		var b = Boss(Tagged("Player"));
		Frames(1);
		// Every script gets a hit from an untagged object, then ten frames pass for any delayed
		// effect to appear.
		foreach (Component c in new Component[] { trap, bats, music, b }) Hit(c, other);
		Frames(10);
		Assert.Null(trap.Trap.GetComponent<Rigidbody2D>());
		Assert.False(bats.Morcegos.activeSelf || music.musicFinish.isPlaying || b.Efeito.activeSelf);
	}

	[Fact]
	public void RockTrapSpawnsOnlyAfterTheHitEveryInterval() {
		var t = Script<Trap_SpawnPedras>();
		t.Pedras = Enumerable.Range(0, 3).Select(i => Hidden("Pedra")).ToArray();
		t.PedrasRolando = 3;
		// Before the hit, 200 frames spawn nothing. After it, the first rock appears at once, the
		// second between 101 and 111 frames later, and the count stops at three, matching
		// PedrasRolando.
		Frames(200);
		Assert.Equal(0, Clones("Pedra"));
		Hit(t, Tagged("Player"));
		Frames(1);
		Assert.Equal(1, Clones("Pedra"));
		Frames(100);
		Assert.Equal(1, Clones("Pedra"));
		Frames(10);
		Assert.Equal(2, Clones("Pedra"));
		Frames(600);
		Assert.Equal(3, Clones("Pedra"));
	}

	[Fact]
	public void FallingPlatformShakesTheCameraThenFalls() {
		var cam = Obj("Main Camera");
		var shake = cam.AddComponent<CameraTremendo>();
		shake.enabled = false;
		var p = Script<PlataformaCai>();
		p.camerat = cam;
		Frames(1);
		Land(p, Tagged("Player"));
		Assert.True(shake.enabled);
		Frames(1);
		var tilt = cam.transform.localRotation;
		Frames(1);
		// The tilt is random, so it differs from frame to frame and is not the identity.
		Assert.NotEqual(tilt, cam.transform.localRotation);
		Assert.NotEqual(Quaternion.identity, tilt);
		// Within 70 frames the shake stops, the rotation returns to identity and the platform has
		// a Rigidbody2D. At y -5.1 it then hides.
		Frames(70);
		Assert.False(shake.enabled);
		Assert.Equal(Quaternion.identity, cam.transform.localRotation);
		Assert.NotNull(p.GetComponent<Rigidbody2D>());
		p.transform.position = new Vector3(0f, -5.1f, 0f);
		Frames(1);
		Assert.False(p.gameObject.activeSelf);
	}

	[Fact]
	public void FlyingEnemyBobsDownThenUp() {
		var e = Script<In_Voador01>();
		e.speedy = 2f;
		e.duracaoPosicao = 1f;
		Frames(50);
		// The enemy moves down at speedy units a second, so 50 frames reach about -1.667. By 120
		// frames, two seconds, it is back near 0.
		Assert.Equal(-2f * 50 * Dt, e.transform.position.y, 3);
		Frames(70);
		Assert.InRange(e.transform.position.y, -0.1f, 0.01f);
	}

	[Fact]
	public void WalkingEnemyTurnsRound() {
		var e = Script<In_chao>();
		e.speedy = 2f;
		e.duracaoPosicao = 1f;
		Frames(50);
		// Same timing as the flying enemy, but along x.
		Assert.Equal(-2f * 50 * Dt, e.transform.position.x, 3);
		Frames(70);
		Assert.InRange(e.transform.position.x, -0.2f, 0.01f);
	}

	[Fact]
	public void WheelReversesOnRocksOnly() {
		var w = Script<Roda>();
		w.speedy = 2f;
		Frames(1);
		Assert.True(w.transform.position.x < 0f);
		Land(w, Obj("Other"));
		Land(w, Tagged("Pedras"));
		Frames(2);
		// One frame left gives -2 * Dt. The untagged landing changes nothing, while the Pedras
		// landing turns the wheel, so two frames right end at -2 * Dt + 4 * Dt = 2 * Dt.
		Assert.Equal(2f * Dt, w.transform.position.x, 4);
	}

	[Fact]
	public void FinishMusicPlaysOnThePlayersHit() {
		var player = Tagged("Player");
		var f = Script<finish>();
		f.musicFinish = f.gameObject.AddComponent<AudioSource>();
		var final = Script<Final>();
		final.musicSourceFinish = final.gameObject.AddComponent<AudioSource>();
		Hit(f, player);
		Hit(final, player);
		Assert.True(f.musicFinish.isPlaying && final.musicSourceFinish.isPlaying);
	}

	[Fact]
	public void EndingDriftsOnceAStarTouchesIt() {
		var f = Script<Final>();
		f.efeito01 = Hidden("efeito01");
		Frames(1);
		Assert.Equal(0f, f.transform.position.x);
		Hit(f, Tagged("estrelas"));
		Frames(2);
		Assert.True(f.efeito01.activeSelf);
		// After a star touches it, the ending drifts 2 units a second in x and 0.1 in y; two
		// frames give 4 * Dt and 0.2 * Dt.
		Assert.Equal(2f * 2f * Dt, f.transform.position.x, 4);
		Assert.Equal(2f * 0.1f * Dt, f.transform.position.y, 4);
	}

	[Fact]
	public void GlowGrowsWithStarsAndDriftsAtScaleThree() {
		var b = Script<brilho>();
		var star = Tagged("estrelas");
		Hit(b, star);
		// Each star adds 0.06 to the scale and is destroyed. 1.06 does not set ativa2, but 2.95 +
		// 0.06 = 3.01 does, and the glow then drifts -0.1 and +0.1 units a second.
		Assert.Equal(1.06f, b.transform.localScale.x, 4);
		Assert.DoesNotContain(star, GameObject.all);
		Frames(1);
		Assert.False(brilho.ativa2);
		b.transform.localScale = new Vector3(2.95f, 2.95f, 1f);
		Hit(b, Tagged("estrelas"));
		Frames(1);
		Assert.True(brilho.ativa2);
		Assert.Equal(-0.1f * Dt, b.transform.position.x, 5);
		Assert.Equal(0.1f * Dt, b.transform.position.y, 5);
	}

	[Fact]
	public void StarsDriftTowardTheGlow() {
		Tagged("brilhoo", 10f, 5f);
		var s = Script<estrelas>();
		Frames(1);
		// In one frame the star covers 0.1 * Dt of its offset to the brilhoo object: 10 * 0.1 / 60
		// ≈ 0.0167 in x.
		Assert.Equal(10f * 0.1f * Dt, s.transform.position.x, 5);
		Assert.Equal(5f * 0.1f * Dt, s.transform.position.y, 5);
	}

	[Fact]
	public void LightSpeedsUpToTheRight() {
		var l = Script<Luz>();
		l.velo = 1f;
		Frames(1);
		// Unlike the runner, the light moves by its speed before the 0.0005 rise, so x is exactly
		// 1 * Dt.
		Assert.Equal(Dt, l.transform.position.x, 5);
		Assert.Equal(1.0005f, l.velo, 5);
	}
}
