/*
 * Plays a crater dust sheet forward when Appear runs, then backward before hiding it. Appear shows
 * the renderer and starts Dissapear after its eight frames.
 */
using UnityEngine;
using System.Collections;

public class DustCrater : MonoBehaviour {
     private float offsetX;
     private float offsetY;
     
     /// <summary>
     /// Added to every horizontal offset, shifting which column set is used.
     /// </summary>
     private float moffset;
     
  public IEnumerator Appear(){
     
     renderer.enabled=true;
     for(int i=1;i>-1;i--){ offsetY=i*0.5f;
     	for(int j=0;j<4;j++){
	      yield return new WaitForSeconds(0.05f);
	      offsetX=j*0.25f + moffset;
	      renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
      	}
     }
      StartCoroutine(Dissapear());
  }
 
  public IEnumerator Dissapear(){
  
     // Replays the frames in reverse: bottom row first, columns 3 down to 0.
     for(int i=0;i<2;i++){ offsetY=i*0.5f;
     	for(int j=3;j>-1;j--){
	      yield return new WaitForSeconds(0.05f);
	      offsetX=j*0.25f + moffset;
	      renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
      	}
     }
      renderer.enabled=false;
  	
  }
  
}
