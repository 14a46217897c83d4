/*
 * Drives one creature's life cycle, from what its ObjectStatus.ObjectID selects in Awake: speeds,
 * hunger capacity, eating rate and which level.ResPrefab it drops. Start plays a grow-in
 * animation, then starts hunger and drop timers and one of two behaviour loops. ID 7 runs
 * ActionLoop2, a collector that picks up to three items from level.resarr and carries them to a
 * delivery point on the conveyor; every other ID runs ActionLoop, wandering and feeding from
 * level.arr. Starpoints is shared by the hunger, feeding, drop and death logic, and the StatusBar
 * width is stepped along with it. CountLoop guards against running two loops, and mouse drag and
 * release stop and restart them.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class AI5 : MonoBehaviour
{
	//Status Parameters
	public Creatstatus status;
	private Exception e;
	private int eatval = 2;
	/// <summary>
	/// Speed tables indexed by creature group: index 1 for IDs 0, 5 and above 6; index 2 for ID 6;
	/// index 0 for every other ID.
	/// </summary>
	private float movespeed = 50; public static int[] movespeeds = new int[]{20,50,35};
	private float runspeed = 70; public static int[] runspeeds = new int[]{40,70,55};
	
	public int flyhight = 1;
	/// <summary>
	/// Capacity table: index 1 is doubled for IDs 0, 5, 6 and above 6 (7 * 2 = 14) and quadrupled
	/// for ID 10 (28); index 0 (12) is used as is for the remaining IDs.
	/// </summary>
	private int MaxStarpoints = 5; public static int[] maxstarpointss = new int[]{12,7};
	/// <summary>
	/// Current fullness: feeding adds to it, Starvation drains it, and reaching 0 triggers Death.
	/// </summary>
	private int Starpoints = 5;
	
	
	//Resource gameObject
	GameObject Goo;
	GameObject GooClone;
	GameObject shop1;

	//Status Bar Parameters
	private float statusbarstep;
	/// <summary>
	/// Normalised heading from the last MoveToPoint call.
	/// </summary>
	public Vector3 dir = new Vector3(0,0,0);
	/// <summary>
	/// Heading from the previous MoveToPoint step; each route resets it to zero so the first step
	/// never reports an overshoot.
	/// </summary>
	private Vector3 lastdir = new Vector3(0,0,0);
	
	private Vector3 pos = new Vector3(0,0,0);
	
	//Bool
	public bool statschanged = true;
	public bool isDead;
	public bool isSinging;
	private bool isEating;
	private bool isGrounded = true;
	public bool isCollect;
	public bool isStuned;
	private bool isscream;
	
	//Counter Loop
	public byte CountLoop;
	/// <summary>
	/// Guards GoAway so only its first start proceeds.
	/// </summary>
	private byte CountLoopAway;
	
	//Sounds	
	public AudioClip MoveSound;
	public AudioClip IdleSound;
	public AudioClip FeedSound;
	public AudioClip DeathSound;
	public AudioClip GooSound;
	public AudioClip UpSound;
	public AudioClip DownSound;
	public AudioClip Build2Sound;
	
	//Convair Collect
	int cellcount = 0;
	/// <summary>
	/// Three cargo slots holding the ObjectIDs of collected items; 0 marks an empty slot.
	/// </summary>
	UnityScript.Lang.Array ResArr = new UnityScript.Lang.Array(3);

	//Children
	private Transform StatusBar;
	private Transform Shadow; 		 
	
	//Global Vars
	public static LevelStatus level;
	public static GUIGroup gui;
	public static ResourceRes res;
	public static CreatureRes alres;
		
		
	public virtual void Awake()
	{
		// Stays "Null" until Switch sets "Cret", so the creature is not tagged as active while it
		// grows in.
		gameObject.tag = "Null"; 
			((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = true;
			((ObjectStatus)GetComponent(typeof(ObjectStatus))).isDrag = true;
			StatusBar = transform.Find("Status");
			Shadow =  transform.Find("ShadowC");
			Shadow.renderer.material.color = new Color(1, 1, 1, 1);
			((ObjectStatus)GetComponent(typeof(ObjectStatus))).shadowscale = Shadow.localScale;
			((ObjectStatus)GetComponent(typeof(ObjectStatus))).shadowpos = Shadow.localPosition;
			// The static references are looked up only by the first instance and then shared by
			// all of them.
			if(!gui) gui = (GUIGroup)FindObjectOfType(typeof(GUIGroup));
			if(!level) level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
			if(!level) print ("XUI");
			if(!res) res = level.res;
			object buildingCatapult = FindObjectOfType(typeof(BuildingCatapult));
			object scene = FindObjectOfType(typeof(Scene));
			// Clears the three cargo slots so Deliver can treat 0 as empty.
			for(int i = 0; i < 3; i++) ResArr[i] = 0;
			if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 0
				|| ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 5
				|| ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID > 6)
			{
				
				eatval = 2;
				movespeed = movespeeds[1];
				runspeed = runspeeds[1];
				// Example: maxstarpointss[1] is 7, so these IDs hold 14 points and eat 2 per bite.
				MaxStarpoints = maxstarpointss[1]*2;
				Starpoints = MaxStarpoints;
				
				if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 10)
				{
					eatval = 4;
					MaxStarpoints = maxstarpointss[1]*4;
					Starpoints = MaxStarpoints;
				}

			}
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 6)
			{
				eatval = 2;
				movespeed = movespeeds[2];
				runspeed = runspeeds[2];
				MaxStarpoints = maxstarpointss[1]*2;
				Starpoints = MaxStarpoints; 
			}
			else
			{
				eatval = 1;
				movespeed = movespeeds[0];
				runspeed = runspeeds[0];
				MaxStarpoints = maxstarpointss[0];
				Starpoints = MaxStarpoints;
			}
			
			// Width of one point on the status bar, so the bar's width tracks Starpoints; with 14
			// points each point is 1/14 of the full width.
			statusbarstep = StatusBar.localScale.x/MaxStarpoints;
				
			if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 0)	Goo = level.ResPrefab[0];
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 5)	Goo = level.ResPrefab[1];
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 6)	Goo = level.ResPrefab[2];
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 8)	Goo = level.ResPrefab[3];
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 9)	Goo = level.ResPrefab[4];
			else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 10)	Goo = level.ResPrefab[5];
			else Goo = level.ResPrefab[0];
			
			// Registers the creature in the level count; Death subtracts it again.
			level.ResCount[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID] += 1;
			level.UpdateGoals();
	}
	/// <summary>
	/// Starts at a tenth of the prefab scale and adds a tenth nine times, 0.02 s apart, ending back
	/// at full scale.
	/// </summary>
	public virtual IEnumerator Growth()
	{
		Vector3 ss = transform.localScale/10;
		this.transform.localScale = ss;
		for(int i = 0; i < 9; i++)
		{
			transform.localScale += ss;
			yield return new WaitForSeconds(0.02f);
		}
	}
	/// <summary>
	/// Awake leaves the creature blocked, so drags are refused until the grow-in has finished.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.audio.volume = level.account.sndvol;
		yield return StartCoroutine(Growth());
		((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = false;
		
		// The collector (ID 7) neither starves nor drops resources.
		if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID != 7)
		ResCreatStart();
		
		Switch();
	}
	
	public virtual void ResCreatStart()
	{
		StartCoroutine(Starvation());
		// Only IDs outside 1 to 4 produce drops.
		if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID < 1 || ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID > 4)
		StartCoroutine(SetGoo());
	}
	/// <summary>
	/// StopCoroutine by name only reaches coroutines started by name, which is why the loops are
	/// started with string names.
	/// </summary>
	public virtual void StopActionLoop()
	{
		gameObject.tag = "Null";
		StopCoroutine("Idle");
		StopCoroutine("Patrol");
		StopCoroutine("GoFood");
		StopCoroutine("Eating");
		StopCoroutine("GoRes");
		StopCoroutine("Deliver");
		StopCoroutine("SeekRes");
		StopCoroutine("Patrol2");
		StopCoroutine("ActionLoop");
		StopCoroutine("ActionLoop2");
		StopCoroutine("AbsentRes");
		StopCoroutine("GoAway");
		if(CountLoop > 0) CountLoop--;
	}
	public virtual void Switch()
	{
		// A stunned creature, or one whose loop is still counted, is not restarted.
		if(CountLoop == 0 && !isStuned){
			gameObject.tag = "Cret";
			if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 7)
				StartCoroutine("ActionLoop2");
			else 
				StartCoroutine("ActionLoop");
		}
	}
	
	/// <summary>
	/// Each pass runs one step after another, each waiting for the previous to finish: idle, a
	/// short wander, a trip to food, then the eating pause.
	/// </summary>
	public virtual IEnumerator ActionLoop()
	{
		CountLoop++;
		for(;;)
		{	
			yield return StartCoroutine("Idle");
			yield return StartCoroutine("Patrol");
			yield return StartCoroutine("GoFood");
			yield return StartCoroutine("Eating");
			yield return null;
		}
	}	
	/// <summary>
	/// Collector loop: after idling it wanders with Patrol2 while SeekRes polls for work and
	/// replaces the wander when there is something to do.
	/// </summary>
	public virtual IEnumerator ActionLoop2()
	{
		CountLoop++;
		yield return StartCoroutine("Idle");
		StartCoroutine("SeekRes");
		StartCoroutine("Patrol2");		
	}	
	/// <summary>
	/// Polls once a second: with partial cargo and nothing left to pick up it delivers, and if any
	/// item is available it goes to collect one.
	/// </summary>
	public virtual IEnumerator SeekRes()
	{
		for(;;)
		{
			yield return new WaitForSeconds(1.0f);
			if(cellcount > 0 && level.resarr.length <= 0) {
				StopCoroutine("Patrol2");
				StartCoroutine("Deliver");
				yield break;
			}
			if(level.resarr.length > 0) {
				StopCoroutine("Patrol2");
				StartCoroutine("GoRes");
				yield break;
			}
			yield return null;
		}
	}	
	/// <summary>
	/// Endless wander to random points; only SeekRes, GoAway or StopActionLoop end it.
	/// </summary>
	public virtual IEnumerator Patrol2()
	{
		status = Creatstatus.Moving;
		statschanged = true;
		Vector3 curWayPoint = RandomPoint();
		bool isover = false;
		lastdir = new Vector3(0,0,0); 
		for(;;)
		{
			// A new waypoint is chosen on arrival within 5 units, or when MoveToPoint reports an
			// overshoot.
			if(Vector3.Distance(this.transform.position, curWayPoint) < 5 || isover)
			{
				statschanged = true;
				curWayPoint = RandomPoint();
				lastdir = new Vector3(0,0,0);

			}
			
			isover = MoveToPoint(curWayPoint, movespeed);
			yield return null;
		}
	}	
	/// <summary>
	/// Chases one randomly chosen item from level.resarr and drops back to patrolling if the item
	/// disappears or is taken by something else first.
	/// </summary>
	public virtual IEnumerator GoRes()
	{
		if(level.resarr.length <= 0) { Cancel(); yield break;}
		
		status = Creatstatus.Moving;
		statschanged = true;
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		
		int x = UnityEngine.Random.Range(0, level.resarr.length);
		GameObject target = (GameObject)level.resarr[x];
		Vector3 Respos = target.transform.position;
		Respos.y = flyhight;
		for(;;)
		{
			if(!target) {Cancel(); yield break;}
			// Another pick-up has already claimed or moved the item, so this trip is abandoned.
			if(((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isPicked 
			|| ((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isRiding 
			|| ((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isFly
			|| target.tag == "Null")
			{				
				Cancel();
				yield break;
			}
			if(Vector3.Distance(this.transform.position, Respos) < 5 || isover)
			{
				// Tagging the item "Null" makes any other collector heading for it cancel on its
				// next frame.
				target.tag = "Null";
				isCollect = true;
				level.UpdateRes();
				// The item's ObjectID is stored so Deliver can rebuild it from the right prefab.
				ResArr[cellcount] = ((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).ObjectID;
				cellcount++;
				if(((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isMixProduct) { ((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isMixProduct = false; level.mixer.DeCounter(false);}
				if(((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isCookProduct) { ((ObjectStatus)target.GetComponent(typeof(ObjectStatus))).isCookProduct = false; level.cook.DeCounter(false);}

				Destroy(target);
				this.audio.PlayOneShot(level.ColPckSnd);
				// With three slots filled the collector delivers; otherwise it resumes the patrol
				// and search for more.
				if(cellcount >= 3) StartCoroutine("Deliver");
				else Cancel();
				yield break;
			}
			
			isover = MoveToPoint(Respos, runspeed);
			yield return null;
		}
	}	
	/// <summary>
	/// Restarts wandering and searching before stopping the errands, which returns the collector to
	/// its idle search state.
	/// </summary>
	public virtual void Cancel()
	{
		StartCoroutine("Patrol2");
		StartCoroutine("SeekRes");
		StopCoroutine("GoRes");
		StopCoroutine("Deliver");
	}
	public virtual IEnumerator Deliver()
	{
		// Integer overload, so z is a whole number from -40 to 59 on the line x = -76.
		float f = UnityEngine.Random.Range(-40, 60);
		Vector3 deliverp = new Vector3(-76, flyhight, f);
		GameObject ResClone = null;
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		status = Creatstatus.Moving;
		statschanged = true;
		for(;;)
		{
			// On arrival, every filled slot is spawned 33 units above a point near the delivery
			// spot and handed to the conveyor.
			if(Vector3.Distance(deliverp, this.transform.position) < 5 || isover)
			{
				
				for(int i = 0; i < cellcount; i++)
				{
					float xe = UnityEngine.Random.Range(-20, -30);
					float ze = UnityEngine.Random.Range(-10,10);
				
					if(Convert.ToInt32(ResArr[i]) != 0)
					{
						int id = 0;
						// IDs 30 to 59 map to ResPrefab[id - 30], 79 to the trash prefab, and 80
						// and above to MixPrefab[id - 80]; for example, ID 32 spawns ResPrefab[2].
						if(Convert.ToInt32(ResArr[i]) >= 30 && Convert.ToInt32(ResArr[i]) <= 59)
						{	
							id = Convert.ToInt32(ResArr[i]) - 30;
							ResClone = (GameObject)Instantiate(level.ResPrefab[id], deliverp + new Vector3(xe,33,ze), level.ResPrefab[id].transform.rotation);
						}
						else if(Convert.ToInt32(ResArr[i]) == 79)
						{
							ResClone = (GameObject)Instantiate(level.Trash, deliverp + new Vector3(xe,33,ze), level.Trash.transform.rotation);
						}
						else if(Convert.ToInt32(ResArr[i]) >= 80)
						{
							id = Convert.ToInt32(ResArr[i]) - 80;
							ResClone = (GameObject)Instantiate(level.MixPrefab[id], deliverp + new Vector3(xe,33,ze), level.MixPrefab[id].transform.rotation);
						}
						
						((ObjectStatus)ResClone.GetComponent(typeof(ObjectStatus))).isDrag = true;
					    ResClone.tag = "Null";
						
						level.UpdateRes();
						level.convair.StartCoroutine("ConvairMoveLeft", ResClone);
					}
					this.audio.PlayOneShot(level.ColPutSnd);
					isCollect = false;
					ResArr[i] = 0;
				}
				cellcount = 0;	
					
				// The finished loop is uncounted before ActionLoop2 counts itself again, which
				// keeps CountLoop at 1.
				CountLoop--;
				StartCoroutine(ActionLoop2());	
				yield break;
			}
			
			isover = MoveToPoint(deliverp, runspeed);
			yield return null;
		}
	}	
	/// <summary>
	/// After 25 s the creature leaves the field for good through GoAway.
	/// </summary>
	public virtual IEnumerator AbsentRes()
	{

		yield return new WaitForSeconds(25);
		StartCoroutine("GoAway");
	}	
	public virtual IEnumerator GoAway()
	{
		CountLoopAway++;
		if(CountLoopAway > 1) yield break;
		
		StopCoroutine("Patrol2");
		status = Creatstatus.Moving;
		statschanged = true;
		
		// Exit point far along +z at height 30; reaching it destroys the creature.
		Vector3 curWayPoint = new Vector3(UnityEngine.Random.Range(-100, 100), 30, 300);
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		
		for(;;)
		{
			
			if(Vector3.Distance(this.transform.position, curWayPoint) < 5) Destroy(this.gameObject);
			
			isover = MoveToPoint(curWayPoint, movespeed*2);
			yield return null;
		}
	}	

	/// <summary>
	/// Runs every frame while the creature is dragged, and only when no catapult action or GUI is
	/// active and the creature is neither blocked nor dead.
	/// </summary>
	public virtual void OnMouseDrag()
	{
		if(!level.isCtpld && Input.GetButton("Fire1") && !((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked && !isDead  && !gui.isGUI)
		{
			level.cstatus = CursorStatus.drag;
			StopActionLoop();
			isGrounded = false;
			statschanged = true;
			status = Creatstatus.Drag;
			// Zone codes from the level pick the cursor texture; lstzone caches the last zone so
			// the cursor is only reassigned when the zone changes.
			int sw = level.ObjectMouseOver(this.gameObject);
			if(level.lstzone != sw)
			{
				level.lstzone = (byte) sw;
				switch(sw){
					case  2 :
					case  6 :
					case  3 :
					case 12 :
					gui.cursortx = gui.cursor3tx;
				break;
					case  0 :
					case 11 :
					case  4 :
					gui.cursortx = gui.cursor4tx;
				break;
					case 1 :
					gui.cursortx = gui.cursor2tx;
				break;
					case 5 :
					// For these zones the cursor depends on whether this creature's ObjectID lies
					// in the accepted range.
					if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID >= 0 && ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID <= 29 ) gui.cursortx = gui.cursor3tx; else gui.cursortx = gui.cursor4tx; 
				break;
					case 8 :
					if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID >= 30 && ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID <= 36 ) gui.cursortx = gui.cursor3tx; else gui.cursortx = gui.cursor4tx; 
				break;
					case 9 :
					if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID >= 30 && ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID <= 61 ) gui.cursortx = gui.cursor3tx; else gui.cursortx = gui.cursor4tx; 
				break;
					case 10 :
					if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID >= 1 && ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID <= 4 ) gui.cursortx = gui.cursor3tx; else gui.cursortx = gui.cursor4tx; 
				break;
				}
			}
			
			level.isFoodPlace = false;
			// One-time pick-up setup on the first drag frame; isPicked stays set until the drop is
			// resolved.
			if(!((ObjectStatus)GetComponent(typeof(ObjectStatus))).isPicked)
			{
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).PlaySound(res.crPckUp);
				// An inStore value under 10 is passed to UpdateBank and then replaced by 10.
				if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).inStore < 10)
				{
					level.UpdateBank(((ObjectStatus)GetComponent(typeof(ObjectStatus))).inStore);
					((ObjectStatus)GetComponent(typeof(ObjectStatus))).inStore = 10;
					((ObjectStatus)GetComponent(typeof(ObjectStatus))).hint = false;
				}
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).StopCoroutine("SMelt");
				level.StartCoroutine("HintPoupup");
				// Leaving a shop slot clears the matching slot reference on the level's Shop1.
				if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade1) {((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot = null; ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade1 = false;}
				else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade2) {((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot2 = null; ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade2 = false;}
				else if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade3) {((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot3 = null; ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isTrade3 = false;}
				isStuned = false;
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isStored = false;
				Shadow.localPosition = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).shadowpos;
				transform.localScale = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).localscale;
				Shadow.localScale = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).shadowscale;
				// The body is scaled up while the shadow shrinks; with scalemult 1.5 the body
				// grows 1.5 times and the shadow is divided by 2.5.
				transform.localScale *= ((ObjectStatus)GetComponent(typeof(ObjectStatus))).scalemult;
				Shadow.localScale /= (((ObjectStatus)GetComponent(typeof(ObjectStatus))).scalemult + 1);
				Vector3 tmpv = Shadow.transform.position;
				tmpv.x -= 20;
				Shadow.transform.position = tmpv;
				Shadow.renderer.material.color = new Color(1, 1, 1, 0.3f);
				level.isDragObj = true;
				level.dragobj = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID;
			    ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isPicked = true;
			    ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isConvair = false;
				
			}
			// The screen position is offset by (20, -20) pixels, and the ray origin is lifted to
			// pickupheight so the creature hangs above the cursor.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition + new Vector3(20,-20));
			pos = ray.GetPoint(0);
			pos.y = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).pickupheight;
			this.transform.position = pos;
		}
	}
	/// <summary>
	/// A coroutine so the ground-drop case can wait while blocked before re-enabling the creature.
	/// </summary>
	public virtual IEnumerator OnMouseUp()
	{
		level.isDragObj = false;
		level.isFoodPlace = true;
		if(Input.GetButtonUp("Fire1") && ((ObjectStatus)GetComponent(typeof(ObjectStatus))).isPicked && !((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked)
		{
			level.cstatus = CursorStatus.free;
			// 255 resets the zone cache so the next drag always sets a cursor.
			level.lstzone = 255;
			gui.cursortx = gui.cursor1tx;
			// The level decides where the creature landed and returns a case code for this switch.
			int sw = level.ObjectMouseUp(this.gameObject);
			switch(sw)
			{
			case 0 :
				break;
			// Dropped back on the field: blocked for 0.2 s, snapped to flight height, then its
			// behaviour loop restarts.
			case 1:
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = true;
				yield return new WaitForSeconds(0.2f);
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = false;
				Vector3 tmpv = this.transform.position;
				tmpv.y = flyhight;
				this.transform.position = tmpv;
				isGrounded = true;
				Switch();
				break;
			case  2 :
				status = Creatstatus.Idle;
				statschanged = true;
				break;
			case  3 :
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = true;
				status = Creatstatus.Idle;
				statschanged = true;
				break;
			case  4 :
				// Adds the creature's sell price from the level table and removes it after 0.18 s,
				// blocked meanwhile.
				level.credits += level.SellPrice[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID];
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = true;
				Destroy(gameObject, 0.18f);
				break;
			case  9 :
				((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked = true;
				Shadow.renderer.enabled = false; StatusBar.renderer.enabled = false;
				break;
			}
		}
	}

	/// <summary>
	/// Wanders through 1 to 4 random waypoints, ending early once hunger falls to a random
	/// threshold while food exists.
	/// </summary>
	public virtual IEnumerator Patrol()
	{
		status = Creatstatus.Moving;
		statschanged = true;
		int moves = UnityEngine.Random.Range(1,5);
		Vector3 curWayPoint = RandomPoint();
		// MaxStarpoints / 4 is integer division; with 14 points the threshold falls between 3 and
		// 14.
		int ranstar = (int)(UnityEngine.Random.Range(Mathf.Round(MaxStarpoints/4), (float)MaxStarpoints));
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		for(;;)
		{	
			if(Starpoints <= ranstar && level.arr.length > 0) yield break;
			// Hungry with no food on the field: it calls out, and isscream stops calls from
			// overlapping.
			if(Starpoints <= ranstar && level.arr.length == 0 && !isscream) StartCoroutine(HungerScreem());
			
			if(Vector3.Distance(this.transform.position, curWayPoint) <= 5 || isover)
			{
				statschanged = true;
				moves--;
				if(moves <= 0) yield break;
				curWayPoint = RandomPoint();
				lastdir = new Vector3(0,0,0); 
				
			}
			
			isover = MoveToPoint(curWayPoint, movespeed);
			yield return null;
		}
	}	
	/// <summary>
	/// Integer overloads: x from -80 to 99, z from -100 to 99, at the creature's flight height.
	/// </summary>
	public virtual Vector3 RandomPoint() {return new Vector3(UnityEngine.Random.Range(-80, 100), (float)flyhight, UnityEngine.Random.Range(-100, 100));}
	public virtual IEnumerator HungerScreem()
	{
		isscream = true;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.5f));
		this.audio.PlayOneShot(alres.HungerSnd[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID]);
		yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 6));
		isscream = false;
	}
	/// <summary>
	/// Steps toward dest at spd units per second and returns true when the heading flips sharply,
	/// which happens after a step passes the target; for example, lastdir (1,0,0) and dir (-1,0,0)
	/// differ by 2 on x, so it reports arrival.
	/// </summary>
	public virtual bool MoveToPoint(Vector3 dest, float spd)
	{
		dir = dest - this.transform.position;
		dir = dir.normalized; 
		this.transform.position = this.transform.position + (dir * spd * Time.deltaTime);
		if(Mathf.Abs(lastdir.x - dir.x) <= 1 && Mathf.Abs(lastdir.z - dir.z) <= 1)
		{
			lastdir = dir;
			return false;
		}
		return true;
	}
	/// <summary>
	/// Heads to a random food object, giving up if the food is destroyed or the creature's fullness
	/// rises above a random threshold.
	/// </summary>
	public virtual IEnumerator GoFood()
	{
		if(level.arr.length <= 0) yield break;
		
		status = Creatstatus.Moving;
		statschanged = true;
		
		// With 14 points, 14 * 3 / 4 is 10, so the trip continues only while Starpoints is at most
		// a value between 10 and 14.
		int ranstar = (int)(UnityEngine.Random.Range(Mathf.Round(MaxStarpoints*3/4), (float)MaxStarpoints));
		
		int x = UnityEngine.Random.Range(0, level.arr.length);
		GameObject target = (GameObject)level.arr[x];
		Vector3 Foodpos = target.transform.position;
		Foodpos.y = flyhight;
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		
		for(;;)
		{
			if(!target) yield break;
			if(Starpoints > ranstar) yield break;
			if(Vector3.Distance(this.transform.position, Foodpos) < 5 || isover)
			{
				if(target) Feeding(target);
				yield break;
			}
			
			isover = MoveToPoint(Foodpos, runspeed);
			yield return null;
			
		}
	}	
	
	public virtual void Feeding(GameObject go)
	{
		try{
		// Grass and Gradka are fed from the same way: a full bite of eatval when more than that
		// remains, otherwise the whole remaining amount.
		if(go.GetComponent(typeof(Grass)))
		{
			if(((Grass)go.GetComponent(typeof(Grass))).ammount > eatval && Starpoints < MaxStarpoints)
			{
				((Grass)go.GetComponent(typeof(Grass))).ammount -= eatval;
				Starpoints += eatval;
				float x = StatusBar.localScale.x + statusbarstep*eatval;
				Vector3 tmpv = StatusBar.localScale;
				tmpv.x = x;
				StatusBar.localScale = tmpv;
			}
			else
			{
				Starpoints += ((Grass)go.GetComponent(typeof(Grass))).ammount;
				float v = StatusBar.localScale.x + statusbarstep*((Grass)go.GetComponent(typeof(Grass))).ammount;
				Vector3 tmpv = StatusBar.localScale;
				tmpv.x = v;
				StatusBar.localScale = tmpv;
				((Grass)go.GetComponent(typeof(Grass))).ammount = 0;
			}
			// Starpoints is kept between 0 and MaxStarpoints whichever branch ran.
			Starpoints = Mathf.Clamp(Starpoints, 0, MaxStarpoints);
			((Grass)go.GetComponent(typeof(Grass))).UpdateGrass();
		}
		else if(go.GetComponent(typeof(Gradka)))
		{
			if(((Gradka)go.GetComponent(typeof(Gradka))).ammount > eatval && Starpoints < MaxStarpoints)
			{
				Starpoints += eatval;
				((Gradka)go.GetComponent(typeof(Gradka))).StartCoroutine("Upd", eatval);
				float f = StatusBar.localScale.x + statusbarstep*eatval;
				Vector3 tmpv = StatusBar.localScale;
				tmpv.x = f;
				StatusBar.localScale = tmpv;
			}
			else
			{
				Starpoints += ((Gradka)go.GetComponent(typeof(Gradka))).ammount;
				float v = StatusBar.localScale.x + statusbarstep*((Gradka)go.GetComponent(typeof(Gradka))).ammount;
				Vector3 tmpv = StatusBar.localScale;
				tmpv.x = v;
				StatusBar.localScale = tmpv;
				((Gradka)go.GetComponent(typeof(Gradka))).StartCoroutine("Upd", 59);
			}
			Starpoints = Mathf.Clamp(Starpoints, 0, MaxStarpoints);
		}
		// Tells the following Eating step to show the eating pause.
		isEating = true;
		}catch(Exception){print ("Error Feeding");}finally{}
	}	
	/// <summary>
	/// Drains one point per 10 / eatval seconds: every 5 s for eatval 2, 2.5 s for eatval 4, 10 s
	/// for eatval 1.
	/// </summary>
	public virtual IEnumerator Starvation()
	{
		while(!isDead)
		{
			// At zero points the loops stop and Death sets isDead, which ends this loop.
			if(Starpoints <= 0) 
			{
				StopActionLoop();
				StartCoroutine(Death());
			}
			yield return new WaitForSeconds(10f/eatval);
			// No drain while stored, singing or blocked.
			if(!((ObjectStatus)GetComponent(typeof(ObjectStatus))).isStored && !isSinging && !((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked)
			{
				Starpoints--;
				float tmp = StatusBar.localScale.x - statusbarstep;
				Vector3 tmpv = StatusBar.localScale;
				tmpv.x = tmp;
				StatusBar.localScale = tmpv;
			}
			yield return null;
		}
	}	
	public virtual IEnumerator SetGoo()
	{
		while(!isDead)
		{
			yield return new WaitForSeconds(20.0f);
			// Every 20 s, if at least 35% full (5 of 14 points), grounded, and not stored, singing
			// or blocked, the creature drops its resource prefab beside itself.
			if(Starpoints >= MaxStarpoints*0.35f && isGrounded && !((ObjectStatus)GetComponent(typeof(ObjectStatus))).isStored && !isSinging && !((ObjectStatus)GetComponent(typeof(ObjectStatus))).isBlocked)
			{
				this.audio.PlayOneShot(level.ResAppSnd);
				GooClone = (GameObject)Instantiate(Goo, this.transform.position + new Vector3(-10, 0.5f, -10), Goo.transform.rotation);
				((Resource)GooClone.GetComponent(typeof(Resource))).StartCoroutine("TimedDeath");
				// The dropped item is counted under its own ObjectID before the level refreshes
				// its resource and goal tallies.
				level.ResCount[((ObjectStatus)GooClone.GetComponent(typeof(ObjectStatus))).ObjectID] += 1;
				level.UpdateRes();
				level.UpdateGoals();
			}
			yield return null;
		}
	}	
	/// <summary>
	/// Skipped when nearly starving; otherwise waits 1 or 2 s, since the integer upper bound is
	/// exclusive.
	/// </summary>
	public virtual IEnumerator Idle()
	{
		if(Starpoints < 2) yield break;
		status = Creatstatus.Idle;
		statschanged = true;
		int Idletime = UnityEngine.Random.Range(1,3);
		if(((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID == 7) this.audio.PlayOneShot(level.ColIdleSnd);
		yield return new WaitForSeconds(Idletime);
		yield break;
	}	
	/// <summary>
	/// Shows the eating state for 1 s only after a successful Feeding, then clears the flag.
	/// </summary>
	public virtual IEnumerator Eating()
	{
		if(isEating)
		{
			status = Creatstatus.Eating;
			statschanged = true;
			yield return new WaitForSeconds(1);
			isEating = false;
			yield break;
		}
		else
		{
			yield break;
		}
		
	}	
	public virtual IEnumerator Death()
	{
		// Setting isDead first ends the Starvation and SetGoo loops and blocks dragging.
		isDead = true;
		status = Creatstatus.Death;
		statschanged = true;
		this.audio.PlayOneShot(alres.DeathSnd[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID]);
		((ObjectStatus)GetComponent(typeof(ObjectStatus))).StartCoroutine("Dissapear", 0.4f);
		yield return new WaitForSeconds(1.2f);
		// The level count is reduced only after the 1.2 s fade, just before the object is
		// destroyed.
		level.ResCount[((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID] -= 1;
		Destroy(gameObject);
		yield break;
	}
	public virtual void Main()
	{
	}
}
