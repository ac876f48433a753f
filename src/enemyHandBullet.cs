using System;
using UnityEngine;

/// <summary>
/// Boss bullet that removes itself 2 seconds after it spawns.
/// </summary>
[Serializable]
public class enemyHandBullet : MonoBehaviour
{	
	// alive time
	public float aliveTime;
	public float deathTime;
	// Use this for initialization
	public virtual void Start () 
	{
		// Destroy the bullet after x seconds
		aliveTime = Time.time;
		// Boss shots are slow and last longest to fill space around the boss.
		deathTime = 2;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Destroy the bullet after the alive time 
		if(aliveTime + deathTime < Time.time)
			Destroy (gameObject);
			
	}
}
