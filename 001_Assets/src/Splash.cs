/*
 * Plays a 4×4 sprite-sheet animation once by stepping the texture offset, then destroys the
 * object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash : MonoBehaviour
{
	private float frameoffset;
	
	private float moffset;
	
	private float offsetX;
	
	private float offsetY;
	
	public Splash (){
		frameoffset=0.25f;
	}
	public void  Awake (){
		StartCoroutine(AnimationOnce());
	}
	public IEnumerator AnimationOnce (){
		
		offsetY=3*frameoffset;
		offsetX=0*frameoffset+moffset;
		renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
		// Rows run from the top (offsetY 0.75) down to 0, four columns each at 0.05 s apart, so 16
		// frames take about 0.8 s.
		for(var i=3;i>-1;--i){
			offsetY=i*frameoffset;
			for(var j=0;j<4;++j){
				yield return new WaitForSeconds(0.05f);
				offsetX=j*frameoffset+moffset;
				renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
			}
		}
		Destroy(gameObject);
		

	}
	
}
