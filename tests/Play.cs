using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes frame by frame, as the engine would.
public abstract class Play {
	static Play() { Scenes.Register(); }

	protected static void Run(float seconds) {
		for (float end = Time.time + seconds; Time.time < end; ) Engine.Frame();
	}
	protected static bool RunUntil(Func<bool> done, float seconds) {
		for (float end = Time.time + seconds; !done() && Time.time < end; ) Engine.Frame();
		return done();
	}
	protected static void Hold(params KeyCode[] keys) {
		Input.held.Clear();
		Input.held.UnionWith(keys);
	}
	protected static void Press(KeyCode key) {
		Hold(key);
		Engine.Frame();
		Hold();
	}

	// Loads "Game" from fresh scores and runs its first frame, which brings the first wave; its
	// fighters, placed at random, are moved to a corner, out of the ship's way.
	protected static GameController StartGame() {
		Hold();
		Application.LoadLevel("Game");
		GameController game = Find<GameController>("GameController");
		game.resetScores();
		Engine.Frame();
		foreach (SapienFighter fighter in All<SapienFighter>()) fighter.transform.position = new Vector3(800, 550, 0);
		return game;
	}
	// Past the first wave's card, with the ship no longer invincible.
	protected static GalaGod Fly() {
		StartGame();
		Run(2.1f);
		Ship().anim.SetBool("Invincible", false);
		return Ship();
	}
	protected static void ClearWave() {
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(enemy);
		Engine.Frame();
		Engine.Frame();
	}

	protected static GalaGod Ship() { return Find<GalaGod>("GalaGod"); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static T[] All<T>() where T : Component { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	protected static T Spawn<T>(Object prefab, float x, float y) where T : Component {
		Object clone = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		return ((clone as GameObject) ?? ((Component)clone).gameObject).GetComponent<T>();
	}
	protected static Rigidbody2D FighterBullet(GameController game) { return game.sapienFighter.GetComponent<SapienFighter>().bullet; }
	protected static string[] Labels() { return GUI.drawn.Select(d => d.Value).OfType<string>().ToArray(); }
	protected static Rect[] Pips() { return GUI.drawn.Where(d => d.Value is Texture).Select(d => d.Key).ToArray(); }
}
