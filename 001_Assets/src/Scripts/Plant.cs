/*
 * Drives a plant's visual life cycle: Growth scales it up from a tenth and parents it under a
 * shared root, Death tints and shrinks it while counting steps in condition, and Arise replays
 * that many steps backwards. Death and Arise also update counters on the level's terraplant
 * object.
 */
using UnityEngine;
using System.Collections;

public class Plant : MonoBehaviour {
     
     public bool isDying;
     
     public byte condition;
     
     private LevelStatus level;
     
     public static Transform pnt;
     
	void Awake () {
	   level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
	   
	   // pnt is static, so only the first plant to wake looks up the shared root.
	   if(!pnt)
	   pnt = level.terraplant.plantarrroot;
	}
	 
	 public IEnumerator Death(){
	    
	    condition=0; isDying = true;
	    	for(int i=0;i<100;i++)
	    	{
	    		yield return new WaitForSeconds(0.05f);	
	    		renderer.material.color = new Color(1,1.0f-(i*0.004f),1.0f-(i*0.01f),1.0f-(i*0.002f));
	    		
	    		
	    		Vector3 s=transform.localScale; s.x=transform.localScale.x-0.0001f; transform.localScale=s;
	    		s=transform.localScale; s.z=transform.localScale.z-0.0001f; transform.localScale=s;
	    		
	    		// After a full run condition reaches 100, the number of steps Arise later
	    		// reverses.
	    		condition ++;
	    		
	    	}
	     
	    	level.terraplant.counter--;
	    	renderer.enabled=false;
	 
	 }
	 
	 public IEnumerator Arise(){
	    level.terraplant.freashcount ++;
	    	for(int i=0;i<condition;i++)
	    	{
	    		yield return new WaitForSeconds(0.02f);	
	    		renderer.material.color = renderer.material.color + new Color(0,0.004f,0.01f,0.002f);
	    		
	    		
	    		Vector3 s=transform.localScale; s.x=transform.localScale.x+0.0001f; transform.localScale=s;
	    		s=transform.localScale; s.z=transform.localScale.z+0.0001f; transform.localScale=s;
	    		
	    		
	    	}
	    	condition =0;
	 }
	
	
	 public IEnumerator Growth(){
	
	    // One tenth now plus nine more tenths every 0.06 s restores the original scale in about
	    // 0.54 s.
	    Vector3 ss = transform.localScale/10;
	    renderer.enabled=true;
	    transform.localScale = ss;
	    
	    for(int i=0;i<9;i++)
	    {
          transform.localScale = transform.localScale + ss;
          yield return new WaitForSeconds(0.06f);
	    }
	    
	    transform.parent = pnt;
	  }
	
}
