using UnityEngine;
using System.Collections;

[System.Serializable]
public class Toper : MonoBehaviour
{
	
	public void  Awake (){
	}
	public IEnumerator Action (){
		while(true){
			yield return StartCoroutine(Down());
			StartCoroutine("Roll");
			yield return new WaitForSeconds(5);
			StopCoroutine("Roll");
			yield return StartCoroutine(Up());
			yield return null;
		}
	}
	public IEnumerator Roll (){
		while(true){
			renderer.material.mainTextureOffset=new Vector2(0.5f,0.5f);
			yield return new WaitForSeconds(0.05f);
			renderer.material.mainTextureOffset=new Vector2(0.75f,0.5f);
			yield return new WaitForSeconds(0.05f);
			
			{
				var _f_i=1;
				for(;_f_i>0;--_f_i){
					var i=_f_i;
					
					var offsetY=i*0.25f;
					
					{
						var _f_j=0;
						for(;_f_j<4;++_f_j){
							var j=_f_j;
							yield return new WaitForSeconds(0.05f);
							var offsetX=j*0.25f;
							
							renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
						}
					}
				}
			}
			yield return null;
		}
	}
	public IEnumerator Down (){
		renderer.material.mainTextureOffset=new Vector2(0,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.25f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.5f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.75f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0,0.5f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.25f,0.5f);
		yield return new WaitForSeconds(0.05f);
	}
	public IEnumerator Up (){
		renderer.material.mainTextureOffset=new Vector2(0.25f,0.5f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0,0.5f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.75f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.5f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0.25f,0.75f);
		yield return new WaitForSeconds(0.05f);
		renderer.material.mainTextureOffset=new Vector2(0,0.75f);
		yield return new WaitForSeconds(0.05f);
	}
	
}
