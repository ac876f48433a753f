/*
 * Runs the level: it spawns each wave once no object tagged Enemy remains, and it keeps score and
 * life in static fields that the player ship and HUD scripts read and write. It also draws the HUD
 * and end screens and switches music. fearLevel steps from 1 to 6, each waveN call spawning its
 * enemies and advancing it, and level 6 ends the run.
 */
using UnityEngine; 
using System.Collections; 

[System.Serializable]
public class GameController : MonoBehaviour {
public static bool paused;
public static int maxLife = 500;
public static int life = 500;
public static int fear;
public static float shotsTaken;
public static float shotsHit;
public static int hitsTaken;
public static int numberOfWaves;
public static float gameTime;
public static float finalTime;
public static float gameOverTime;
public bool dieGameOver;
public bool winGameOver;

public static int currentBook = 1;
public void Awake()
{
	levelMusic.Play();
	levelMusic.loop = true;
}
public static int fearLevel = 1;

public int keepClose;
public GameObject player;
public GameObject sapienFighter;
public GameObject planetoid;
public GameObject hand;
public GameObject colossus;
public AudioSource levelMusic;
public AudioSource bossMusic;
public AudioSource waveStart;
public AudioSource gameOverSound;
public AudioSource victoryMusic;
public Transform[] textCards;
public Transform fearUp;
public GUIStyle style;
public GUIStyle grandTotalStyle;
			public GameController(){ // contructor
				keepClose = 1000;
			}

public void Start()
{
	player = GameObject.Find("GalaGod");
	// Static values survive scene reloads, so a restarted run begins again at the first wave.
	fearLevel = 1;
	currentBook = 1;
	life = maxLife;
	gameTime = Time.time;
}

public void Update()
{
	if( life <= 0 ){
		// Zero marks the time as not yet taken, so only the first frame of this game over is
		// recorded; resetScores sets it back to zero.
		if( gameOverTime == 0 ){
			print( "Set time" + Time.time);
			gameOverTime = Time.time;
			print("GameoverTime" + gameOverTime + 3);
		}
		gameOver();
	}
	if(GameObject.FindGameObjectsWithTag("Enemy").Length == 0 ) {
		numberOfWaves += 1;

		// newWave runs before the wave method, so its text card uses fearLevel before that method
		// advances it: at level 1 it picks textCards[0].
		switch( fearLevel ){
			// While no Enemy remains at level 6, ending is called every frame; its finalTime guard
			// keeps the first value.
			case 6:
				ending();
				break;
			case 5:
				newWave();
				wave5();
				break;
			case 4:
				newWave();
				wave4();
				break;
			case 3:
				newWave();
				wave3();
				break;
			case 2:
				newWave();
				wave2();
				break;
			default:
				newWave();
				wave1();
				break;
		}

		life = maxLife;
	}
}

public void wave1()
{
	//Create Enemies
	Vector2 location2d;
	for( int i = 0; i < 10; i++){
		// The int overload of Random.Range excludes its upper bound, so each coordinate falls in
		// -5000 to 4999.
		location2d = new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
		Instantiate(sapienFighter, location2d, Quaternion.identity);
	}
	

	fearLevel = 2;
}

public void wave2()
{
	//Sapien Fighters
	Vector2 location2d;
	for( int i = 0; i < 10; i++){
		location2d = new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
		Instantiate(sapienFighter, location2d, Quaternion.identity);
	}
	
	Vector2 location2d2;
	// Player coordinates are floats, so the float overload applies: a point within keepClose of
	// the ship on each axis, bounds included.
	location2d2 = new Vector2(Random.Range(player.transform.position.x-keepClose,player.transform.position.x+keepClose), Random.Range(player.transform.position.y-keepClose,player.transform.position.y+keepClose));
	Instantiate(planetoid, location2d2, Quaternion.identity);
	fearLevel = 3;
}

public void wave3()
{
	//Sapien Fighters
	Vector2 location2d;
	for( int i = 0; i < 6; i++){
		location2d = new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
		Instantiate(sapienFighter, location2d, Quaternion.identity);
	}
	
	//Planetoids around Player (Are in an Asteroid Belt)
	Vector2 location2d2;
	location2d2 = new Vector2(Random.Range(player.transform.position.x-keepClose,player.transform.position.x+keepClose), Random.Range(player.transform.position.y-keepClose,player.transform.position.y+keepClose));
	Instantiate(planetoid, location2d2, Quaternion.identity);
	
	Vector2 location2d3;
	location2d3 = new Vector2(Random.Range(player.transform.position.x-keepClose,player.transform.position.x+keepClose), Random.Range(player.transform.position.y-keepClose,player.transform.position.y+keepClose));
	Instantiate(planetoid, location2d3, Quaternion.identity);
	
	//HANDS	
	Vector2 location2d4;
	location2d4 =  new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
	Instantiate(hand, location2d4, Quaternion.identity);
	
	fearLevel = 4;
}

public void wave4()
{
	//HANDS
	Vector2 location2d;
	for( int i = 0; i < 4; i++){
		location2d = new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
		Instantiate(hand, location2d, Quaternion.identity);
	}
	
	fearLevel = 5;
}

public void wave5()
{
	currentBook = 5;
	// The boss track fades in over one second as the level track fades out; the isPlaying check
	// avoids a second fade.
	if(!bossMusic.isPlaying) StartCoroutine(CrossFade(levelMusic,bossMusic,1));
	bossMusic.loop = true;
	
	Vector2 location2d;
	for( int i = 0; i < 20; i++){
		location2d = new Vector2(Random.Range(-5000,5000), Random.Range(-5000,5000));
		Instantiate(sapienFighter, location2d, Quaternion.identity);
	}
	Vector2 position2d;
	position2d = new Vector2(2000,1000);
	Instantiate(colossus, position2d, Quaternion.identity);
	fearLevel = 6;
}

//Game Over
public void ending() {
	print("ending");
	winGameOver = true;
	if(finalTime==0){
	print("setting final time");
		// Run length counts from gameTime, which Start and resetScores set.
		finalTime = Time.time-gameTime;
	}
	paused = true;
}

//CALLS
public void newWave()
{
		// The player ship reads paused to stop input and zero its velocity.
		paused = true;
		waveTextCardEnter();
		waveStart.Play();
		waveStart.loop = false;
}

public IEnumerator slowTime(float delay)
{
	//Slow Time
	Time.timeScale = 0.5f;
	// Runs as a coroutine: frames go on at half speed until the real-time delay has passed.
	float pauseEndTime = Time.realtimeSinceStartup + delay;
	while (Time.realtimeSinceStartup < pauseEndTime) yield return null;
	Time.timeScale = 1;
}

public void waveTextCardEnter(){
	Instantiate(textCards[fearLevel-1], new Vector2(0,0), Quaternion.identity);
}

public void OnGUI()
{
	// Time
	float t = Time.time - gameTime;
	
	// For t = 125 seconds this gives 2 and 5, shown as 02:05.
	int minutes = (int)(t / 60);
	int seconds = (int)(t % 60);
	string timerString = string.Format("{0:00}:{1:00}",minutes,seconds);
	
	
	if(!dieGameOver && !winGameOver){
		GUI.Label(new Rect(120,Screen.height-30,0,20),"FEAR: "+fear, style);
		GUI.Label(new Rect(330,Screen.height-30,0,20),"Timer: "+timerString, style);
		// Guarded against dividing by zero; 3 hits from 4 shots show 75.00.
		if(shotsTaken > 0)
			GUI.Label(new Rect(570,Screen.height-30,0,20),"Accuracy: %"+((shotsHit/shotsTaken)*100).ToString("F2"), style);
		else GUI.Label(new Rect(570,Screen.height-30,0,20),"Accuracy: %0.00", style);
		GUI.Label(new Rect(800,Screen.height-30,0,20),"Hits Taken: "+hitsTaken, style);
	}
	if(dieGameOver){
		GUI.Label(new Rect(Screen.width/2, Screen.height/2,0,20),"You died. Press Space to Restart", style);
	}
	if(winGameOver){
		// With a frame time above zero, a zero duration makes the step infinite, and Clamp01 turns
		// it into 1, so the switch completes in one step.
		if(!victoryMusic.isPlaying) StartCoroutine(CrossFade(bossMusic,victoryMusic,0));
		
		int score = fear;
		// With finalTime 250 the time bonus is 2000; 3 of 4 shots hitting gives 3750; 3 hits taken
		// cost 300, so the total is fear plus 5450.
		float timeBonus = Mathf.Round((500/finalTime)*1000);
		float accuracyBonus = Mathf.Round(((shotsHit/shotsTaken)*10000)/2);
		int hitPenalty = hitsTaken*100;
		float grandScore = score + timeBonus+accuracyBonus-hitPenalty;
		// Lines appear one per second, counted from the ending: finalTime is the run's length, so
		// the ending came at gameTime+finalTime.
		if(Time.time-gameTime-finalTime > 1)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2-200,0,20),"Fear Game Points: "+score, style);
		if(Time.time-gameTime-finalTime > 2)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2-150,0,20),"Time Bonus: "+timeBonus, style);
		if(Time.time-gameTime-finalTime > 3)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2-100,0,20),"Accuracy Bonus: "+accuracyBonus, style);
		if(Time.time-gameTime-finalTime > 4)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2-50,0,20),"Hits Taken Penalty: -"+hitPenalty, style);
		if(Time.time-gameTime-finalTime > 5)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2+100,0,20),"Grand Total: "+grandScore, grandTotalStyle);
		if(Time.time-gameTime-finalTime > 6)
			GUI.Label(new Rect(Screen.width/2, Screen.height/2+200,0,20),"Thank you for playing\nYou are truly the Galagod\n\nPress Space to Continue", style);
		// Space is read only from seven seconds after the ending, one second after the last line
		// appears.
		if(Time.time-gameTime-finalTime > 7 && Input.GetKey(KeyCode.Space)){
			resetScores();
			Application.LoadLevel("TitleScreen");
		}
	}
}

// Fade between two audio clips over time
 public IEnumerator CrossFade(AudioSource a1, AudioSource a2, float duration) {
     // The incoming track takes the outgoing track's starting volume, and at each step the two
     // volumes sum to it.
     float v0 = a1.volume;
     a2.Play();
     float t = 0.0f;
     while (t < 1.0f) {
         // t goes from 0 to 1 over duration seconds of scaled time: with duration 2 at 50 frames a
         // second, each step adds 0.01.
         t = Mathf.Clamp01(t + Time.deltaTime / duration);
         a1.volume = (1 - t) * v0;
         a2.volume = t * v0;
         yield return null;
     }
     // A faded-out track is stopped, so later checks of isPlaying see only what can be heard.
     a1.Stop();
 }
public void gameOver()
{
//OnGameOver

	dieGameOver = true;	
	// gameOver runs every frame while life is zero or less; the check on gameOverSound keeps a
	// second fade from starting.
	if(levelMusic.isPlaying && !gameOverSound.isPlaying) StartCoroutine(CrossFade(levelMusic,gameOverSound,2));
	if(bossMusic.isPlaying && !gameOverSound.isPlaying) StartCoroutine(CrossFade(bossMusic,gameOverSound,2));
	// Restart needs two seconds since gameOverTime, taken on the first game-over frame.
	if(Input.GetKey(KeyCode.Space) && Time.time-gameOverTime > 2){
		
		resetScores();
		Application.LoadLevel("Game");
	}
}

public void resetScores()
{
	gameTime = Time.time;
	fear = 0;
	shotsTaken=0;
	shotsHit=0;
	hitsTaken=0;
	gameOverTime = 0;
	finalTime = 0;
}
public void calculateScore()
{
}
}
