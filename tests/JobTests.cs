using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : Play {
	[Fact]
	public void TitleScreenShowsTheControlsThenStartsTheGame() {
		Hold();
		Application.LoadLevel("TitleScreen");
		TitleScreen title = Find<TitleScreen>("TitleScreen");
		Run(1);
		Assert.True(title.themeIntro.isPlaying);
		Assert.False(title.theme.isPlaying);
		Press(KeyCode.Space);
		Assert.False(title.anim.GetBool("Controls"));
		Run(2.1f);
		Assert.True(title.theme.isPlaying && title.theme.loop);
		Press(KeyCode.Space);
		Assert.True(title.controls.active && title.title.active);
		Run(2.1f);
		Assert.False(title.title.active);
		Press(KeyCode.Space);
		Assert.True(title.startTone.isPlaying);
		Assert.False(title.theme.isPlaying);
		Run(1.1f);
		Assert.NotNull(GameObject.Find("GalaGod"));
	}

	[Fact]
	public void ShipTurnsThrustsStopsAndFreezesWhilePaused() {
		Transform ship = Fly().transform;
		Hold(KeyCode.RightArrow);
		Engine.Frame();
		// If the ship starts unturned, one frame of 1/60 s turning right gives -4°, and
		// eulerAngles folds that into 0..360 as 356.
		Assert.Equal(356, ship.eulerAngles.z, 3);
		Hold(KeyCode.UpArrow);
		Run(0.5f);
		Assert.Equal(1000, ship.rigidbody2D.velocity.magnitude, 1);
		Press(KeyCode.C);
		Assert.Equal(0, ship.rigidbody2D.velocity.magnitude);
		GameController.paused = true;
		Vector3 at = ship.position;
		Hold(KeyCode.B);
		Run(0.5f);
		// Vector3 == allows a 1e-5 difference, so this checks that nothing moved while paused.
		Assert.True(ship.position == at);
	}

	[Fact]
	public void SpaceFiresAtMostEveryFireRate() {
		StartGame();
		GameController.paused = false;
		GalaGod god = Ship();
		Press(KeyCode.Space);
		Assert.Equal(1, GameController.shotsTaken);
		Assert.True(All<bullet>().Single().transform.position == god.bulletspawn.position);
		Assert.True(god.anim.GetBool("Shoot") && god.audio.isPlaying);
		Hold(KeyCode.Space);
		// This bounds the fire rate: no second shot after 0.15 s, but one by 0.25 s. The Shoot
		// bool is false again because its clip ends after 0.1 s.
		Run(0.15f);
		Assert.Equal(1, GameController.shotsTaken);
		Assert.False(god.anim.GetBool("Shoot"));
		Run(0.1f);
		Assert.Equal(2, GameController.shotsTaken);
	}

	[Fact]
	public void EnemyBulletHurtsTheShipAndDeathHidesIt() {
		GalaGod god = Fly();
		enemyBullet shot = Spawn<enemyBullet>(FighterBullet(Find<GameController>("GameController")), 0, 0);
		Engine.Frame();
		// A single enemy bullet takes 50 off the full life of 500.
		Assert.Equal(450, GameController.life);
		Assert.Equal(1, GameController.hitsTaken);
		Assert.True(god.anim.GetBool("Hit"));
		Assert.DoesNotContain(shot, All<enemyBullet>());
		GameController.life = 0;
		Engine.Frame();
		Assert.True(god.anim.GetBool("Dead") && god.deathSound.isPlaying);
		Run(1.1f);
		// The Dead clip sends die after 1 s, so by 1.1 s the ship is hidden and its collider is
		// gone.
		Assert.False(god.renderer.enabled);
		Assert.Null(god.collider2D);
	}

	[Fact]
	public void ClearingAWaveBringsItsCardAndTheNextSpawn() {
		GameController game = StartGame();
		Assert.True(GameController.paused && game.waveStart.isPlaying);
		Assert.Single(All<TextCardController>());
		Assert.Equal(10, All<SapienFighter>().Length);
		// The 2 s wave card has ended by 2.1 s, which unpauses play and removes the card.
		Run(2.1f);
		Assert.False(GameController.paused);
		Assert.Empty(All<TextCardController>());
		Assert.True(Ship().anim.GetBool("Invincible"));
		GameController.life = 300;
		ClearWave();
		Assert.Equal("Wave2Card(Clone)", All<TextCardController>().Single().gameObject.name);
		Assert.True(GameController.paused);
		// Clearing the wave restores life from 300 to the full 500.
		Assert.Equal(500, GameController.life);
		Assert.Equal(10, All<SapienFighter>().Length);
		Assert.InRange(All<Planet>().Single().transform.position.x, -1000, 1000);
	}

	[Fact]
	public void HudShowsFearTimerAccuracyAndHits() {
		StartGame();
		Assert.Equal(new[] { "FEAR: 0", "Timer: 00:00", "Accuracy: %0.00", "Hits Taken: 0" }, Labels());
		GameController.gameTime = Time.time - 125;
		GameController.fear = 50;
		GameController.shotsTaken = 4;
		GameController.shotsHit = 1;
		GameController.hitsTaken = 2;
		Engine.Frame();
		// 125 s shows as 02:05, and 1 hit in 4 shots shows as 25.00.
		Assert.Equal(new[] { "FEAR: 50", "Timer: 02:05", "Accuracy: %25.00", "Hits Taken: 2" }, Labels());
	}

	[Fact]
	public void DeathShowsGameOverAndSpaceRestartsAfterTwoSeconds() {
		GameController game = StartGame();
		GameController.fear = 75;
		GameController.life = 0;
		Hold(KeyCode.Space);
		Engine.Frame();
		Assert.Equal(new[] { "You died. Press Space to Restart" }, Labels());
		Assert.True(game.gameOverSound.isPlaying);
		// The restart waits for 2 s: at 1.9 s the same controller remains, and at 2.1 s a reloaded
		// one with fear reset to 0 has replaced it.
		Run(1.9f);
		Assert.Same(game, Find<GameController>("GameController"));
		Run(0.2f);
		Assert.NotSame(game, Find<GameController>("GameController"));
		Assert.Equal(0, GameController.fear);
	}

	[Fact]
	public void EndingShowsTheScoreLineByLineThenSpaceReturnsToTheTitle() {
		Run(2); // the game starts a while after start-up, as it does after the title screen
		GameController game = StartGame();
		GameController.fearLevel = 6;
		ClearWave();
		Assert.True(game.winGameOver && GameController.paused);
		// The first score line appears between 0.9 s and 1.1 s after the win.
		Run(0.9f);
		Assert.Empty(Labels());
		Run(0.2f);
		Assert.Equal(new[] { "Fear Game Points: 0" }, Labels());
		Assert.True(game.victoryMusic.isPlaying);
		Run(5);
		Assert.StartsWith("Thank you for playing", Labels().Last());
		Hold(KeyCode.Space);
		Run(0.5f);
		Assert.Same(game, Find<GameController>("GameController"));
		Run(0.5f);
		Assert.NotNull(GameObject.Find("TitleScreen"));
	}

	[Fact]
	public void FighterChasesFiresAndDiesToAPlayerBullet() {
		GameController game = StartGame();
		GameController.paused = false;
		SapienFighter fighter = Spawn<SapienFighter>(game.sapienFighter, 300, 0);
		Assert.True(RunUntil(() => fighter.audioLaser.isPlaying, 3.1f));
		Assert.Equal(1, fighter.transform.up.x, 2);
		Run(0.2f);
		Assert.True(fighter.transform.position.x < 300);
		// The fighter's speed settles between 2.9 and 3.01 units per second.
		Assert.InRange(fighter.rigidbody2D.velocity.magnitude, 2.9f, 3.01f);
		Spawn<bullet>(Ship().bullet, fighter.transform.position.x, 0);
		Engine.Frame();
		// A fighter kill adds 25 fear, and the hit counts toward accuracy.
		Assert.Equal(25, GameController.fear);
		Assert.Equal(1, GameController.shotsHit);
		Assert.True(fighter.anim.GetBool("Death") && fighter.audioDeath.isPlaying);
		Run(1.1f);
		Assert.DoesNotContain(fighter, All<SapienFighter>());
	}

	[Fact]
	public void HandDriftsNearThePlayerFiresFourAndFallsAfterItsHealth() {
		GameController game = StartGame();
		GameController.paused = false;
		Hand hand = Spawn<Hand>(game.hand, 500, 0);
		Engine.Frame();
		Assert.InRange(hand.endPos.x, -1000, 1000);
		Assert.True(RunUntil(() => All<enemyHandBullet>().Length == 4, 4.1f));
		Spawn<bullet>(Ship().bullet, hand.transform.position.x, hand.transform.position.y);
		Engine.Frame();
		// A bullet takes 50 off the hand's health of 1000. The Hit clip lasts 0.3 s, so the bool
		// is false again at 0.4 s.
		Assert.Equal(950, hand.health);
		Assert.True(hand.anim.GetBool("Hit"));
		Run(0.4f);
		Assert.False(hand.anim.GetBool("Hit"));
		hand.health = 50;
		Spawn<bullet>(Ship().bullet, hand.transform.position.x, hand.transform.position.y);
		Engine.Frame();
		Assert.Equal(150, GameController.fear);
		Run(1.1f);
		Assert.DoesNotContain(hand, All<Hand>());
	}

	[Fact]
	public void ColossusGrowsAfterItsFirstCollisionUpToTargetScale() {
		GameController game = StartGame();
		ChainedColossus colossus = Spawn<ChainedColossus>(game.colossus, 0, 1500);
		Run(0.5f);
		Assert.Equal(1, colossus.transform.lossyScale.x);
		Spawn<bullet>(Ship().bullet, 0, 1500);
		Run(2);
		// The colossus stays at scale 1 until the bullet touches it, then grows to about 10 within
		// 2 s.
		Assert.InRange(colossus.transform.lossyScale.x, 10, 10.11f);
	}

	[Fact]
	public void FearMeterPipsStartAt100AndReachInProportionToLife() {
		StartGame();
		Assert.Equal(100, Pips().First().x);
		// The pips span 704 units at life 500 (100 to 804) and half that, 352, at life 250, giving
		// an end of 452.
		Assert.Equal(804, Pips().Last().xMax);
		GameController.life = 250;
		Engine.Frame();
		Assert.Equal(452, Pips().Last().xMax);
	}

	[Fact]
	public void PointsLabelShowsFear() {
		StartGame();
		GameController.fear = 7;
		Engine.Frame();
		Assert.Equal("Fear: 7", Find<GUIText>("Points").text);
	}

	[Fact]
	public void CameraWidensTheWrapAndZoomsOutInBookFive() {
		StartGame();
		MainCamera view = Find<MainCamera>("MainCamera");
		view.timeTakenDuringLerp = 1;
		GameController.currentBook = 5;
		Engine.Frame();
		Ship().transform.position = new Vector3(3001, 0, 0);
		Run(1.1f);
		Assert.Equal(2000, view.camera.orthographicSize);
		// A ship at x = 3001 reappears at -2999, so in book five the wrap spans 6000 and the
		// camera size doubles from 1000 to 2000.
		Assert.Equal(-2999, Ship().transform.position.x, 1);
	}

	[Fact]
	public void MiniMapZoomsOutWhenAnEnemyIsFar() {
		GameController game = StartGame();
		Run(0.1f); // the wave's fighters wrap in from their spawn
		Spawn<SapienFighter>(game.sapienFighter, 6000, 0);
		Spawn<SapienFighter>(game.sapienFighter, 8000, 0); // listed after a nearer one
		Engine.Frame();
		// The bound 16000 is twice the farther fighter's 8000, so the zoom follows the farthest
		// enemy.
		Assert.InRange(Find<Camera>("MiniMap").orthographicSize, 15990, 16000);
	}

	[Fact]
	public void StarFieldPlacesAHundredStarsOfAllThreeKinds() {
		StartGame();
		var kinds = All<SpriteRenderer>().Select(s => s.gameObject.name).Where(n => n.StartsWith("star")).ToList();
		Assert.Equal(100, kinds.Count);
		// Clones keep the prefab name with (Clone) appended.
		Assert.Equal(new[] { "star1(Clone)", "star2(Clone)", "star3(Clone)" }, kinds.Distinct().OrderBy(n => n));
	}

	[Fact]
	public void BulletsLiveTheirSetTimes() {
		GameController game = StartGame();
		Spawn<bullet>(Ship().bullet, 0, 300);
		Spawn<enemyBullet>(FighterBullet(game), 0, 300);
		Spawn<enemyHandBullet>(game.hand.GetComponent<Hand>().bullet, 0, 300);
		// The lifetimes are bracketed: a player bullet is gone by 0.3 s, an enemy bullet by 0.6 s,
		// and a hand bullet by 2.1 s.
		Run(0.3f);
		Assert.Empty(All<bullet>());
		Assert.NotEmpty(All<enemyBullet>());
		Run(0.3f);
		Assert.Empty(All<enemyBullet>());
		Assert.NotEmpty(All<enemyHandBullet>());
		Run(1.5f);
		Assert.Empty(All<enemyHandBullet>());
	}

	[Fact]
	public void SlowTimeRunsFramesAtHalfSpeedForTheRealTimeDelay() {
		GameController game = StartGame();
		var clock = Stopwatch.StartNew();
		game.StartCoroutine(game.slowTime(0.2f));
		Engine.Frame();
		// deltaTime is step times timeScale, so half a step means slowTime set timeScale to 0.5.
		Assert.Equal(Engine.step / 2, Time.deltaTime);
		while (Time.timeScale != 1 && clock.Elapsed.TotalSeconds < 1) Engine.Frame();
		// The loop stops when timeScale returns to 1 or after 1 s of wall time. This checks that
		// the delay is measured in real seconds, not in slowed game time.
		Assert.True(clock.Elapsed.TotalSeconds >= 0.2);
		Assert.Equal(1, Time.timeScale);
	}
}
