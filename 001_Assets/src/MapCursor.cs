/*
 * Hides the system cursor when the TTrdg object's tglcursor is set and draws an animated 36x36
 * cursor instead, cycling txcurs every 0.08 s.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MapCursor : MonoBehaviour {
	public Texture2D[] txcurs;
	private Texture2D txcur;
	private Vector2 ray;
	private Vector2 tmpoff=new Vector2(7,5);
	TTrdg account;
	public virtual void Awake() {
		this.account = (TTrdg)FindObjectOfType(typeof(TTrdg));
		if (account.tglcursor) Screen.showCursor = false; else Screen.showCursor = true;
	}
	public virtual IEnumerator Start() {
		int i;
		while (true) {
			for (i=0; i<txcurs.Length; i++) {
				txcur = txcurs[i];
				yield return new WaitForSeconds(0.08f);
			}
		}
	}
	public virtual void OnGUI ()
	{
		GUI.depth = -1;
		ray = GUIUtility.ScreenToGUIPoint(Input.mousePosition);
		// GUI y runs downward, mouse y upward.
		ray.y = -ray.y + Screen.height;
		// tmpoff shifts the image so its hotspot sits on the pointer.
		if (account.tglcursor) GUI.DrawTexture(new Rect (ray.x - tmpoff.x, ray.y - tmpoff.y, 36, 36), txcur);
	}
}
