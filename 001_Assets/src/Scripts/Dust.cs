/*
 * Plays a dust sprite sheet by moving the texture offset every 0.05 seconds, choosing the sequence
 * from id when the object wakes.
 */
using UnityEngine;
using System.Collections;

public class Dust : MonoBehaviour {

     private float offsetX;
     private float offsetY;
     
     public int id;
     
     void Awake () {
      	if(id==0)
      	StartCoroutine(AnimationLoop());
      	else
      	StartCoroutine(AnimationLoop2());
  	} 
 
  /// <summary>
  /// Plays 16 frames one sixteenth of the sheet wide along one row, then destroys the object, so it
  /// runs once.
  /// </summary>
  public IEnumerator AnimationLoop2(){
    for(;;){
     for(int j=0;j<16;j++){
      offsetX=j*0.0625f;
      yield return new WaitForSeconds(0.05f);
      renderer.material.mainTextureOffset = new Vector2(offsetX,1);
     }
     Destroy(gameObject);
     yield return null;
    }  
  }
   
  public IEnumerator AnimationLoop(){
    for(;;){
  
     // Two rows of eight frames, upper row (Y 0.5) first, then repeats forever.
     for(int i=1;i>-1;i--){

        offsetY=i*0.5f;
     	for(int j=0;j<8;j++){
	      yield return new WaitForSeconds(0.05f);
	      offsetX=j*0.125f;
	      renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
      	}
     }
      yield return null;
    }
  }
  
}
