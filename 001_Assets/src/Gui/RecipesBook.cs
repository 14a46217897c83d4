/*
 * Clicking the book under a deployed Mixer plays a sound and opens GUI window 3. Hovering
 * brightens the material and shifts its texture, and leaving restores both.
 */
using ExtensionMethods;
using UnityEngine;


public class RecipesBook : MonoBehaviour
{
		private LevelStatus level;
		public AudioClip BookSnd;

		public void Awake()
		{
				level = (LevelStatus)Object.FindObjectOfType(typeof(LevelStatus));
		}
		
		public void OnMouseOver()
		{
				// Runs every frame while the pointer is over the book, so each frame the button is
				// held can pass this test.
				if (Input.GetButton("Fire1") && !level.gui.isGUI && ((Mixer)transform.parent.GetComponent(typeof(Mixer))).isDeployed && !level.isCtpld)
				{
						transform.parent.audio.PlayOneShot(BookSnd);
						level.gui.StartCoroutine(level.gui.AppearWnd(3));
				}
		}
		
		public void OnMouseEnter()
		{
				transform.parent.audio.PlayOneShot(BookSnd);
				renderer.material.color = new Color(1.1f, 1.1f, 1.1f, 1.0f);
				renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
		}
		
		public void OnMouseExit()
		{
				renderer.material.color = new Color(1.0f, 1f, 1f, 1.0f);
				renderer.material.mainTextureOffset = new Vector2(0, 0);
		}

}
