/*
 * Holds a gadget's selection and storage state and finds the scene's MapScreen on wake.
 */
using UnityEngine;
using System.Collections;

public class Gadjet : MonoBehaviour {
   
   public byte ID;
   public Transform gtxt;
   public Transform Ind;
   
   public bool isSelected;
   public bool isStored = true;
   public byte StoreNumber;
   
   
   private float oldz;
	private float coeff;
	private MapScreen mapscr;
		   
   void Awake () {
   
    mapscr = ((MapScreen)FindObjectOfType(typeof(MapScreen)));
   
   }
   
   /// <summary>
   /// Bobs the object along Z around its starting Z, 0.6 units each way, until stopped; the random
   /// phase desynchronises gadgets.
   /// </summary>
   public IEnumerator Swim(){
	   oldz = transform.position.z;
	   coeff = Random.Range(0f,90f);
	    
	    for(;;){
		float t=(oldz+Mathf.Sin(Time.time+coeff)*0.6f); Vector3 p=transform.position; p.z=t; transform.position=p;

		yield return null;
	    }
	  }
   
}
