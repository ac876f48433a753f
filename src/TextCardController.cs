using System;
using UnityEngine;

/// <summary>
/// Card shown while the game is paused; its animation end resumes play.
/// </summary>
[Serializable]
public class TextCardController : MonoBehaviour
{
	public GameObject player;

	// Use this for initialization
	public virtual void Start()
	{
		// Finds the player by object name, so the player object must be named GalaGod.
		player = GameObject.Find("GalaGod");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	public virtual void endedAnimation()
	{
		// Called when the card animation ends; unpauses and makes the player invincible.
		GameController.paused = false;
		((Animator)player.GetComponent(typeof(Animator))).SetBool("Invincible",true);
		Destroy(gameObject);
	}
}
