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
		{
			var _f_i=3;
			for(;_f_i>-1;--_f_i){
				var i=_f_i;
				offsetY=i*frameoffset;
				{
					var _f_j=0;
					for(;_f_j<4;++_f_j){
						var j=_f_j;
						yield return new WaitForSeconds(0.05f);
						offsetX=j*frameoffset+moffset;
						renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
					}
				}
			}
		}
		Destroy(gameObject);
		

	}
	
}
