using System;
using UnityEngine;

/// <summary>
/// Player bullet that removes itself 0.2 seconds after it spawns.
/// </summary>
[Serializable]
public class bullet : MonoBehaviour
{	
	// alive time
	public float aliveTime;
	public float deathTime;
	// Use this for initialization
	public virtual void Start () 
	{
		// Destroy the bullet after x seconds
		aliveTime = Time.time;
		// Short life keeps player shots from crossing the wrapped screen.
		deathTime = 0.2f;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Destroy the bullet after the alive time 
		if(aliveTime + deathTime < Time.time)
			Destroy (gameObject);
			
	}
}
