/*
 * Runs the title sequence: intro music leads into a looping theme and a title animation. Space
 * presses then advance to the controls card and finally stop the theme, play a start tone and
 * start the Disappear animation. loadLevel hides the prompt and loads the Game scene.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleScreen : MonoBehaviour
{
	[NonSerialized]
	public static bool shownTitle;
	[NonSerialized]
	public static bool shownControls;
		
	public AudioSource themeIntro;
	public AudioSource theme;
	public AudioSource startTone;
	
	public float instructionsTimer;
	public bool shownDirections;
	
	public Animator anim;
	public SpriteRenderer title;
	public SpriteRenderer controls;
	public SpriteRenderer space;
	
	// Use this for initialization
	public virtual void Start ()
	{
		themeIntro.Play();
		themeIntro.loop = false;
		
		theme.PlayDelayed(1.5f);
		theme.loop = true;
		
		anim = (gameObject.GetComponent(typeof(Animator)) as Animator);
		anim.SetBool("Title",true);
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if(Input.GetKeyDown(KeyCode.Space) && !anim.GetBool("Title"))
		{
			anim.SetBool("Controls", true);
			controls.active = true;
			
			// title goes inactive in controlsDone, so a press before that only shows the controls
			// card and a press after it starts the game.
			if(!title.active)
			{
				theme.Stop();
				if(startTone.isPlaying == false)
				{
					startTone.Play();
					startTone.loop = false;
				}
				
				anim.SetBool("Disappear",true);
				controls.active = false;
				title.active = false;
			}
		}
	}
	
	//Triggered by animation event
	public virtual void titlesDone()
	{
		anim.SetBool ("Title",false);
		controls.active = false;
	}
	
	public virtual void controlsDone()
	{
		anim.SetBool ("Controls",false);
		title.active = false;
	}
	
	public virtual void loadLevel()
	{
		space.active = false;
		Application.LoadLevel("Game");
	}
}
