/*
 * A clickable button under a Mixer parent swaps its texture on hover and exit while the mixer is
 * idle, and on a Fire1 press, if neither level flag blocks it, shows its pressed texture and asks
 * the parent Mixer to run Mix.
 */
using UnityEngine;
using ExtensionMethods;

public class MixerButton : MonoBehaviour
{
		public Texture2D ontx;
		public Texture2D offtx;
		public Texture2D overtx;
		public LevelStatus level;
	
		public void Awake()
		{
				level = (LevelStatus)Object.FindObjectOfType(typeof(LevelStatus));
				renderer.material.mainTexture = offtx;
		}
	
		public void OnMouseOver()
		{
				if (!((Mixer)transform.parent.GetComponent(typeof(Mixer))).isMixing)
				{
						renderer.material.mainTexture = overtx;
						if (Input.GetButtonDown("Fire1") && !level.isCtpld && !level.gui.isGUI)
								On();
				}
		}
		
		public void OnMouseExit()
		{
				if (!((Mixer)transform.parent.GetComponent(typeof(Mixer))).isMixing)
						renderer.material.mainTexture = offtx;
		}
		

	
	public void On()
	{
		renderer.material.mainTexture = ontx;
		// Mix is requested through the Call extension with an empty argument list.
		transform.parent.GetComponent(typeof(Mixer)).Call("Mix",
		    new object[] {},
            typeof(MonoBehaviour));
	}
}
