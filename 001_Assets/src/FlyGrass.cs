using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlyGrass : MonoBehaviour {
	private float offsetX, offsetY;
	
	void Awake () {
		// Starts the frame loop once, when the object wakes.
		StartCoroutine(AnimationLoop());
	}
	
	IEnumerator AnimationLoop () {
		while(true) {
		// Steps through a 2-row, 8-column texture grid, Y offset 0.5 first; 16 frames of 0.05 s
		// make a 0.8 s cycle.
		for(int j=1;j>-1;j--){
			offsetY = j*0.5f;
			for (int i=0;i<8;i++) {
				yield return new WaitForSeconds(0.05f);
				offsetX = i*0.125f;
				renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
			}
			}
			yield return null;
			}
	}
}
