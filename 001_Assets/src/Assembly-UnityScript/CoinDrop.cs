using UnityEngine;
using System.Collections;

// The coin a shot pirate (id = its type) or a pleased merchant (id 0, gadget 8) drops, a sibling of the DNA drop:
// it grows in and blinks on the field for a while; a click sends its worth to the credits.
[System.Serializable]
public class CoinDrop : MonoBehaviour
{
	public int id;
	public int[] cost = new int[]{10, 20, 10, 50};
	private bool isReady = true;
	private LevelStatus level;

	public virtual void Awake()
	{
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
	}

	public virtual IEnumerator Start()
	{
		audio.volume = level.account.sndvol;
		Vector3 ss = transform.localScale / 10;
		transform.localScale = ss;
		while (transform.localScale.x < ss.x * 10)
		{
			transform.localScale += ss * 20 * Time.deltaTime;
			yield return null;
		}
		transform.localScale = ss * 10;
		yield return new WaitForSeconds(12f);
		Destroy(gameObject);
	}

	public virtual void OnMouseOver()
	{
		if (Input.GetButtonDown("Fire1") && isReady && !level.isCtpld)
		{
			isReady = false;
			audio.PlayOneShot(level.mnyspnd);
			level.credits += cost[id];
			level.gui.StartCoroutine_Auto(level.gui.CreditsBlink(true));
			level.UpdateGoals();
			renderer.enabled = false;
			Destroy(gameObject, level.mnyspnd.length);
		}
	}
}
