using System;
using UnityEngine;

[Serializable]
public class StarField : MonoBehaviour
{
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	// Use this for initialization
	public virtual void Start ()
	{
		for (int i = 0; i < 100; i++)
		{
			Vector3 pos = new Vector3(UnityEngine.Random.Range(-3000,3000),UnityEngine.Random.Range(-2000,2000), 1);
			
			// The int Range excludes its upper bound, so num is 1, 2 or 3.
			int num = UnityEngine.Random.Range(1,4);
			if(num == 1)
				Instantiate(star1, pos, Quaternion.identity);
			else if(num == 2)
				Instantiate(star2, pos, Quaternion.identity);
			else
				Instantiate(star3, pos, Quaternion.identity);
		}
	}
}
