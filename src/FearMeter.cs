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
		// Fill width from x = 100 is proportional to remaining life; with life 250 of 500 on an
		// 850-wide screen, the fill ends at x = 450.
		float fillEndX = pos + (currentLife/maxLife)*(width-pos);
		// At zero or negative life nothing is drawn.
		for (float i = pos; i < fillEndX;i += lifePips.width/2) {
			GUI.DrawTextureWithTexCoords(new Rect(i,10,lifePips.width/2,lifePips.height/2),lifePips,new Rect(0,0,1,1));
		}


	}
}
