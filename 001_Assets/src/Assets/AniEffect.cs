/*
 * Plays a sprite-sheet animation by moving this renderer's main texture offset across a cols by
 * rows grid, showing one cell every spd seconds, forever.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AniEffect:MonoBehaviour {


	
	public float spd = 0.02F;
	private float frameoffsety = 0.125F;
	private float frameoffsetx = 0.125F;
	private float offsetX;
	private float offsetY;
	public int cols;
	public int rows;
	
	public virtual void Awake() {
		// These replace the 0.125 defaults with the size of one cell in UV units; for example,
		// rows = 4 gives 0.25.
		frameoffsety = rows;
		frameoffsetx = cols;
		frameoffsety = (1/frameoffsety);
		frameoffsetx = (1/frameoffsetx);
		StartCoroutine(AnimationLoop(spd));
	}
	
	public virtual IEnumerator AnimationLoop(float speed) {
		
		while(true) {
			
			// Y starts at the top row and works down, so with 4 rows the offsets go 0.75, 0.5,
			// 0.25, 0.
			for (int iy = rows - 1;iy > -1;iy -= 1) {
			  offsetY = iy * frameoffsety;
				for (int ix = 0;ix < cols;ix += 1) {
					yield return new WaitForSeconds(speed);
					offsetX = ix * frameoffsetx;
					renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
				}
			}
			yield return null;
		}
	}
}
