/*
 * A start-screen button that shows an idle, hover or pressed texture and, on click, plays the
 * click sound, waits for its length and passes its id to StartScreen.ButtonClick. Every mouse
 * handler first checks that no window or overlay flag on the StartScreen or its shrdwnd is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartScreenButton : MonoBehaviour
{
	
	/// <summary>
	/// Needs at least three textures: 0 idle, 1 hover, 2 pressed; Awake reads Tx[0] at once.
	/// </summary>
	public Texture2D[] Tx;
	public int
		id = 0;
	public StartScreen sscr;
	public static Color[] clrs = new Color[]
		{new Color(0,1,0,1),new Color(1,0,0,1),new Color(1,1,1,1)};
	
	public void Awake (){
		sscr = (StartScreen)FindObjectOfType(typeof(StartScreen));
		
		renderer.material.mainTexture = Tx[0];
	}
	
	public void OnMouseEnter (){
		if (!sscr.shrdwnd.stwnd && !sscr.shrdwnd.exwnd && !sscr.exwnd && !sscr.acwnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit){
			// Cleared while hovered and set again on exit.
			sscr.ismvav = false;
			renderer.material.mainTexture = Tx[1];
		}
	}
	
	public void OnMouseExit (){
		if (!sscr.shrdwnd.stwnd && !sscr.shrdwnd.exwnd && !sscr.exwnd && !sscr.acwnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit){
			sscr.ismvav = true;
			
			renderer.material.mainTexture = Tx[0];
		}
	}
	
	public IEnumerator OnMouseOver (){
		if (!sscr.shrdwnd.stwnd && !sscr.shrdwnd.exwnd && !sscr.exwnd && !sscr.acwnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit){
			if(Input.GetButtonDown("Fire1"))
			{
				audio.PlayOneShot(sscr.ClkSnd);
				renderer.material.mainTexture = Tx[2];
				// ButtonClick(id) runs only after a delay equal to the click clip's length.
				yield return new WaitForSeconds(sscr.ClkSnd.length);
				sscr.ButtonClick(id);
			}else if(Input.GetButtonUp("Fire1"))
			{
				renderer.material.mainTexture = Tx[1];
			}
		}else{
			// While any window flag is set, the idle texture is reapplied.
			renderer.material.mainTexture = Tx[0];
		}
	}
}
