/*
 * Tests the game's rules by driving the "Game" scene through the helpers in Play. Each test starts
 * a game, writes GameController's static figures directly, steps frames, then checks statics, live
 * components or the drawn GUI labels. Because those figures are static and outlive a scene, the
 * tests run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : Play {
	[Fact]
	public void DamageTableHoldsAndNothingLandsWhileHitInvincibleOrDead() {
		GalaGod god = Fly();
		GameController game = Find<GameController>("GameController");
		SapienFighter body = Spawn<SapienFighter>(game.sapienFighter, 0, 0);
		Engine.Frame();
		Assert.Equal(475, GameController.life);
		// The second frame of contact costs nothing while the ship is still hit; feelingOkay
		// clears that, so the next frame costs 10 (475 to 465).
		Engine.Frame();
		Assert.Equal(475, GameController.life);
		god.feelingOkay();
		Engine.Frame();
		Assert.Equal(465, GameController.life);
		Object.Destroy(body.gameObject);
		god.feelingOkay();
		god.anim.SetBool("Invincible", true);
		Spawn<enemyBullet>(FighterBullet(game), 0, 0);
		Run(0.1f);
		Assert.Equal(465, GameController.life);
		// Only once vincible ends invincibility does the waiting bullet land, costing 25 (465 to
		// 440).
		god.vincible();
		Engine.Frame();
		Assert.Equal(440, GameController.life);
		god.feelingOkay();
		god.anim.SetBool("Dead", true);
		Spawn<enemyBullet>(FighterBullet(game), 0, 0);
		Engine.Frame();
		Assert.Equal(440, GameController.life);
		// Three hits: the fighter twice and the bullet once; the bullet fired while dead does not
		// count.
		Assert.Equal(3, GameController.hitsTaken);
	}

	[Fact]
	public void WavesRunInOrderUpToTheEnding() {
		GameController game = StartGame();
		// Each ClearWave destroys every enemy and runs two frames so the next wave can spawn;
		// after two clears the third wave is live.
		ClearWave();
		ClearWave();
		Assert.Equal(6, All<SapienFighter>().Length);
		Assert.Equal(3, All<Planet>().Length);
		Assert.Single(All<Hand>());
		ClearWave();
		Assert.Empty(All<SapienFighter>());
		Assert.Equal(4, All<Hand>().Length);
		ClearWave();
		Assert.Equal(20, All<SapienFighter>().Length);
		Assert.Single(All<ChainedColossus>());
		Assert.Equal(5, GameController.currentBook);
		Assert.True(game.bossMusic.isPlaying);
		Assert.False(game.winGameOver);
		ClearWave();
		Assert.True(game.winGameOver);
		Assert.Equal(6, GameController.fearLevel);
	}

	[Fact]
	public void DeathInTheBossWaveFadesTheBossMusicIntoTheGameOverSound() {
		GameController game = StartGame();
		// Setting fearLevel to 5 makes clearing the first wave bring the boss wave.
		GameController.fearLevel = 5;
		ClearWave();
		Run(1.1f);
		GameController.life = 0;
		Run(2.1f);
		Assert.Equal(1, game.gameOverSound.volume);
		Assert.False(game.levelMusic.isPlaying || game.bossMusic.isPlaying);
	}

	[Fact]
	public void ScoreAddsFearTimeAndAccuracyBonusesLessTheHitPenalty() {
		StartGame();
		GameController.fear = 1000;
		GameController.shotsTaken = 60;
		GameController.shotsHit = 30;
		GameController.hitsTaken = 3;
		// Backdating gameTime makes the game appear to have lasted 250 seconds.
		GameController.gameTime = Time.time - 250;
		GameController.fearLevel = 6;
		ClearWave();
		Run(5.1f);
		// Grand total 1000 + 2000 + 2500 - 300 = 5200, the penalty matching the 3 hits set above.
		Assert.Equal(new[] { "Fear Game Points: 1000", "Time Bonus: 2000", "Accuracy Bonus: 2500", "Hits Taken Penalty: -300", "Grand Total: 5200" }, Labels());
	}

	[Fact]
	public void NewGameAfterAWinStartsFromFreshFigures() {
		StartGame();
		GameController.fear = 100;
		GameController.fearLevel = 5;
		ClearWave();
		ClearWave();
		Run(7.1f);
		Press(KeyCode.Space);
		Assert.NotNull(GameObject.Find("TitleScreen"));
		Application.LoadLevel("Game");
		Engine.Frame();
		// The HUD after reloading shows every figure back at zero.
		Assert.Equal(new[] { "FEAR: 0", "Timer: 00:00", "Accuracy: %0.00", "Hits Taken: 0" }, Labels());
		Assert.Equal(0, GameController.finalTime);
		Assert.Equal(1, GameController.currentBook);
	}

	[Fact]
	public void WrapMovesWhatPassesAnEdgeJustInsideTheOppositeOne() {
		StartGame();
		Transform[] enemies = All<SapienFighter>().Take(4).Select(f => f.transform).ToArray();
		enemies[0].position = new Vector3(851, 10, 0);
		enemies[1].position = new Vector3(-851, 10, 0);
		enemies[2].position = new Vector3(10, 601, 0);
		enemies[3].position = new Vector3(10, -601, 0);
		Ship().transform.position = new Vector3(850, 600, 0);
		Engine.Frame();
		// Passing 850 or 600 in either direction lands 1 unit inside the opposite edge, so 851
		// becomes -849. The ship sits exactly on the edge and stays put.
		Assert.Equal(new[] { new Vector3(-849, 10, 0), new Vector3(849, 10, 0), new Vector3(10, -599, 0), new Vector3(10, 599, 0) },
			enemies.Select(e => e.position));
		Assert.True(Ship().transform.position == new Vector3(850, 600, 0));
	}
}
