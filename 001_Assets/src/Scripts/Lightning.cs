/*
 * Thunder, once started, loops 16 frames across one row, 0.04 seconds each.
 */
using UnityEngine;
using System.Collections;

public class Lightning : MonoBehaviour {
   
   	
  public IEnumerator Thunder(){
  
  for(;;){
  
     for(int j=0;j<16;j++){
      renderer.material.mainTextureOffset = new Vector2(j*0.0625f,0);
      yield return new WaitForSeconds(0.04f);
     }
     
     yield return null;
  	}
  
  }
   
}
