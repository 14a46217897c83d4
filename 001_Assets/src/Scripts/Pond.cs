/*
 * Scrolls the pond texture vertically through eight frames, 0.125 apart, every 0.09 seconds,
 * looping forever from wake.
 */
using UnityEngine;
using System.Collections;

public class Pond : MonoBehaviour {
    

	void Awake () {
      	StartCoroutine(AnimationLoop());
  	}
  
    public IEnumerator AnimationLoop(){
    for(;;){
     	for(int j=0;j<8;j++){
	      yield return new WaitForSeconds(0.09f);
	      renderer.material.mainTextureOffset = new Vector2(0,j*0.125f);
      	}
      yield return null;
    }
  }
  
}
