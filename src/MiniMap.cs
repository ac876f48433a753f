using System;
using UnityEngine;

[Serializable]
public class MiniMap : MonoBehaviour
{
	public Transform player;
	
	// Use this for initialization
	public virtual void Start()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Twice the largest enemy distance, used as the camera size.
		int zoom = 0;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject obj in enemies)
		{
			//Assign enemy distance from player to variable
			if(Vector2.Distance(player.transform.position, obj.transform.position)*2 > zoom)
			{
				zoom = (int)(Vector2.Distance(player.transform.position, obj.transform.position)*2);
			}
			
		}
		//Zooms out camera when enemies are far away
		if(zoom > 10000)
		{
			gameObject.camera.orthographicSize = zoom;
		}
		
	}
}
