/*
 * A flying enemy that wanders at a fixed height, then raids grass or garden patches (ids 0 and 1)
 * or carries off creatures (ids 2 and up), until it is killed or a level timer sends it off
 * screen. Start runs a timed idle sound, a hunger counter, a departure timer and a main loop of
 * idle, patrol, food run and eating stages. Starpoints links them: it drains over time, a low
 * value pulls the creature off patrol, and each feed or theft refills it. isDead and isFlyaway end
 * every movement loop, and Death and AttackTime both remove the cone, grass and half-stolen object
 * this creature spawned or holds.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AIEnemyPirates : MonoBehaviour
{
	public Transform Explosion;

	private Transform stars;

	private Transform clouds;

	public AudioClip PiratActSnd;

	public AudioClip PiratDeathSnd;

	public AudioClip PiratIdleSnd;

	public AudioClip PiratHitSnd;

	private Exception e;

	/// <summary>
	/// Speeds in units per second handed to MoveToPoint: movespeed for Patrol, runspeed for GoFood
	/// and GoFood2, flyawayspeed for Flyaway.
	/// </summary>
	private float movespeed = 70f;

	private float runspeed = 100f;

	private float flyawayspeed = 180f;

	private float fallspeed = 1f;

	private int MaxStarpoints = 7;

	/// <summary>
	/// Fullness. Starvation lowers it by 1 every 3 seconds with no lower bound, so it can go
	/// negative; only feeding and stealing raise it, clamped to MaxStarpoints.
	/// </summary>
	private int Starpoints = 7;

	/// <summary>
	/// At 1, Feeding wipes a grass or garden target completely; any other value takes a random bite
	/// of 8 to 11 instead.
	/// </summary>
	private byte angrylv = 1;

	/// <summary>
	/// Set to true each time status is assigned, marking that status has changed.
	/// </summary>
	public bool statschanged = true;

	public Creatstatus status;

	public GameObject GooPrefab;

	public LevelStatus level;

	public Vector3 dir = new Vector3(0f, 0f, 0f);

	private Vector3 pos = new Vector3(0f, 0f, 0f);

	private bool isHunger;

	public bool isDead;

	private bool isPatroling = true;

	private bool isFeeding;

	private bool isEating;

	private bool isFlyaway;

	/// <summary>
	/// Height used for the y of every target point, so movement is horizontal once the creature is
	/// at this height.
	/// </summary>
	private float flyhight = 70f;

	private Transform LconeClone;

	private Transform FlygrassClone;

	/// <summary>
	/// Previous movement direction; it is reset to zero before each new target so MoveToPoint
	/// cannot report an overshoot on its first step.
	/// </summary>
	private Vector3 lastdir = new Vector3(0f, 0f, 0f);

	private UnityScript.Lang.Array creatarr = new UnityScript.Lang.Array();

	public Color[] tpcolors;

	private int hp = 1;

	public int id;

	private GameObject StealObject;

	/// <summary>
	/// True when no theft is in progress. Stealing clears it while carrying StealObject, which
	/// tells Death and AttackTime to destroy that object and lower its resource count.
	/// </summary>
	private bool isSteal = true;

	public virtual void Awake()
	{
		level = (LevelStatus)UnityEngine.Object.FindObjectOfType(typeof(LevelStatus));
		if (!level)
		{
			MonoBehaviour.print("No Link to level");
		}
		// Hit points by id: 0 and 2 get 1, 1 gets 2, 3 gets 8, and any other id keeps the default
		// 1.
		if (id == 0)
		{
			hp = 1;
		}
		else if (id == 1)
		{
			hp = 2;
		}
		else if (id == 2)
		{
			hp = 1;
		}
		else if (id == 3)
		{
			hp = 8;
		}
		// tpcolors must have an entry at index id.
		renderer.material.color = tpcolors[id];
		stars = transform.Find("Particle Salut Stars");
		clouds = transform.Find("Particle Salut Cloud");
		status = Creatstatus.Moving;
		statschanged = true;
	}

	public virtual void Start()
	{
		// Relies on level having been found in Awake.
		audio.volume = level.account.sndvol;
		// These coroutines are started by name so that StopLoop and Death can stop them by name;
		// SoundsLoop is started from an IEnumerator and is not stopped by name.
		StartCoroutine("Starvation");
		StartCoroutine("AttackTime");
		StartCoroutine("MainLoop");
		StartCoroutine(SoundsLoop());
	}

	public virtual IEnumerator MainLoop()
	{
		while (!isDead && !isFlyaway)
		{
			yield return StartCoroutine("Idle");
			yield return StartCoroutine("Patrol");
			// Ids 0 and 1 graze through GoFood; higher ids steal creatures through GoFood2.
			if (id < 2)
			{
				yield return StartCoroutine("GoFood");
			}
			else
			{
				yield return StartCoroutine("GoFood2");
			}
			yield return StartCoroutine("Eating");
		}
	}

	public virtual void StopLoop()
	{
		StopCoroutine("MainLoop");
		StopCoroutine("Idle");
		StopCoroutine("Patrol");
		if (id < 2)
		{
			StopCoroutine("GoFood");
		}
		else
		{
			StopCoroutine("GoFood2");
		}
		StopCoroutine("Eating");
	}

	public virtual IEnumerator Death(int dmg)
	{
		// hp drops on every hit; the isDead check keeps a second lethal hit from rewarding twice.
		// Example: id 3 has 8 hp, so three hits of 3 leave 5, then 2, then -1, and only the third
		// kills.
		hp -= dmg;
		if (!isDead && hp <= 0)
		{
			level.ResCount[25]++;
			level.UpdateGoals();
			// Changing the tag keeps tag searches from finding this object during its last second.
			gameObject.tag = "Null";
			isDead = true;
			StopLoop();
			StopCoroutine("Starvation");
			StopCoroutine("AttackTime");
			if (LconeClone != null)
			{
				UnityEngine.Object.Destroy(LconeClone.gameObject);
			}
			if (FlygrassClone != null)
			{
				UnityEngine.Object.Destroy(FlygrassClone.gameObject);
			}
			if (!isSteal && StealObject != null)
			{
				level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(StealObject.GetComponent(typeof(ObjectStatus)), "ObjectID"))]--;
				UnityEngine.Object.Destroy(StealObject);
			}
			// The body is hidden but the object lives one more second for the death sound and
			// particles.
			renderer.enabled = false;
			audio.Stop();
			audio.PlayOneShot(PiratDeathSnd);
			// The id is set on the prefab's CoinDrop before Instantiate, so the spawned coin
			// carries this creature's id.
			RuntimeServices.SetProperty(level.CoinDrop.GetComponent(typeof(CoinDrop)), "id", id);
			UnityEngine.Object.Instantiate(level.CoinDrop, transform.position, level.CoinDrop.rotation);
			UnityEngine.Object.Instantiate(Explosion, transform.position + new Vector3(0f, 1f, 0f), Explosion.rotation);
			stars.particleEmitter.emit = true;
			clouds.particleEmitter.emit = true;
			yield return new WaitForSeconds(1f);
			stars.particleEmitter.emit = false;
			clouds.particleEmitter.emit = false;
			level.account.pirates++;
			level.UpdateAwards();
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			audio.PlayOneShot(PiratHitSnd);
			UnityEngine.Object.Instantiate(level.PiratHitParticle[0], transform.position + new Vector3(0f, 5f, 0f), level.PiratHitParticle[0].transform.rotation);
		}
	}

	public virtual IEnumerator Patrol()
	{
		status = Creatstatus.Moving;
		statschanged = true;
		// Integer Range excludes the upper bound, so the creature visits 1 or 2 waypoints.
		int moves = UnityEngine.Random.Range(1, 3);
		Vector3 curWayPoint = RandomPoint();
		bool isover = false;
		lastdir = new Vector3(0f, 0f, 0f);
		while (!isDead && !isFlyaway)
		{
			// Hunger ends patrol early, but only if level.terrarr has entries.
			if (Starpoints <= 4 && level.terrarr.length > 0)
			{
				break;
			}
			if (Vector3.Distance(transform.position, curWayPoint) < 20f || isover)
			{
				moves--;
				if (moves == 0)
				{
					break;
				}
				curWayPoint = RandomPoint();
				lastdir = new Vector3(0f, 0f, 0f);
				status = Creatstatus.Moving;
				statschanged = true;
			}
			isover = MoveToPoint(curWayPoint, movespeed);
			yield return null;
		}
	}

	public virtual Vector3 RandomPoint()
	{
		// Integer Range gives x and z from -120 to 119.
		return new Vector3(UnityEngine.Random.Range(-120, 120), flyhight, UnityEngine.Random.Range(-120, 120));
	}

	public virtual bool MoveToPoint(Vector3 dest, float spd)
	{
		dir = dest - transform.position;
		dir = dir.normalized;
		transform.position = transform.position + dir * spd * Time.deltaTime;
		// Reports an overshoot when a direction component jumps by more than 1, which happens when
		// the heading reverses. Example: after passing a target on the x axis, dir.x turns from 1
		// to -1, a difference of 2.
		if (Mathf.Abs(lastdir.x - dir.x) > 1f || !(Mathf.Abs(lastdir.z - dir.z) <= 1f))
		{
			return true;
		}
		lastdir = dir;
		return false;
	}

	public virtual IEnumerator GoFood()
	{
		status = Creatstatus.Moving;
		statschanged = true;
		if (level.arr.length <= 0)
		{
			yield break;
		}
		// Picks a random entry of level.arr and aims 40 units to its +x side at fly height.
		int x = UnityEngine.Random.Range(0, level.arr.length);
		GameObject target = (GameObject)RuntimeServices.Coerce(level.arr[x], typeof(GameObject));
		Vector3 Foodpos = target.transform.position + new Vector3(40f, 0f, 0f);
		Foodpos.y = flyhight;
		bool isover = false;
		lastdir = new Vector3(0f, 0f, 0f);
		status = Creatstatus.Moving;
		statschanged = true;
		while (!isDead && !isFlyaway)
		{
			if (!target)
			{
				yield break;
			}
			if (Starpoints > 4)
			{
				yield break;
			}
			// Within 10 units or past the point: Feeding sets isEating, so the Eating stage that
			// follows plays its effect.
			if (Vector3.Distance(transform.position, Foodpos) < 10f || isover)
			{
				if (target)
				{
					Feeding(target);
					yield break;
				}
			}
			isover = MoveToPoint(Foodpos, runspeed);
			yield return null;
		}
	}

	public virtual IEnumerator GoFood2()
	{
		status = Creatstatus.Moving;
		statschanged = true;
		// Targets are objects tagged "Cret" whose ObjectStatus.ObjectID is not 13; the array is
		// rebuilt on every run.
		GameObject[] creats = GameObject.FindGameObjectsWithTag("Cret");
		creatarr.Clear();
		int i = 0;
		for (; i < Extensions.get_length(creats); i++)
		{
			if (!RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(creats[i].GetComponent(typeof(ObjectStatus)), "ObjectID"), 13))
			{
				creatarr.Add(creats[i]);
			}
		}
		if (creatarr.length <= 0)
		{
			yield break;
		}
		int x = UnityEngine.Random.Range(0, creatarr.length);
		GameObject target = (GameObject)RuntimeServices.Coerce(creatarr[x], typeof(GameObject));
		Vector3 Foodpos = target.transform.position + new Vector3(40f, 0f, 0f);
		Foodpos.y = flyhight;
		bool isover = false;
		lastdir = new Vector3(0f, 0f, 0f);
		status = Creatstatus.Moving;
		statschanged = true;
		while (!isDead && !isFlyaway)
		{
			if (!target)
			{
				yield break;
			}
			// A retagged target, for example one another raider is already carrying, ends the run.
			if (target.tag != "Cret")
			{
				yield break;
			}
			if (Starpoints > 4)
			{
				yield break;
			}
			if (Vector3.Distance(transform.position, Foodpos) < 10f || isover)
			{
				if (target)
				{
					// Stealing runs on its own and is not awaited; it sets isEating at once, so
					// the Eating stage starts while the object is still being pulled.
					StartCoroutine_Auto(Stealing(target));
					yield break;
				}
			}
			isover = MoveToPoint(Foodpos, runspeed);
			yield return null;
		}
	}

	public virtual IEnumerator Stealing(GameObject go)
	{
		isSteal = false;
		// The "Null" tag hides the object from other raiders' GoFood2 searches.
		go.tag = "Null";
		StealObject = go;
		RuntimeServices.SetProperty(go.GetComponent(typeof(ObjectStatus)), "isBlocked", true);
		UnityRuntimeServices.Invoke(go.GetComponent(typeof(AI5)), "StopActionLoop", new object[0], typeof(MonoBehaviour));
		isEating = true;
		// Slides the object along +x at 170 units per second until it reaches this creature's x,
		// then snaps it there. If the object is destroyed first, the theft ends with no reward.
		while (true)
		{
			if (!go)
			{
				isSteal = true;
				yield break;
			}
			if (!(go.transform.position.x < transform.position.x))
			{
				Vector3 position = go.transform.position;
				position.x = transform.position.x;
				go.transform.position = position;
				break;
			}
			Vector3 position2 = go.transform.position;
			position2.x = go.transform.position.x + Time.deltaTime * 170f;
			go.transform.position = position2;
			yield return null;
		}
		// The stolen object's resource count is lowered before it is destroyed, then fullness
		// rises by 1.
		level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(go.GetComponent(typeof(ObjectStatus)), "ObjectID"))]--;
		UnityEngine.Object.Destroy(go);
		isSteal = true;
		Starpoints++;
		Starpoints = Mathf.Clamp(Starpoints, 0, MaxStarpoints);
	}

	public virtual void Feeding(GameObject go)
	{
		try
		{
			// Bite size a is 8 to 11. Example: grass ammount 20 with a = 9 leaves 11; ammount 5
			// with a = 9 is set to 0 because a is larger.
			int a = UnityEngine.Random.Range(8, 12);
			if (RuntimeServices.ToBool(go.GetComponent(typeof(Grass))))
			{
				if (angrylv == 1)
				{
					RuntimeServices.SetProperty(go.GetComponent(typeof(Grass)), "ammount", 0);
				}
				else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", a, UnityRuntimeServices.GetProperty(go.GetComponent(typeof(Grass)), "ammount"))))
				{
					RuntimeServices.SetProperty(go.GetComponent(typeof(Grass)), "ammount", 0);
				}
				else
				{
					RuntimeServices.SetProperty(go.GetComponent(typeof(Grass)), "ammount", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(go.GetComponent(typeof(Grass)), "ammount"), a));
				}
				UnityRuntimeServices.Invoke(go.GetComponent(typeof(Grass)), "UpdateGrass", new object[0], typeof(MonoBehaviour));
			}
			else if (RuntimeServices.ToBool(go.GetComponent(typeof(Gradka))))
			{
				if (angrylv == 1)
				{
					// The full-wipe cases pass 59 to Upd; a partial bite passes a.
					UnityRuntimeServices.Invoke(go.GetComponent(typeof(Gradka)), "Upd", new object[1] { 59 }, typeof(MonoBehaviour));
				}
				else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", a, UnityRuntimeServices.GetProperty(go.GetComponent(typeof(Gradka)), "ammount"))))
				{
					UnityRuntimeServices.Invoke(go.GetComponent(typeof(Gradka)), "Upd", new object[1] { 59 }, typeof(MonoBehaviour));
				}
				else
				{
					UnityRuntimeServices.Invoke(go.GetComponent(typeof(Gradka)), "Upd", new object[1] { a }, typeof(MonoBehaviour));
				}
			}
			// Fullness rises whenever no exception is thrown, even if the target had neither
			// component.
			Starpoints++;
			Starpoints = Mathf.Clamp(Starpoints, 0, MaxStarpoints);
			isEating = true;
		}
		catch (Exception)
		{
			MonoBehaviour.print("Error Feeding");
		}
		finally
		{
		}
	}

	public virtual IEnumerator Starvation()
	{
		for (;;)
		{
			yield return new WaitForSeconds(3f);
			Starpoints--;
			yield return null;
		}
	}

	public virtual IEnumerator AttackTime()
	{
		// After level.piratesatime seconds, isFlyaway ends MainLoop and the movement loops at
		// their next check.
		yield return new WaitForSeconds(level.piratesatime);
		isFlyaway = true;
		if (LconeClone != null)
		{
			UnityEngine.Object.Destroy(LconeClone.gameObject);
		}
		if (FlygrassClone != null)
		{
			UnityEngine.Object.Destroy(FlygrassClone.gameObject);
		}
		if (!isSteal && StealObject != null)
		{
			level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(StealObject.GetComponent(typeof(ObjectStatus)), "ObjectID"))]--;
			UnityEngine.Object.Destroy(StealObject);
		}
		StartCoroutine_Auto(Flyaway());
	}

	public virtual IEnumerator Flyaway()
	{
		// Exit point is at x = 300 with a random z from -250 to 249.
		Vector3 curWayPoint = new Vector3(300f, flyhight, UnityEngine.Random.Range(-250, 250));
		status = Creatstatus.Moving;
		statschanged = true;
		bool isover = false;
		lastdir = new Vector3(0f, 0f, 0f);
		for (;;)
		{
			if (Vector3.Distance(transform.position, curWayPoint) < 20f || isover)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			isover = MoveToPoint(curWayPoint, flyawayspeed);
			yield return null;
		}
	}

	public virtual IEnumerator SoundsLoop()
	{
		for (;;)
		{
			// The float Range includes both ends, so the gap is 6 to 15 seconds.
			yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 15f));
			audio.PlayOneShot(PiratIdleSnd);
		}
	}

	public virtual IEnumerator Idle()
	{
		float Idletime = UnityEngine.Random.Range(0.3f, 1f);
		yield return new WaitForSeconds(Idletime);
	}

	public virtual IEnumerator Eating()
	{
		// Runs only after a successful feed or theft.
		if (!isEating)
		{
			yield break;
		}
		audio.Stop();
		audio.clip = PiratActSnd;
		audio.loop = true;
		audio.Play();
		// The cone starts flat, with a y scale of 0.0001, 15 units behind and 5 below the
		// creature.
		LconeClone = (Transform)UnityEngine.Object.Instantiate(level.Lcone, transform.position - new Vector3(15f, 5f, 0f), level.Lcone.rotation);
		LconeClone.localScale = new Vector3(5f, 0.0001f, 75f);
		if (id < 2)
		{
			FlygrassClone = (Transform)UnityEngine.Object.Instantiate(level.FlyGrass, transform.position - new Vector3(30f, 10f, 0f), level.FlyGrass.rotation);
		}
		int i = 0;
		// The cone's x scale grows by 3.5 ten times, from 5 to 40. Each wait lasts at least one
		// frame.
		while (i < 10)
		{
			yield return new WaitForSeconds(0.01f);
			if (LconeClone != null)
			{
				Vector3 localScale = LconeClone.localScale;
				localScale.x = localScale.x + 3.5f;
				LconeClone.localScale = localScale;
			}
			else
			{
				// The cone was destroyed elsewhere, by Death or AttackTime, so the stage ends.
				isEating = false;
				yield break;
			}
			i++;
		}
		yield return new WaitForSeconds(2f);
		if (LconeClone != null)
		{
			UnityEngine.Object.Destroy(LconeClone.gameObject);
		}
		if (FlygrassClone != null)
		{
			UnityEngine.Object.Destroy(FlygrassClone.gameObject);
		}
		audio.Stop();
		// isEating is cleared so the next cycle needs a new feed.
		isEating = false;
	}
}
