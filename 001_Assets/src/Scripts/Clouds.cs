/*
 * Animates a cloud through coroutines started elsewhere: Swim sways it sideways, FlyRight scrolls
 * it along z and wraps it round, and Blink fades it in once and then pulses its alpha. Awake
 * leaves it fully transparent and its renderer off, so every fade starts from alpha 0.
 */
using UnityEngine;
using System.Collections;

public class Clouds : MonoBehaviour {
	   private float oldx;
	   private float coeff;
	   private float randspd;
	
	   public float spd;
	
	void Awake () {

	   Color c=renderer.material.color; c.a=0; renderer.material.color=c;
	   renderer.enabled=false;

	}
	
	public IEnumerator Swim(){
	   oldx = transform.position.x;
	   // A random phase keeps clouds started together from swaying in step; x stays within 1.3 of
	   // the x read at the start.
	   coeff = Random.Range(0f,90f);
	    
	    for(;;){
		Vector3 p=transform.position; p.x=oldx+Mathf.Sin(Time.time+coeff)*1.3f; transform.position=p;

		yield return null;
	    }
	  }
	  
   public IEnumerator Blink(){
	yield return StartCoroutine(Appear());  
    for(;;){
   
    // randspd is shared with Appear, which has finished by now; each half below moves alpha by
    // 0.25 over 100 steps, e.g. 5 s at 0.05.
    randspd = Random.Range(0.04f,0.06f);
    for(int i=0;i<100;i++)
    {
     Color c=renderer.material.color; c.a -= 0.0025f; renderer.material.color=c;
     yield return new WaitForSeconds(randspd);
    }
   
    for(int i=0;i<100;i++)
    {
     Color c=renderer.material.color; c.a += 0.0025f; renderer.material.color=c;
     yield return new WaitForSeconds(randspd);
    }
	
	yield return null;   		    
    }
   }   
    
    public IEnumerator Appear(){
		    randspd = Random.Range(0.01f,0.03f);
		    for(int i=0;i<100;i++)
		    {
		     Color c=renderer.material.color; c.a += 0.01f; renderer.material.color=c;
		     yield return new WaitForSeconds(randspd);
		    }
    }
   
   public IEnumerator FlyRight(){
   
   float randz = Random.Range(-280,-350);
   
    for(;;){
  
  
  // Past the random far limit the cloud jumps back to a random z between 280 and 350.
  if(transform.position.z<=randz){
  Vector3 p=transform.position; p.z=Random.Range(280,350); transform.position=p;
  randz = Random.Range(-280,-350);
  }
  
  Vector3 p2=transform.position; p2.z=transform.position.z-spd*Time.deltaTime*0.25f; transform.position=p2;
  yield return null;   		    
    }
   }
	
}
