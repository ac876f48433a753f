/*
 * Mirrors the shared fear score into a text element every frame.
 */
using UnityEngine; 

[System.Serializable]
public class Points : MonoBehaviour {
	public GUIText points;

	public void Start () {
	}

	public void Update () {
		points.text = "Fear: "+GameController.fear;

	}
}
