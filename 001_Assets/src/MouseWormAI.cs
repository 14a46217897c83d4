/*
 * A burrowing creature cycles between surfacing and digging back down, while a star-point hunger
 * meter is shown as the width of a status bar. Start adds the creature to the level's resource
 * count and starts Starvation, which removes one point every 18 seconds. It then runs ActionLoop
 * over and over. On each burrow, ActionLoop may spawn a resource and decides hunger. FindFood
 * teleports onto a random entry of level.arr and eats grass or a Gradka to regain a point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MouseWormAI : MonoBehaviour
{
	public AudioClip DigSnd;
	public AudioClip HungerSnd;
	public AudioClip DeathSnd;
	
	public bool statschanged = true;
	
	
	public Creatstatus status;
	
	
	/// <summary>
	/// Start overwrites this with MaxStarpoints, so the meter begins at 5.
	/// </summary>
	int Starpoints = 10;
	int MaxStarpoints = 5;
	public bool ishunger;
	public bool incave;
	public bool underg;
	public bool isDead;
	public float posy = 1.05f;
	public int runstar;
	byte lstcnt;
	
	Transform sandcrater;
	public LevelStatus level;
	
	Transform dust;
	
	Transform StatusBar;
	float statusbarstep;
	
	void Awake()
	{
		StatusBar = transform.Find("Status");
		dust = transform.Find("Particle Dust");
		sandcrater = transform.Find("Crater");
		
		level = FindObjectOfType(typeof(LevelStatus)) as LevelStatus;
	}
	
	IEnumerator Start ()
	{
		audio.volume = level.account.sndvol;
		level.ResCount[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID]++;
		level.UpdateGoals();
		
		// This is the bar width for one point, so the bar starts full. For example, a width of 5
		// with 5 points gives 1 per point.
		statusbarstep = StatusBar.localScale.x / MaxStarpoints;
		Starpoints = MaxStarpoints;
		StartCoroutine(Starvation());
		while(true)
		{
			// Yielding on the nested coroutine means the next cycle starts only after ActionLoop
			// finishes.
			yield return StartCoroutine("ActionLoop");
			yield return null;
		}
	}
	
	
	IEnumerator ActionLoop ()
	{
		float idletime = 0;
		status = Creatstatus.Idle;
		statschanged = true;
		
		idletime = Random.Range(3f,4f);
		yield return new WaitForSeconds(idletime);
		((DustCrater)sandcrater.GetComponent(typeof(DustCrater))).StartCoroutine("Appear");
		dust.particleEmitter.emit = true;
		audio.PlayOneShot(DigSnd);
		
		yield return new WaitForSeconds(0.5f);
		StatusBar.renderer.enabled = false;
		incave = false;
		status = Creatstatus.Moving;
		statschanged = true;
		yield return new WaitForSeconds(1f);
		dust.particleEmitter.emit = false;

		// The integer Random.Range excludes its maximum, so the threshold is 3 or 4. It is redrawn
		// only while the creature is not hungry.
		if(!ishunger)
			runstar = Random.Range(3,MaxStarpoints);
		
		if (Starpoints <= runstar)
			ishunger = true;
		
		
		idletime = Random.Range(3f,4f);
		yield return new WaitForSeconds(idletime);
		dust.particleEmitter.emit = true;
		audio.PlayOneShot(DigSnd);
		yield return new WaitForSeconds(0.5f);
		incave = true;
		status = Creatstatus.Moving;
		statschanged = true;
		((DustCrater)sandcrater.GetComponent(typeof(DustCrater))).StartCoroutine("Appear");
		StatusBar.renderer.enabled = true;
		
		int yprobe =  Random.Range(0, 2);

		// yprobe is 0 or 1. lstcnt counts burrows without a spawn, so after four misses in a row
		// the fifth burrow always spawns.
		if (yprobe==0 || lstcnt>=4) 
		{
			lstcnt=0;
			// The clone appears 25 units along negative x, slightly raised, and TimedDeath is
			// started on it.
			GameObject GooClone = (GameObject)Instantiate(level.ResPrefab[6], transform.position + new Vector3(-25,0.5f,0), level.ResPrefab[6].transform.rotation);
			((Resource)GooClone.GetComponent(typeof(Resource))).StartCoroutine("TimedDeath");
			level.UpdateRes();
			level.ResCount[((ObjectStatus)level.ResPrefab[6].GetComponent(typeof(ObjectStatus))).ObjectID]++;
			level.UpdateGoals();		
		}
		else lstcnt++;
		yield return new WaitForSeconds(1f);
		dust.particleEmitter.emit = false;
	}
	
	
	public void RandomSpawn()
	{
		// The integer overload gives x from -60 to 59 and z from -100 to 99.
		transform.position= new Vector3(Random.Range(-60,60),posy,Random.Range(-100,100));
	}
	
	
	
	public virtual IEnumerator FindFood()
	{
		yield return new WaitForSeconds(2);
		if(level.arr.length>0)
		{
			int x = Random.Range(0,level.arr.length);
			transform.position = ((GameObject)level.arr[x]).transform.position;
			Vector3 npv3 = transform.position;
			npv3.y = posy;
			transform.position=npv3;
			
			
			GameObject target = (GameObject)level.arr[x];
			if (target)
			{
				if (target.GetComponent(typeof(Grass)))
				{
					Grass grass = (Grass)target.GetComponent(typeof(Grass));
					// The grass amount drops by 8 but never goes below 0.
					if (grass.ammount>8)
					grass.ammount = grass.ammount - 8;
					else grass.ammount=0;
					
					Starpoints +=1;
					Vector3 nv3 = StatusBar.localScale;
					nv3.x = StatusBar.localScale.x + statusbarstep;
					StatusBar.localScale = nv3;
					
					
					// Hunger clears once points reach 4 again, whatever runstar was.
					if(Starpoints >= 4)
						ishunger = false;
					
					grass.UpdateGrass();
				}
				else if (target.GetComponent(typeof(Gradka)))
				{
					Gradka gradka = (Gradka)target.GetComponent(typeof(Gradka));
					if(gradka.ammount>8)
					gradka.StartCoroutine(gradka.Upd(8));
					else gradka.StartCoroutine(gradka.Upd(59));
					
					Starpoints +=1;
					Vector3 nv3 = StatusBar.localScale;
					nv3.x = StatusBar.localScale.x + statusbarstep;
					StatusBar.localScale = nv3;
					
					if(Starpoints >= 4)
						ishunger = false;				
				}
			}
		}
		else
		{
			// With no food entries, the creature plays the hunger sound and relocates at random
			// instead of eating.
			audio.PlayOneShot(HungerSnd);
			RandomSpawn();
		}
	}
	
	
	IEnumerator Starvation() 
	{
		while(!isDead)
		{
			// Death is checked before each 18-second wait, so death is flagged on the pass after
			// the last point is lost.
			if (Starpoints <= 0)
			{
				isDead = true;
				yield break;
			}
			yield return new WaitForSeconds(18f);
			Starpoints -=1;
			Vector3 nv3 = StatusBar.localScale;
			nv3.x = StatusBar.localScale.x - statusbarstep;
			StatusBar.localScale = nv3;		
			yield return null;
		}
	}
}
