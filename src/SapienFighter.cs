using System;
using UnityEngine;

/// <summary>
/// Enemy fighter that pushes toward the player at capped speed and turns to fire at intervals.
/// </summary>
[Serializable]
public class SapienFighter : MonoBehaviour
{
	public int maxMove = 3;
	public float dontRotate;
	private float timeToRotate = 3.0f;
	public float randomOffSet;
	public int health = 50;
	public Animator anim;
	public Transform player;
	public Rigidbody2D bullet;
	public Transform bulletspawn;
	public AudioSource audioDeath;
	public AudioSource audioLaser;
		
	// Use this for initialization 
	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player").transform;
		randomOffSet = UnityEngine.Random.Range(0, 4);
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if(GameController.paused == false)
			movement();
	}
	
	public virtual void movement()
	{
		Vector3 direction = gameObject.transform.position - player.transform.position;
		
		// Force grows with distance, so far fighters pull harder until the clamp below caps speed
		// at maxMove.
		gameObject.rigidbody2D.AddForce(-direction);
		// Clamp the rigidbody velocity for artificial top speed
		gameObject.rigidbody2D.velocity = Vector2.ClampMagnitude(gameObject.rigidbody2D.velocity, maxMove);
		// randomOffSet adds up to 3 seconds so fighters do not all fire on the same frame.
		if(Time.time + randomOffSet > timeToRotate)
		{
			timeToRotate = Time.time + randomOffSet + dontRotate;
			//Face Player
			Vector3 pDist = gameObject.transform.position - player.transform.position;
			// Atan2 takes x before y to give an angle from the up axis, converted to degrees.
			float faceP = Mathf.Atan2(pDist.x,pDist.y) * Mathf.Rad2Deg;
			gameObject.transform.rotation = Quaternion.Euler(0,0,-faceP);
			shoot();
		}
		
		//Wraps on wrap script on camera
	}

	public virtual void shoot()
	{
		Rigidbody2D clone = Instantiate(bullet, bulletspawn.transform.position, Quaternion.identity) as Rigidbody2D;
		// Add velocity to the bullet
		clone.AddForce(-transform.up *5);
		if(audioLaser.isPlaying == false)
		{
			audioLaser.Play();
			audioLaser.loop = false;
		}	
	}
	
	public virtual void checkDead()
	{	
		if (health <= 0)
		{
			// The collider is removed so a dying fighter cannot be hit again and add fear twice.
			Destroy(collider2D);
			anim.SetBool("Death",true);
			GameController.fear += 25;
			if(audioDeath.isPlaying == false)
			{
				audioDeath.Play();
				audioDeath.loop = false;
			}
		}
	}
	public virtual void destroy()
	{
		Destroy(gameObject);
	}
	
	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Bullet")
		{
			GameController.shotsHit += 1;
			// Health 50 and 50 damage means one hit kills.
			health -= 50;
			Destroy(coll.gameObject);
			anim.SetBool("Hit", true);
		}
		checkDead();
	}
}
