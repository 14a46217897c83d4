/*
 * Runs a clickable Unity building that first has to be deployed and then sells a timed process.
 * Deploy grows three clones one after another and sets isDeployed. After that, a click with enough
 * credits does the following: it charges level.bankaprice, floats a "-price" label, fills a
 * progress bar with looping sound and particles, then spawns three sprout effects and three
 * resource prefabs. Credits, prices, GUI colours, the goal counter and the catapult flag all live
 * in the shared LevelStatus.
 */
using UnityEngine;
using System.Collections;

public class Bank : MonoBehaviour {
	
	public AudioClip EnClkSnd;
	public AudioClip ClumbaDeploy;
	
	public AudioClip ProcSnd;
	public AudioClip RdySnd;
	
	public GameObject banka;
	public int bankacount;
	
	
	private float frameoffset=0.2f;
	private float offsetX;
	private float offsetY;
	
	
	public bool isProcess;
	public bool isDeployed;
	private float spd=30;
	
	public Transform Clumba1;
	public Transform Clumba2;
	public Transform Clumba3;
	private Transform ClumbaClone;
	
	public Transform dsmoke;
	private Transform status;
	private Transform bubles;
	private Transform ramka;
	private Transform txt;
	public Transform SproutParticle;
	
	public ParticleEmitter[] prt;
	
	
	private LevelStatus level;
	
	
	public  void Awake()
	{
		level =(LevelStatus)FindObjectOfType(typeof(LevelStatus));
		if (!level){print ("No link to LevelStatus");}
		
		dsmoke = transform.Find("Particle Building Smoke");
		bubles = transform.Find("Particle Bubles");
		status = transform.Find("ProgressBar/PBStatus");
		ramka = transform.Find("ProgressBar/PBRamka");
		txt = transform.Find("GUI Text");
		
		ramka.renderer.enabled = false;
		status.renderer.enabled = false;
		txt.guiText.material.color = level.gui.ZahlFrb;
		// If gadget slot 4 is available, the progress speed rises from 30 to 45, so the bar fills
		// 1.5 times faster.
		if (level.account.GadjetsAv[4]) {spd=45;}
	
	}

	public IEnumerator OnMouseDown()
	{
		// The brace-less outer if owns the inner if/else, so the blink and message show only when
		// every outer condition holds and only the credit check fails.
		if (Input.GetButtonDown("Fire1")&& bankacount<=0 &&!isProcess&& isDeployed && !level.isCtpld)
		if (level.credits >= level.bankaprice)
		{
			isProcess = true;
			audio.PlayOneShot(EnClkSnd);
			
			yield return new WaitForSeconds (0.2f);
			level.credits -= level.bankaprice;
			StartCoroutine(Sold());
			audio.PlayOneShot(level.mnyspnd);
			StartCoroutine(Smokie());
			
			// Waits for the whole progress bar to finish before any result is granted.
			yield return StartCoroutine(Process());
		
			// A count above zero makes later clicks fail the bankacount<=0 check, so a new process
			// cannot start while it stays positive.
			bankacount = 3; 
			 
			
			
			audio.PlayOneShot(RdySnd);
			Instantiate(SproutParticle,new Vector3(175,0,70),SproutParticle.rotation);
			Instantiate(SproutParticle,new Vector3(170,0,42),SproutParticle.rotation);
			Instantiate(SproutParticle,new Vector3(170,0,-35),SproutParticle.rotation);
			Instantiate(level.Resource2prefab,new Vector3(175,-1,70),level.Resource2prefab.transform.rotation);
			Instantiate(level.Resource2prefab,new Vector3(170,-1,42),level.Resource2prefab.transform.rotation);
			Instantiate(level.Resource2prefab,new Vector3(170,-1,-35),level.Resource2prefab.transform.rotation);
			// Adds one per spawned resource to a counter, then refreshes the goals that read it.
			level.ResCount[61]+=3;
			level.UpdateGoals();
			isProcess = false;
		}
		else
		{
			level.gui.StartCoroutine(level.gui.CreditsBlink(false));
			level.gui.StartCoroutine(level.gui.NenMnMessage());
		}
	}
	
	 public IEnumerator Sold()
	{
		
    Vector3 pos;
	txt.guiText.enabled=true;
	txt.guiText.text="-"+level.bankaprice;
	// Turns screen pixels into 0–1 viewport fractions, which is the space a GUIText position uses.
	pos = Camera.main.WorldToScreenPoint (transform.position);
	pos.x=pos.x/Screen.width;
	pos.y=pos.y/Screen.height;
	Vector3 txtpos = txt.position;
	txtpos.x = pos.x;
	txt.position = txtpos;
	txtpos = txt.position;
	txtpos.y = pos.y;
	txt.position = txtpos;
	
	float oldposy = pos.y;
	StartCoroutine("AppDis");
	// Rises 0.09 per second until it is 0.13 above the start, which takes about 1.44 s, then hides
	// the label.
	while (txt.position.y<oldposy+0.13f){txtpos = txt.position;txtpos.y +=0.09f*Time.deltaTime;txt.position = txtpos;yield return null;}
	txt.guiText.enabled=false;
	StopCoroutine("AppDis");	
		
	}
	
	public  IEnumerator AppDis()
	{
	
	// Alpha starts at 0.5 and climbs at 1.25/s to 1.2 (about 0.56 s), then falls to 0 (about 0.96
	// s). Sold stops this by name once the rise ends.
	Color clr = txt.guiText.material.color;
	clr.a =0.5f;
	txt.guiText.material.color = clr;
	while (txt.guiText.material.color.a < 1.2f)
	{
	clr = txt.guiText.material.color;
	clr.a +=1.25f * Time.deltaTime;	
	txt.guiText.material.color = clr;
	yield return null;
	}
	while (txt.guiText.material.color.a > 0)
	{
	clr = txt.guiText.material.color;
	clr.a -=1.25f * Time.deltaTime;	
	txt.guiText.material.color = clr;
	yield return null;
	}
	

	}
	
	public IEnumerator Process()
	{
		ramka.renderer.enabled = true;
		status.renderer.enabled = true;
		int i=0;
		Vector3 scl = status.localScale;
		scl.x = i;
		status.localScale = scl;
		// The full width is maxX*100 = 22.45, and each second adds maxX*spd. That is 6.735/s at
		// speed 30 (about 3.3 s to fill) or 10.1/s at speed 45 (about 2.2 s).
		float maxX = 0.2245f;
		
		yield return new WaitForSeconds (0.5f);
		audio.Stop();
		audio.loop = true;
		audio.clip = ProcSnd;
		audio.Play();
		for (int j =0; j<prt.Length; j++) {prt[j].emit = true;}
		do
		{
			// Clamps any overshoot from the last frame's step to exactly full width before leaving
			// the loop.
			if (status.localScale.x >= maxX*100)
			{
				float port = maxX*100;
				scl = status.localScale;
				scl.x = port;
				status.localScale = scl;
				break;
			}
			float por = status.localScale.x +maxX*spd* Time.deltaTime;
			scl = status.localScale;
			scl.x = por;
			status.localScale = scl;
			yield return null;
	}
		while (true);
	
		ramka.renderer.enabled = false;
		status.renderer.enabled = false;
		for (int k =0; k<prt.Length; k++) {prt[k].emit = false;}
		audio.Stop();
		
	}

	public IEnumerator Smokie()
	{
		// Switches the bubbles off after 3 s, even though Deploy left them on.
		bubles.particleEmitter.emit = true;
		yield return new WaitForSeconds (3);
		bubles.particleEmitter.emit = false;
	}	
	
	public IEnumerator Deploy()
	{
		ClumbaClone = (Transform)Instantiate(Clumba1,Clumba1.position,Clumba1.rotation);
		audio.PlayOneShot(ClumbaDeploy);
		// Each clone finishes its pulse before the next one spawns, so the three appear in order.
		yield return StartCoroutine(BubbleGrow(ClumbaClone));
		
		ClumbaClone = (Transform)Instantiate(Clumba2,Clumba2.position,Clumba2.rotation);
		audio.PlayOneShot(ClumbaDeploy);
		yield return StartCoroutine(BubbleGrow(ClumbaClone));
		
		ClumbaClone = (Transform)Instantiate(Clumba3,Clumba3.position,Clumba3.rotation);
		audio.PlayOneShot(ClumbaDeploy);
		yield return StartCoroutine(BubbleGrow(ClumbaClone));
		isDeployed = true;
		bubles.particleEmitter.emit = true;
	}
		
		public IEnumerator BubbleGrow(Transform tm)
	{
		// ss is a tenth of the scale. The clone grows from 1×ss to 12×ss at 30×ss per second
		// (about 0.37 s), then shrinks back to 10×ss, its original scale.
		Vector3 ss = tm.transform.localScale/10;
		tm.transform.localScale = ss;
		do
		{
			if (tm.transform.localScale.x >= ss.x*12)
			{
				tm.transform.localScale = ss*12;
				break;
			}
			tm.transform.localScale = tm.transform.localScale + ss*30*Time.deltaTime;
			yield return null;
		}
		while (true);
		
		do
		{
			if (tm.transform.localScale.x <= ss.x*10)
			{
				tm.transform.localScale = ss*10;
				break;
			}
			tm.transform.localScale = tm.transform.localScale - ss*30*Time.deltaTime;
			yield return null;
		}
		while (true);
		
	}	
}
