using System;
using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
[Serializable]
public class Planet : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
