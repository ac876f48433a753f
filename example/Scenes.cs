// The host's part of the engine: builds the scenes "TitleScreen" and "Game" in code, with blank
// placeholder art, fills the fields that the inspector would fill and gives each clip's end event.
using UnityEngine;

/// <summary>
/// Any builders already registered under these two names are replaced. Program wraps each entry in
/// Application.scenes to print the load, and it does that only after this call, so Register must
/// run first.
/// </summary>
public static class Scenes {
	public static void Register() {
		Application.scenes["TitleScreen"] = TitleScene;
		Application.scenes["Game"] = GameScene;
	}

	static void TitleScene() {
		var screen = new GameObject("TitleScreen");
		var title = screen.AddComponent<TitleScreen>();
		// Animate reads each triple as parameter, seconds and method. For example, loadLevel is
		// sent 1 s after the Disappear bool turns true.
		title.anim = Animate(screen, "Title", 3, "titlesDone", "Controls", 2, "controlsDone", "Disappear", 1, "loadLevel");
		title.themeIntro = Sound(screen, 1.5f);
		title.theme = Sound(screen, 30);
		title.startTone = Sound(screen, 0.5f);
		title.title = new GameObject("title").AddComponent<SpriteRenderer>();
		title.controls = new GameObject("controls").AddComponent<SpriteRenderer>();
		// The controls art starts inactive, so Engine.IsLive skips it until the object is made
		// active again.
		title.controls.active = false;
		title.space = new GameObject("space").AddComponent<SpriteRenderer>();
	}

	static void GameScene() {
		// Body gives the ship the only trigger collider in this scene, so its overlaps send
		// OnTriggerEnter2D and then OnTriggerStay2D every frame, rather than a single
		// OnCollisionEnter2D.
		var ship = new GameObject("GalaGod") { tag = "Player" };
		var miniMap = new GameObject("MiniMap").AddComponent<MiniMap>();
		miniMap.gameObject.AddComponent<Camera>().orthographicSize = 5000;
		miniMap.player = ship.transform;
		var mainCamera = new GameObject("MainCamera").AddComponent<MainCamera>();
		mainCamera.gameObject.AddComponent<Camera>().orthographicSize = 1000;
		mainCamera.player = ship.transform;

		var god = ship.AddComponent<GalaGod>();
		// Shoot is the shortest clip: stopShoot comes 0.1 s after the Shoot bool turns true.
		god.anim = Animate(ship, "Hit", 1, "feelingOkay", "Invincible", 2, "vincible", "Dead", 1, "die", "Shoot", 0.1f, "stopShoot");
		Sound(ship, 0.3f);
		god.deathSound = Sound(ship, 1.5f);
		Body(ship, 30, true, 1);
		// With angle 0 the spawn point sits at (0, 40, 0), straight along the ship's own up.
		god.bulletspawn = Child(ship, "bulletspawn", 0, 40);
		god.bullet = Bullet<bullet>("Bullet", 5, 0.05f);

		new GameObject("FearMeter").AddComponent<FearMeter>().lifePips = new Texture { width = 32, height = 32 };
		var points = new GameObject("Points").AddComponent<Points>();
		points.points = points.gameObject.AddComponent<GUIText>();
		var stars = new GameObject("StarField").AddComponent<StarField>();
		stars.star1 = Star("star1");
		stars.star2 = Star("star2");
		stars.star3 = Star("star3");

		var control = new GameObject("GameController");
		var game = control.AddComponent<GameController>();
		game.levelMusic = Sound(control, 60);
		game.bossMusic = Sound(control, 60);
		game.waveStart = Sound(control, 1);
		game.gameOverSound = Sound(control, 3);
		game.victoryMusic = Sound(control, 60);
		game.style = new GUIStyle();
		game.grandTotalStyle = new GUIStyle();
		game.sapienFighter = Fighter();
		game.hand = Hand();
		// These prefabs are never live in Engine.IsLive, so the templates themselves get no Start,
		// Update, physics or drawing.
		game.planetoid = Prefab("Planetoid", "Untagged");
		game.planetoid.AddComponent<Planet>();
		Body(game.planetoid, 150, false, 1);
		game.colossus = Prefab("ChainedColossus", "Untagged");
		game.colossus.AddComponent<ChainedColossus>();
		Body(game.colossus, 100, false, 1);
		// The cards are named Wave1Card to Wave5Card. A null parameter times the clip from Awaken,
		// so each card gets endedAnimation 2 s after it is awakened.
		game.textCards = new Transform[5];
		for (int i = 0; i < 5; i++) {
			GameObject card = Prefab("Wave" + (i + 1) + "Card", "Untagged");
			card.AddComponent<TextCardController>();
			Animate(card, null, 2, "endedAnimation");
			card.AddComponent<SpriteRenderer>();
			game.textCards[i] = card.transform;
		}
	}

	static GameObject Fighter() {
		GameObject fighter = Prefab("SapienFighter", "Enemy");
		var sapien = fighter.AddComponent<SapienFighter>();
		sapien.anim = Animate(fighter, "Death", 1, "destroy");
		Body(fighter, 30, false, 1);
		// An angle of 180 puts the fighter's spawn point behind it: the rotated (0, 40, 0) comes
		// out at about (0, -40, 0).
		sapien.bulletspawn = Child(fighter, "bulletspawn", 180, 40);
		sapien.bullet = Bullet<enemyBullet>("enemy_bullet", 5, 0.0001f);
		sapien.audioDeath = Sound(fighter, 1);
		sapien.audioLaser = Sound(fighter, 0.3f);
		sapien.dontRotate = 3;
		return fighter;
	}

	static GameObject Hand() {
		GameObject handObject = Prefab("Hand", "Enemy");
		var hand = handObject.AddComponent<Hand>();
		hand.anim = Animate(handObject, "Hit", 0.3f, "feelingOkay", "Death", 1, "destroy");
		Body(handObject, 80, false, 1);
		hand.bulletSpawns = new Transform[4];
		// The four spawns sit a quarter turn apart at 100 units. The angles 0, 90, 180 and 270
		// give about (0, 100), (-100, 0), (0, -100) and (100, 0).
		for (int i = 0; i < 4; i++) hand.bulletSpawns[i] = Child(handObject, "spawn" + i, i * 90, 100);
		hand.bullet = Bullet<enemyHandBullet>("enemy_bullet", 8, 0.001f);
		hand.audioDeath = Sound(handObject, 1);
		hand.audioLaser = Sound(handObject, 0.3f);
		hand.dontShoot = 2;
		return handObject;
	}

	/// <summary>
	/// IsLive checks every parent, so the prefab flag also keeps any children of this object out of
	/// play.
	/// </summary>
	static GameObject Prefab(string name, string tag) {
		return new GameObject(name) { tag = tag, prefab = true };
	}

	// A bullet prefab named after its script.
	static Rigidbody2D Bullet<T>(string tag, float radius, float mass) where T : MonoBehaviour {
		// The tag, Bullet or enemy_bullet, is what Program's screen text filters out. The object's
		// name is the script's type name, for example bullet.
		GameObject shot = Prefab(typeof(T).Name, tag);
		shot.AddComponent<T>();
		// A small mass makes AddForce strong, because AddForce divides the force by mass.
		return Body(shot, radius, false, mass);
	}

	static GameObject Star(string name) {
		GameObject star = Prefab(name, "Untagged");
		star.AddComponent<SpriteRenderer>();
		return star;
	}

	/// <summary>
	/// Every body also gets a SpriteRenderer, so it is listed in the screen text. The radius is in
	/// local units, and Physics2D scales it by the larger of the object's x and y lossy scale.
	/// </summary>
	static Rigidbody2D Body(GameObject o, float radius, bool trigger, float mass) {
		o.AddComponent<SpriteRenderer>();
		var collider = o.AddComponent<CircleCollider2D>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		var body = o.AddComponent<Rigidbody2D>();
		body.mass = mass;
		return body;
	}

	// A spawn point: a child object turned by angle and placed distance along its own up.
	static Transform Child(GameObject parent, string name, float angle, float distance) {
		Transform child = new GameObject(name).transform;
		child.parent = parent.transform;
		child.rotation = Quaternion.Euler(0, 0, angle);
		// For angle 90 and distance 100, cos 90 ≈ 0 and sin 90 = 1 turn (0, 100, 0) into about
		// (-100, 0, 0).
		child.localPosition = child.rotation * new Vector3(0, distance, 0);
		return child;
	}

	static AudioSource Sound(GameObject o, float length) {
		var sound = o.AddComponent<AudioSource>();
		// After Play, isPlaying stays true for this many seconds unless loop is set.
		sound.length = length;
		return sound;
	}

	// Each clip's end event as (bool parameter, clip length, method); a null parameter is the clip
	// played on entry.
	static Animator Animate(GameObject o, params object[] clips) {
		var anim = o.AddComponent<Animator>();
		// The clips must come in whole triples: one or two leftover entries make clips[i + 1] or
		// clips[i + 2] throw. Convert.ToSingle lets a length be written as an int or a float.
		for (int i = 0; i < clips.Length; i += 3)
			anim.AddEvent((string)clips[i], System.Convert.ToSingle(clips[i + 1]), (string)clips[i + 2]);
		return anim;
	}
}
