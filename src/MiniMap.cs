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
		// Despite the name this ends up holding twice the largest enemy distance.
		int minDist = 0;
		GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject obj in enemys)
		{
			//Assign enemy distance from player to variable
			if(Vector2.Distance(player.transform.position, obj.transform.position)*2 > minDist)
			{
				minDist = (int)(Vector2.Distance(player.transform.position, obj.transform.position)*2);
			}
			
		}
		//Zooms out camera when enemies are far away
		if(minDist > 10000)
		{
			gameObject.camera.orthographicSize = minDist;
		}
		
	}
}
