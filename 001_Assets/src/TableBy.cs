/*
 * Purchasable table sprite. Awake picks its texture from res.tabletx by id. A click pays
 * level.BldCost[id] from level.credits and starts level.BuildBuilding. Once the matching level
 * object exists, its Byed coroutine is started. Appear fades the table in and is started from
 * Twirl.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TableBy : MonoBehaviour {
	public int id;
	/// <summary>
	/// Set once on purchase so later clicks do nothing; the renderer is hidden at the same moment.
	/// </summary>
	private bool isSold;
	private LevelStatus level;
	private GUIGroup gui;
	private ResourceRes res;
		
	public virtual void Awake () {
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		gui = (GUIGroup)FindObjectOfType(typeof(GUIGroup));
		res = (ResourceRes)FindObjectOfType(typeof(ResourceRes));
		renderer.material.mainTexture = res.tabletx[id];
	}

	public virtual void Start () {
		audio.volume = level.account.sndvol;
	}

	public virtual IEnumerator OnMouseOver () {
		// Clicks count only while the table is visible, no GUI is open, no object is being dragged
		// and level.isCtpld is false.
		if (renderer.enabled && (!gui.isGUI && !level.isDragObj) && (Input.GetButtonDown("Fire1") && !isSold) && (!level.isCtpld && !level.gui.isGUI)) {
			if (level.credits >= level.BldCost[id]) {
				audio.Play();
				isSold = true;
				renderer.enabled=false;
				level.credits -= level.BldCost[id];
						
				// Passes id offset by 4, so table 0 requests building 4.
				level.StartCoroutine(level.BuildBuilding(id+4));
						
				yield return new WaitForSeconds(1f);
						
				// Each branch polls once per frame until the level field for this id is assigned,
				// then starts Byed on its component; for an id outside 0 to 4 nothing further
				// runs.
				if (id == 0) while (true) {
					if (level.mixer) {((Mixer)level.mixer.GetComponent(typeof(Mixer))).StartCoroutine("Byed");break;}
					yield return null;
				}
				if (id == 1) while (true) {
					if (level.cook) {((Cook)level.cook.GetComponent(typeof(Cook))).StartCoroutine("Byed");break;}
					yield return null;
				}
				if (id == 2) while (true) {
					if (level.shop1) {((Shop1)level.shop1.GetComponent(typeof(Shop1))).StartCoroutine("Byed");break;}
					yield return null;
				}
				if (id == 3) while (true) {
					if (level.scene) {((Scene)level.scene.GetComponent(typeof(Scene))).StartCoroutine("Byed");break;}
					yield return null;
				}
				if (id == 4) while (true) {
					if (level.evo) {((EVO)level.evo.GetComponent(typeof(EVO))).StartCoroutine("Byed");break;}
					yield return null;
				}
			}
			else {
				gui.StartCoroutine(gui.NenMnMessage());
				gui.StartCoroutine(gui.CreditsBlink(false));
			}
		}
	}
		
	public virtual IEnumerator Appear () {
		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
		renderer.enabled = true;
		while (true) {
			if (renderer.material.color.a < 1.0f) {
				Color color1 = renderer.material.color;
				color1.a = renderer.material.color.a + Time.deltaTime * 0.7f;
				renderer.material.color = color1;
				yield return null;
			}
			else {
				Color color1 = renderer.material.color;
				color1.a = 1;
				renderer.material.color = color1;
				break;
			}
		}
	}
}
