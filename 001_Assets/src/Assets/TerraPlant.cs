/*
 * Runs the level's scenery: plants that appear in a shuffled order, clouds, birds, a pond, and
 * wind effects with sound. Awake hides the plants and winds, shuffles the plant order and starts
 * the wind loop. Each Grow call then shows or revives the next plant, and each UnderGrow call
 * kills the latest one. counter counts the plants ever shown and freashcount counts those now
 * alive. EndGrowth shows every plant and, five seconds later, has Plant.pnt combine its children.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TerraPlant:MonoBehaviour {


    public Transform bird;
	
	public Transform[] clouds;
	
	public Transform[] cloudsm;
	
	public Transform[] cloudss;
	
	/// <summary>
	/// Filled in Awake from objects tagged Wind. Indices 0 to 2 are used directly, so at least
	/// three such objects are needed.
	/// </summary>
	private GameObject[] windarr;
	
	/// <summary>
	/// Shuffled indices into plantarr, giving the order in which plants are shown, revived and
	/// killed.
	/// </summary>
	private ArrayList orderarr = new ArrayList();
	
	public GameObject[] plantarr;
	
	public Transform plantarrroot;
	
	public byte counter;
	
	private byte stepcount = 2;
	
	public Color[] windclr;
	
	public byte freashcount;
	
	public Transform pond;
	
	public LevelStatus level;
	
	public virtual void Awake() {
		
		pond.renderer.enabled = false;
		
		windarr = GameObject.FindGameObjectsWithTag("Wind");
		
		windarr[0].renderer.enabled = false;windarr[1].renderer.enabled = false;windarr[2].renderer.enabled = false;
		
		StartCoroutine("WindsLoop");
		
		int i;
		for(i=0;i<plantarr.Length;i++) {
			plantarr[i].renderer.enabled = false;
		}
		for(i=0;i<plantarr.Length;i++) {
			orderarr.Add(i);
		}
		
		// Shuffles the list by moving a random element to its end 200 times.
		for(i=0;i<200;i++) {
			var rnd_val = Random.Range(0, plantarr.Length);
			var r = orderarr[rnd_val];
			orderarr.RemoveAt(rnd_val);
			orderarr.Add(r);
		}

		counter = 0;
		freashcount = 0;
		
	}
	public virtual void Start() {
		if(level.hintgrndtyp==4) {
			for(int rr=0;rr<windarr.Length;rr++)
				windarr[rr].renderer.material.color = windclr[1];
		}
		else {
			for(int rr=0;rr<windarr.Length;rr++)
				windarr[rr].renderer.material.color = windclr[0];
		}
	}
	public virtual IEnumerator Grow() {
		// If no dead plant is waiting, a new one appears after one second, up to 40 in total.
		// Otherwise the next dead plant in order has its Death stopped and its Arise started, with
		// no delay.
		if(freashcount==counter) {
			if(counter>=40)
				yield break;
			yield return new WaitForSeconds(1.0F);
		    plantarr[(int)orderarr[counter]].renderer.enabled = true;
			counter++;
			freashcount++;
			
			StartCoroutine(Growth(plantarr[(int)orderarr[counter-1]]));
		} else {
			plantarr[(int)orderarr[freashcount]].GetComponent<Plant>().StopCoroutine("Death");
			plantarr[(int)orderarr[freashcount]].GetComponent<Plant>().StartCoroutine("Arise");	
			freashcount++;
		}			
		yield return null;
	}
	public virtual void UnderGrow() {
		// Kills the most recent living plant, so the next Grow revives that same plant instead of
		// showing a new one.
		freashcount--;
		plantarr[(int)orderarr[freashcount]].GetComponent<Plant>().StartCoroutine("Death");	
	}
	
	public virtual IEnumerator EndGrowth() {
		for(int j=0;j<plantarr.Length;j++) {
			plantarr[(int)orderarr[j]].renderer.enabled = true;
			StartCoroutine(Growth(plantarr[(int)orderarr[j]]));
		}
		yield return new WaitForSeconds(5.0F);
	    Plant.pnt.GetComponent<CombineChildren>().StartCombine();
		//combine childrens in game after end grow
	}
	
	public virtual IEnumerator Growth(GameObject go) {
		// Shrinks the object to a tenth of its scale, then adds that tenth back nine times, 0.06 s
		// apart. A scale of 2 goes 0.2, 0.4 and so on back to 2. Only then is the object parented
		// to Plant.pnt.
		var ss = go.transform.localScale/10;
		go.transform.localScale = ss;
		for(int i=0;i<9;i++) {
			go.transform.localScale += ss;
		    yield return new WaitForSeconds(0.06F);
		}
		go.transform.parent = Plant.pnt;
	}
	
	public virtual void CloudsPlace() {
		int i;
		for(i=0;i<3;i++) {
			clouds[i].renderer.enabled = true;
			clouds[i].GetComponent<Clouds>().StartCoroutine("Blink");
			var pos = clouds[i].position;
			// Each row of clouds is spread along z in 150-unit steps, so large cloud 1 lands
			// between 470 and 500.
			pos.z = Random.Range(320+i*150,350+i*150);
			clouds[i].position = pos;
			clouds[i].GetComponent<Clouds>().StartCoroutine("FlyRight");
		}
		for(i=0;i<4;i++) {
			cloudsm[i].renderer.enabled = true;
			cloudsm[i].GetComponent<Clouds>().StartCoroutine("Blink");
			var pos = cloudsm[i].position;
			pos.z = Random.Range(280+i*150,300+i*150);
			cloudsm[i].position = pos;
			cloudsm[i].GetComponent<Clouds>().StartCoroutine("FlyRight");
		}
		for(i=0;i<4;i++) {
			cloudss[i].renderer.enabled = true;
			cloudss[i].GetComponent<Clouds>().StartCoroutine("Blink");
			var pos = cloudss[i].position;
			pos.z = Random.Range(250+i*150,280+i*150);
			cloudss[i].position = pos;
			cloudss[i].GetComponent<Clouds>().StartCoroutine("FlyRight");
		}
	}
	
	public virtual IEnumerator WaterPond() {
		StartCoroutine(InsectsAmbient());
		for(int i=0;i<4;i++) {
			var BirdClone = (Transform)Instantiate(bird, new Vector3(Random.Range(208,242),-3.3F,Random.Range(280,357)), bird.rotation);
			var rands = Random.Range(0.05F,0.15F);
			var sx = BirdClone.localScale; sx.x = rands; BirdClone.localScale = sx;
			var sy = BirdClone.localScale; sy.y = rands; BirdClone.localScale = sy;
		}
		pond.renderer.enabled = true;
		for(int i=0;i<20;i++) {
			yield return new WaitForSeconds(0.2F);
			// Moves the pond 0.1 units along x twenty times, 2 units over four seconds.
			var pp = pond.position; pp.x = pond.position.x+0.1F; pond.position = pp;
		}
	}
	
	public virtual IEnumerator WindsLoop() {
		StartCoroutine("WindsSounds");
		while(true) {
			for(int i=0;i<3;i++) {
				windarr[i].renderer.enabled = true;
				// All three winds appear at random spots within 120 units of the origin, then
				// vanish one at a time after random pauses.
				windarr[i].transform.position = new Vector3(Random.Range(-120,120),15,Random.Range(-120,120));
			}
			var idletime1 = Random.Range(1.0F,3.0F);
			yield return new WaitForSeconds(idletime1);
			windarr[0].renderer.enabled = false;
			idletime1 = Random.Range(1.0F,2.0F);
			yield return new WaitForSeconds(idletime1);
			windarr[1].renderer.enabled = false;
			idletime1 = Random.Range(0.5F,1.0F);
			yield return new WaitForSeconds(idletime1);
			windarr[2].renderer.enabled = false;
			yield return null;
		}
	}
	
	public virtual IEnumerator WindsSounds() {
		while(true) {
			audio.PlayOneShot(level.WindSound);
			yield return new WaitForSeconds(Random.Range(1.2F,3.5F));
		}
	}
	
	public virtual IEnumerator InsectsAmbient() {
		while(true) {
			audio.PlayOneShot(level.TformSnd);
			yield return new WaitForSeconds(Random.Range(10.0F,15.0F));
		}
	}
	
	public virtual void StopWind() {
		StopCoroutine("WindsSounds");
		StopCoroutine("WindsLoop");
		// Hides the winds at once, because stopping WindsLoop partway through a cycle can leave
		// some of them shown.
		windarr[0].renderer.enabled = false;windarr[1].renderer.enabled = false;windarr[2].renderer.enabled = false;
	}
}
