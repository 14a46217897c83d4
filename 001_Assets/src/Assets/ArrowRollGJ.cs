/*
 * Hover arrow in the map's store view: entering plays a sound, shows the highlight texture and
 * sets ctrl.GJRoll; while hovered, it calls MoveTo(3) or MoveTo(5) depending on dir.
 */
using UnityEngine;

[System.Serializable]
public class ArrowRollGJ:MonoBehaviour {

	public bool dir;
	public MapScreen ctrl;
	private GItem Twd;
	
	public Texture2D[] txArr;
	
	public virtual void Start() {
		audio.volume = ctrl.accinfo.sndvol;
	}
	
	public virtual void OnMouseOver() {
		if (renderer.enabled && ctrl.isstore && !ctrl.isfly && GItem.Inactive && GItem.isDeployed) {
			// Clearing GItem.Inactive stops a new MoveTo on each frame of hovering until it is set
			// true again.
			GItem.Inactive = false;
			if (dir) ctrl.MoveTo(3); else ctrl.MoveTo(5);
		}
	}
	
	public virtual void OnMouseEnter() {
		if (ctrl.isstore) {
			audio.Play();
			ctrl.GJRoll = true;
			renderer.material.mainTexture = txArr[1];
		}
	}
	
	/// <summary>
	/// This has no isstore check, so leaving always resets the sound, flag and texture.
	/// </summary>
	public virtual void OnMouseExit() {
		audio.Stop();
		ctrl.GJRoll = false;
		renderer.material.mainTexture = txArr[0];
	}
}
