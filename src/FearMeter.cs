using UnityEngine;

[System.Serializable]
public class FearMeter : MonoBehaviour {
	public Texture lifePips;

	public void Start () {

	}

	public void Update () {
	}

	public void OnGUI () {
		lifePips.wrapMode = TextureWrapMode.Repeat;
		float width = Screen.width-50;
		float pos = 100;
		float currentLife = GameController.life;
		float maxLife = GameController.maxLife;
		// Fill width is proportional to remaining life; with life 250 of 500 on an 850-wide
		// screen, pips reach x = 425.
		float lowerestX = (currentLife/maxLife)*(width);
		// Pips start at x = 100, so the bar is empty once life falls below a fifth of the width;
		// at zero or negative life nothing is drawn.
		for (float i = pos; i < lowerestX;i += lifePips.width/2) {
			GUI.DrawTextureWithTexCoords(new Rect(i,10,lifePips.width/2,lifePips.height/2),lifePips,new Rect(0,0,1,1));
		}


	}
}
