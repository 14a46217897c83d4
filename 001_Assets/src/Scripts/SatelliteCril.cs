/*
 * Moves an object round an orbit about the position it had when StartCrl ran, scaling and fading
 * it so one side looks nearer. StartCrl must run first because both coroutines read the saved
 * position and scale; id picks the flat circle (0), or the ellipse forward (1) or backward (any
 * other value).
 */
using UnityEngine;
using System.Collections;

public class SatelliteCril : MonoBehaviour {

  TrailRenderer tRd;
   
  private float oldx;
  private float oldy;
  private float oldz;

   public float wid = 76;
   public float hid = 20;
 
   public float startangle;
   public float angle;
   
   private Vector3 oldscale;
   
   public int id = 1;
   public float spd = 60;
  	
  public void StartCrl() {
  	  	
  	oldx = transform.position.x;
  	oldy = transform.position.y;
  	oldz = transform.position.z;
  	oldscale = transform.localScale;
    
    if(id==0)
	StartCoroutine("Circleid");
	else if(id==1)
	StartCoroutine("Circleid2",true);
	else
	StartCoroutine("Circleid2",false);
	}
 
	
  public IEnumerator Circleid2(bool dir){
  
    tRd = (TrailRenderer)GetComponent(typeof(TrailRenderer));
    tRd.enabled=true;
     
    angle = startangle;
  
   for(;;){
      	
  	// Angle wraps only in the direction of travel: forward resets at 360, backward jumps from 0 to
  	// 360.
  	if(angle>=360){if(dir)angle=0;}
  	if(angle<=0 && !dir)angle=360;
     Vector3 p=transform.position; p.x=oldx+Mathf.Sin(angle*Mathf.Deg2Rad)*wid; transform.position=p;
     p=transform.position; p.z=oldz+Mathf.Cos(angle*Mathf.Deg2Rad)*hid; transform.position=p;
     // Alpha is 1 - cos(angle): 0 at angle 0 and 2 at 180, where the scale below also peaks at 1.5
     // times the saved scale.
     Color c=renderer.material.color; c.a=1-Mathf.Cos(angle*Mathf.Deg2Rad); renderer.material.color=c;
      
      
      if(renderer.material.HasProperty("_Color"))
      {
	  Color tc=tRd.material.color; tc.a=1-Mathf.Cos(angle*Mathf.Deg2Rad); tRd.material.color=tc;
	  }
	  else
      tRd.material.SetColor("_TintColor", new Color(0.5f,0.3f,1f,1-Mathf.Cos(angle*Mathf.Deg2Rad)*0.5f));  
      
       transform.localScale = oldscale + (-Mathf.Cos(angle*Mathf.Deg2Rad))*oldscale*0.5f;
   
     p=transform.position; p.y=oldy-Mathf.Cos(angle*Mathf.Deg2Rad)*hid; transform.position=p;

		if(dir)
		angle += Time.deltaTime*spd;
		else
		angle -= Time.deltaTime*spd;
		
		yield return null;
	  }
  }
  
   public IEnumerator Circleid(){
   
    angle = startangle;
    oldscale = transform.localScale;
  
   for(;;){
      	
  	if(angle>=360)angle=0;
  
     Vector3 p=transform.position; p.x=oldx+Mathf.Sin(angle*Mathf.Deg2Rad)*10; transform.position=p;
     p=transform.position; p.y=oldy+Mathf.Cos(angle*Mathf.Deg2Rad)*3; transform.position=p;
    
     // Scale and alpha follow the current y; with oldy 0, y = -3 gives alpha 1 and 3.52 times the
     // saved scale, y = 3 gives alpha 0 and the saved scale.
     transform.localScale = oldscale + (3-transform.position.y)*oldscale*0.42f;
     p=transform.position; p.z=transform.position.y; transform.position=p;
	   if(renderer.material.HasProperty("_Color"))
	   {
	    Color c=renderer.material.color; c.a=(3.0f-transform.position.y)/6; renderer.material.color=c;
	   }
       renderer.material.SetColor("_TintColor", new Color(0.5f,0.3f,1f,(3.0f-transform.position.y)/6)*0.5f);  
		angle += Time.deltaTime*30.0f;
		yield return null;
	  }
  }
  
}
