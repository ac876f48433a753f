/*
 * Drives an enemy that hops between random points near the player and fires a four-way burst on a
 * fixed interval, with both paused while GameController.paused is set. randomPosition and movement
 * share timer, startPos and endPos, while shoot keeps its own timeToShoot. Each bullet hit costs
 * 50 health, and checkDead then removes the collider, plays the death animation and adds 150 to
 * GameController.fear.
 */
using System;
using UnityEngine;

[Serializable]
public class Hand : MonoBehaviour
{
	public int maxMove = 3;
	public int keepClose = 1000;
	public float dontShoot;//how long to wait to shooT
	private float timeToShoot = 2.0f;
	public float randomOffset;
	public int whenToMove = 2;
	public int health = 1000;
	public Animator anim;
	public Transform player;
	public Rigidbody2D bullet;
	public Transform[] bulletSpawns;
	public AudioSource audioDeath;
	public AudioSource audioLaser;
	//random coordinates to go to
	public float timer;
	public Vector3 startPos;
	public Vector3 endPos;
	
	// Use this for initialization
	public virtual void Start () 
	{
		player = GameObject.FindWithTag("Player").transform;
		randomPosition();
		randomOffset = UnityEngine.Random.Range(0, 3);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{	
		if(GameController.paused == false)
		{
			movement();
			shoot();
		}
	}

	public virtual void randomPosition()
	{
		timer = Time.time + randomOffset;
		startPos = gameObject.transform.position;
		// randomly picks left/ right, up/ down
		endPos = new Vector3(UnityEngine.Random.Range(player.position.x - keepClose, player.position.x + keepClose), UnityEngine.Random.Range(player.position.y - keepClose, player.position.y + keepClose), 0);
		anim.SetBool("Movement", true);
	}
	
	public virtual void movement()
	{
		// timer sits randomOffset seconds ahead of the moment a target is picked, so with
		// randomOffset 2 and whenToMove 2 a new target is picked 4 s after the last.
		if((Time.time - timer) > whenToMove)
		{
			randomPosition();
			print(Time.time);
		}
		// Vector3.Lerp clamps t to 0..1, so the hand waits at startPos while t is negative and
		// reaches endPos one second later.
		transform.position = Vector3.Lerp(startPos, endPos, Time.time - timer);
		if((gameObject.transform.position == endPos) && anim.GetBool("Movement"))
		{
			anim.SetBool("Movement", false);
			print(Time.time);
		}
	}
	
	public virtual void shoot()
	{
		if(Time.time + randomOffset > timeToShoot)
		{
			// randomOffset cancels out between bursts, so after the first burst the gap is
			// dontShoot seconds.
			timeToShoot = Time.time + dontShoot + randomOffset;
			// Fires from indices 0 to 3, so bulletSpawns needs at least four entries.
			for(int i = 0; i <= 3; i++)
			{
				Rigidbody2D clone = Instantiate(bullet, bulletSpawns[i].transform.position, Quaternion.identity) as Rigidbody2D;
				// Add velocity to the bullet
				clone.AddForce(bulletSpawns[i].transform.up * 10);	
			}
			if(audioLaser.isPlaying == false)
				{
					audioLaser.Play();
					audioLaser.loop = false;
				}	
		}
	}
	
	public virtual void checkDead()
	{
		if (health <= 0)
		{
			Destroy(collider2D);
			anim.SetBool("Death",true);
			anim.SetBool("Movement", false);
			GameController.fear += 150;
			if(audioDeath.isPlaying == false)
			{
				audioDeath.Play();
				audioDeath.loop = false;
			}
		}
	}
	public virtual void destroy()
	{
		Destroy(this.gameObject);
	}
	
	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Bullet")
		{
			GameController.shotsHit += 1;
			health -= 50;
			Destroy(coll.gameObject);
			anim.SetBool("Hit",true);
		}
		checkDead();
	}

	public virtual void feelingOkay()
	{
		anim.SetBool("Hit", false);
	}
}
