using System;
using UnityEngine;

/// <summary>
/// Fighter bullet that removes itself 0.5 seconds after it spawns.
/// </summary>
[Serializable]
public class enemyBullet : MonoBehaviour
{	
	// alive time
	public float aliveTime;
	public float deathTime;
	// Use this for initialization
	public virtual void Start () 
	{
		// Destroy the bullet after x seconds
		aliveTime = Time.time;
		// Fighter shots live a bit longer than player shots.
		deathTime = 0.5f;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Destroy the bullet after the alive time 
		if(aliveTime + deathTime < Time.time)
			Destroy (gameObject);
			
	}
}
