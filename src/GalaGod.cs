/*
 * Drives the player ship. Each unpaused frame it fires, turns, thrusts or brakes from input, then
 * checks for death. Trigger callbacks subtract life from the static GameController counters.
 * Damage, recovery and death are gated by the animator's Hit, Invincible and Dead booleans, which
 * feelingOkay, vincible and die clear. While GameController.paused is set, input is ignored and
 * the body is held still.
 */
using UnityEngine; 

[System.Serializable]
public class GalaGod : MonoBehaviour { 
  // Set up public variables 
	public int maxSpeed; 
	public int angleSpeed; 
	
	public Rigidbody2D bullet; 
	public float fireRate; 
	private float nextFire; 
	public Transform bulletspawn; 
	
	public AudioSource deathSound;
	public bool deathAnimPlayed = false;
	
	public Animator anim; 
	
	// Use this for initialization 
	public void Start () { 
	// These overwrite whatever the inspector set, so tuning happens here.
	fireRate = 0.2f; 
	maxSpeed = 1000;
	angleSpeed = 4;
  } 
  
  public void Update () { 
    if(!GameController.paused){
    	shoot(); 
		movement (); 
		checkDead();
	}
	if(GameController.paused){
		gameObject.rigidbody2D.velocity = new Vector2(0,0); 			
	}
  } 
       
  public void movement () { 
    if(Input.GetAxis("Horizontal") != 0){ 
      // Turning is per frame, not per second: with the axis at 1 and angleSpeed 4, a heading of 90
      // degrees becomes 86.
      float angle = gameObject.transform.eulerAngles.z - Input.GetAxis("Horizontal")*angleSpeed; 
      gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle)); 
    } 
    
    if(Input.GetKey(KeyCode.B) || Input.GetKey("up")){       
    	
    	gameObject.rigidbody2D.AddForce(transform.up*10000);
    	  
    }
    
    if(Input.GetKey(KeyCode.C) || Input.GetKey("down")){ 
      gameObject.rigidbody2D.velocity = new Vector2(0,0); 
    } 
   
	// Caps the current velocity's length at maxSpeed, 1000 after Start, keeping its direction.
	gameObject.rigidbody2D.velocity = Vector2.ClampMagnitude(gameObject.rigidbody2D.velocity, maxSpeed);
  }  
  
  public void shoot () { 
    // nextFire holds the earliest time the next shot may go; with fireRate 0.2, holding Space
    // fires at most five shots a second.
    if(Input.GetKey(KeyCode.Space) && Time.time > nextFire){
      GameController.shotsTaken += 1;
      nextFire = Time.time+fireRate; 
      Rigidbody2D clone = (Rigidbody2D)Instantiate(bullet, bulletspawn.transform.position, Quaternion.identity); 
      
      clone.AddForce(transform.up*10000);
      	anim.SetBool("Shoot", true); 
		if (!audio.isPlaying) {
				audio.Play ();
				audio.loop = false;
			}
    } 
    
  } 
  public void stopShoot() { 
   	anim.SetBool("Shoot", false);
   } 
   
   public void OnTriggerEnter2D(Collider2D coll){
   bool invincible = anim.GetBool("Invincible");
   bool hit = anim.GetBool("Hit");
   bool dead = anim.GetBool("Dead");
	// A collider tagged enemy_bullet costs 50 life and is destroyed; one tagged Enemy costs 25.
	// Setting Hit then blocks further damage until feelingOkay clears it.
	if(!invincible && !hit && !dead){
   	if(coll.gameObject.tag == "enemy_bullet"){
   		GameController.hitsTaken++;
   		GameController.life = GameController.life - 50;
   		Destroy(coll.gameObject);
   		anim.SetBool("Hit", true);
   	}
	if(coll.gameObject.tag == "Enemy"){
   		GameController.hitsTaken++;
   		GameController.life = GameController.life - 25;
   		anim.SetBool("Hit", true);
   	}
   	
   }
   }
   
   public void OnTriggerStay2D(Collider2D coll){
   bool invincible = anim.GetBool("Invincible");
   bool hit = anim.GetBool("Hit");
   bool dead = anim.GetBool("Dead");
   // Staying in contact costs less than first contact, 25 for a bullet and 10 for an enemy, under
   // the same flag gate.
   if(!invincible && !hit && !dead){
   	if(coll.gameObject.tag == "enemy_bullet"){
   		GameController.hitsTaken++;
   		GameController.life = GameController.life - 25;
   		Destroy(coll.gameObject);
   		anim.SetBool("Hit", true);
   	}
	if(coll.gameObject.tag == "Enemy"){
   		GameController.hitsTaken++;
   		GameController.life = GameController.life - 10;
   		anim.SetBool("Hit", true);
   	}
   	
   }
   }
   
   public void feelingOkay() {
   anim.SetBool("Hit", false);
   }
   
   public void vincible() {
   anim.SetBool("Invincible", false);
   }
   
   public void checkDead() {
   		// deathAnimPlayed keeps the death sound and flags from firing again after die clears Dead.
   		if(GameController.life <= 0 && !anim.GetBool("Dead") && !deathAnimPlayed){
   			anim.SetBool("Dead", true);
   			anim.SetBool("Hit", false);
   			if(!deathSound.isPlaying){
				deathSound.Play();
				deathSound.loop = false;
			}
   			deathAnimPlayed = true;
   		}
   }
   
   public void die() {
   		Destroy(collider2D);
   		gameObject.renderer.enabled = false;
   		anim.SetBool("Hit", false);
   		anim.SetBool("Dead", false);
   		anim.SetBool("Shoot", false);
   }
} 
