/*
 * Swaps this object's texture each frame to show the level's food count, using one texture per
 * count from 0 to 4.
 */
using UnityEngine;

[System.Serializable]
public class WaterStatusBar : MonoBehaviour
{
	public LevelStatus level;
	
	public Texture2D amm0;
	
	public Texture2D amm1;
	
	public Texture2D amm2;
	
	public Texture2D amm3;
	
	public Texture2D amm4;

	public void  Awake (){
		level=(LevelStatus)FindObjectOfType(typeof(LevelStatus));
		// Only logs a message; Update still reads level every frame.
		if(!level)
			Debug.Log("XUI");
	}
	public void  Update (){
		var i=level.food;
		// Any food value outside 0–4 leaves the last texture in place.
		if(i==0)
			renderer.material.mainTexture=amm0;
		else
			if(i==1)
				renderer.material.mainTexture=amm1;
			else
				if(i==2)
					renderer.material.mainTexture=amm2;
				else
					if(i==3)
						renderer.material.mainTexture=amm3;
					else
						if(i==4)
							renderer.material.mainTexture=amm4;
	}
	
}
