/*
 * Fades this object and its mountain mesh from one material set to another. Awake finds the mount
 * child if none is assigned, which BlendBk needs. When run as a coroutine, BlendBk lowers the
 * first material's alpha 0.01 per 0.01-second step, 100 times (1 to 0 if it starts opaque), then
 * swaps both renderers to mats2.
 */
using UnityEngine;
using System.Collections;

public class ChangeBk : MonoBehaviour {
   public Material[] mats2;
   public Material[] mats;
   
   public Transform mount;
   
   void Awake () {

   if(!mount)
     mount = transform.Find ("Surround/FMountains/Line01");
   
   }
   
   public IEnumerator BlendBk(){
   
   
   ((MeshRenderer)this.GetComponent(typeof(MeshRenderer))).materials = mats;
   ((MeshRenderer)mount.GetComponent(typeof(MeshRenderer))).materials = mats;
   
   
   // Slot 1 gets the lower render queue, so it is drawn before the fading slot 0.
   renderer.materials[1].renderQueue = 0;
   renderer.materials[0].renderQueue = 1;
   
   mount.renderer.materials[1].renderQueue = 0;
   mount.renderer.materials[0].renderQueue = 1;
   
   
   for(int i=0;i<100;i++)
   {
    Color c = renderer.material.color; c.a -= 0.01f; renderer.material.color = c;
    Color mc = mount.renderer.material.color; mc.a -= 0.01f; mount.renderer.material.color = mc;
    yield return new WaitForSeconds(0.01f);
   }
   
   ((MeshRenderer)this.GetComponent(typeof(MeshRenderer))).materials = mats2;
   ((MeshRenderer)mount.GetComponent(typeof(MeshRenderer))).materials = mats2;
   
   }
 
}
