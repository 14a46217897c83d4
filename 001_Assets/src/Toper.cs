/*
 * Animates a sprite on a 4×4 sheet by setting the material's texture offset in steps of 0.25.
 * Action repeats a cycle: descend, roll for five seconds, then rise. Nothing in this class starts
 * Action, since Awake is empty. Up plays Down's six frames in reverse order.
 */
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
			// Started by name because StopCoroutine(string) stops only coroutines begun with the
			// string overload. Roll loops forever, so it ends only here.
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
			
			// Runs once (i=1) and sweeps the four columns of the row at offsetY 0.25.
			for(var i=1;i>0;--i){
				
				var offsetY=i*0.25f;
				
				for(var j=0;j<4;++j){
					yield return new WaitForSeconds(0.05f);
					var offsetX=j*0.25f;
					
					renderer.material.mainTextureOffset=new Vector2(offsetX,offsetY);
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
