/*
 * Each frame wraps Enemy- and Player-tagged objects to the opposite edge of a ±wrapX by ±wrapY
 * rectangle. Once GameController.currentBook is 5, it widens that rectangle to 3000 by 2000 and
 * starts a slow zoom-out timed from startLerping.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCamera : MonoBehaviour
{
	public Transform player;
	
	//screen clamp (when level loaded, adjust screen size for each level)
	public int wrapX = Screen.width;
	public int wrapY = Screen.height;
	
	public float timeStartedLerping;
	public bool isLerping;
	public float startingZoom = 1000;
	public float zoomedOut = 2000;
	public float timeTakenDuringLerp = 1000;
	
	
	// Use this for initialization
	public virtual void Start ()
	{
		print("Start: "+gameObject.camera.pixelWidth);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// isLerping is never cleared, so this block runs once.
		if(GameController.currentBook == 5 && isLerping == false)
		{
			startLerping();
			wrapX = 3000;
			wrapY = 2000;
		}
		
		//zoom out in level 5
		if(isLerping == true)
		{
			float timeSinceStarted = Time.time - timeStartedLerping;
			float percentageComplete = timeSinceStarted / timeTakenDuringLerp;
			// Mathf.Lerp clamps the fraction at 1: with the defaults the size is 1500 after 500 s
			// and stays at 2000 from 1000 s on.
			gameObject.camera.orthographicSize = Mathf.Lerp(startingZoom, zoomedOut, percentageComplete);
		}

		repositionObjects(GameObject.FindGameObjectsWithTag("Enemy"));
		repositionObjects(GameObject.FindGameObjectsWithTag("Player"));
	}

	public virtual void repositionObjects(GameObject[] array)
	{
		foreach(GameObject obj in array)
		{
			//camera Clamp
			if(obj.transform.position.x > wrapX)
			{
				// Placing the object one unit inside the opposite edge keeps it from wrapping
				// back: with wrapX 3000, x 3001 becomes -2999.
				obj.transform.position = new Vector3(-(wrapX-1),obj.transform.position.y,obj.transform.position.z);
			}
			
			if(obj.transform.position.x < -wrapX)
			{
				obj.transform.position = new Vector3((wrapX)-1,obj.transform.position.y,obj.transform.position.z);
			}
			
			if(obj.transform.position.y > wrapY)
			{
				obj.transform.position = new Vector3(obj.transform.position.x,-(wrapY-1),obj.transform.position.z);
			}
			
			if(obj.transform.position.y < -wrapY)
			{
				obj.transform.position = new Vector3(obj.transform.position.x,(wrapY)-1,obj.transform.position.z);
			}
		}
	}
	
	public virtual void startLerping()
	{
		isLerping = true;
		timeStartedLerping = Time.time;
	}
}
