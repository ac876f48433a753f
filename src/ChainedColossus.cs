using UnityEngine;

[System.Serializable]
public class ChainedColossus : MonoBehaviour {
	public float desiredScale = 0.1f; 
	public int targetScale = 10; 
	public bool triggered = false;
	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {
		// Uses world scale against targetScale, so a scaled parent changes when growth stops;
		// growth starts only after the first collision.
		if(this.transform.lossyScale.x < targetScale && triggered){
			// Adds desiredScale per frame, not per second, so growth speed depends on frame rate.
			transform.localScale += (Vector3)new Vector2(desiredScale,desiredScale);
		}
	}
	
	public void OnCollisionEnter2D(){
		triggered = true;
	}
}
