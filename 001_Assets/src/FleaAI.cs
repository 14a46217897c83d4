/*
 * Drives one flea sprite: Awake picks one of three kinds (forced to the third when isfrag is set),
 * which fixes its texture, height, speed and flying frame delay, then places a non-frag flea on
 * the area edge. Non-frag fleas alternate Patrol and Idle through ActionLoop, while ReturnDelay
 * later flies them to an edge point and destroys them; a frag flea instead flies in from a fixed
 * point toward the centre and idles. All movement goes through MoveToPoint once per frame. Each
 * flying or idle phase restarts AnimationLoop after setting its row range and frame delay.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class FleaAI : MonoBehaviour
{

	private float offsetX = 0.0f;
	private float offsetY = 0.0f;
	private float moffset = 0.0f;
	
	/// <summary>
	/// AnimationLoop plays sprite-sheet rows from ymax down to ymin+1; 9 to 4 is the idle set, 3 to
	/// 0 the flying set.
	/// </summary>
	private int ymax = 9;
	private int ymin = 3;

	private int id;

	private Vector3 spawnpos = new Vector3(0,0,0);
	private float flyspeed = 10f;
	private float flyhight;

	private Vector3 dir = new Vector3(0,0,0);	
	public Texture2D[] tx;
	/// <summary>
	/// MoveToPoint compares each new direction with this one to detect overshoot, so callers reset
	/// it to zero before each new leg.
	/// </summary>
	private Vector3 lastdir = new Vector3(0,0,0);

	private bool isDead = false;
	
	private float loopanispd = 0.1f;
	private float aniidlespd = 0.1f;
	/// <summary>
	/// Frame delay AnimationLoop currently uses, set to loopanispd for flying or aniidlespd for
	/// idling before each restart.
	/// </summary>
	private float tmploopspd = 0.1f;
		
	public Transform dna;
	public ParticleEmitter cloud;

	private LevelStatus level;
	public bool isfrag = false;

	public virtual void Awake() 
	{	
		//level state obj specification
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		
		// Int Random.Range excludes its upper bound, so id is 0, 1 or 2, which also indexes tx.
		if(!isfrag) id = UnityEngine.Random.Range(0,3);
		else id = 2;
		renderer.material.mainTexture = tx[id];
		
		if(id > 1)
		{
			flyhight = 56; 
			flyspeed = 46; 
			loopanispd = 0.1f;
		}
		else if(id == 0)
		{	
			flyhight = 0;
			flyspeed = 55;
			loopanispd = 0.03f;
		}
		else if(id == 1)
		{
			flyhight = 0; 
			flyspeed = 6; 
			loopanispd = 0.1f;
		}
		
		// A frag flea gets its position in Start instead.
		if(!isfrag)transform.position = Spawn();
		
		renderer.enabled = true;
	}

	// Use this for initialization
	public virtual IEnumerator Start()
	{	
		//set audio volume to player sound volume
		audio.volume = level.account.sndvol;
			
		if(!isfrag)
		{
			StartCoroutine("ActionLoop");
			StartCoroutine("ReturnDelay");
		}
		else 
		{
			// The frag flea enters from a fixed point at high speed, then switches to idle frames;
			// it never starts ActionLoop or ReturnDelay, so it stays until killed.
			flyspeed = 130f;
			transform.position = new Vector3(-120f,flyhight,-150f);
			ymax = 3;
			ymin = -1;
			tmploopspd = loopanispd; 
			StartCoroutine("AnimationLoop");
			
			Vector3 curWayPoint = new Vector3(0,flyhight,0);	
			bool isover = false;
			lastdir = new Vector3(0,0,0);
			
			while(true)
			{
				// Ending on isover covers a step that jumps past the 5-unit radius.
				if (Vector3.Distance(transform.position, curWayPoint) <= 5 || isover) break;
				else isover = MoveToPoint(curWayPoint, flyspeed);		
				
				yield return null;
			}
			
			StopCoroutine("AnimationLoop");
			ymax = 9;
			ymin = 3;
			tmploopspd = aniidlespd; 
			StartCoroutine("AnimationLoop");
		}
	}

	/// <summary>
	/// Stops by name, which affects coroutines started by name as these are; AnimationLoop keeps
	/// running.
	/// </summary>
	public virtual void StopActionLoop()
	{
		StopCoroutine("ActionLoop");
		StopCoroutine("Patrol");
		StopCoroutine("Idle");
	}

	public virtual IEnumerator ReturnDelay() 		//Fly away and disappear after a while
	{	
		float returndel = UnityEngine.Random.Range(40f,60f);
		yield return new WaitForSeconds(returndel);
		
		StopActionLoop();
		StopCoroutine("AnimationLoop");
		ymax = 3;
		ymin = -1;
		tmploopspd = loopanispd; 
		StartCoroutine("AnimationLoop");
			
		Vector3 curWayPoint = Spawn();	
		bool isover = false;
		
		// Mirror the sprite so it faces along z toward the exit point.
		if(transform.position.z < curWayPoint.z)
		{
			Vector3 tmp = transform.localScale;
			 tmp.x = Mathf.Abs(transform.localScale.x)*(1);
			transform.localScale = tmp;
		}
		else
		{
			Vector3 tmp = transform.localScale;
			 tmp.x = Mathf.Abs(transform.localScale.x)*(-1);
			transform.localScale = tmp;
		}
		
		lastdir = new Vector3(0,0,0);
			
		while(true)
		{
			if (Vector3.Distance(transform.position, curWayPoint) <= 5 && !isover) break;
			else 
			{
				isover = MoveToPoint(curWayPoint, flyspeed);
			}
			
			yield return null;
		}
		
		Destroy(gameObject);
		
		yield break;
	}

	public virtual Vector3  Spawn() 					//Get a spawn point at the edge of the area
	{	
		// x is drawn over a range reaching past the side edge; past it, x is clamped to that edge
		// and z drawn along it, otherwise z is one of the two far edges. Example for id 2: x =
		// -200 becomes -140 with random z, while x = 50 stays and gets z = -330 or 330.
		byte want;

		spawnpos.y = flyhight; 
		if(id > 1)
		{
			spawnpos.x = UnityEngine.Random.Range(-320f,180f);
			
			if(spawnpos.x >= -140)
			{
				want = (byte)(UnityEngine.Random.Range(0,2));	
				
				if(want == 0)	spawnpos.z = -330;
				else spawnpos.z = 330;
			}
			else
			{
				spawnpos.x = -140;
				spawnpos.z = UnityEngine.Random.Range(-330,330);
			}
		}
		else
		{
			spawnpos.x = UnityEngine.Random.Range(-292f,-12f);
			
			if(spawnpos.x >= -152)
			{
				want = (byte)(UnityEngine.Random.Range(0,2));	
				
				if(want == 0)	spawnpos.z = -306;
				else spawnpos.z = 306;
			}
			else
			{
				spawnpos.x = -152;
				spawnpos.z = UnityEngine.Random.Range(-306,306);
			}
		}

		return spawnpos;
	}

	public virtual IEnumerator Patrol() 				//Fly to rendom destination and stop	
	{			
		StopCoroutine("AnimationLoop");
		ymax = 3;
		ymin = -1;
		tmploopspd = loopanispd; 
		StartCoroutine("AnimationLoop");
	
		// Int range, so 1 to 4 legs before Patrol ends and ActionLoop moves on to Idle.
		int moves = UnityEngine.Random.Range(1,5);
		Vector3 curWayPoint = RandomPoint();	
		bool isover = false;
		lastdir = new Vector3(0,0,0);
		
		while(true)
		{	
			if (Vector3.Distance(transform.position, curWayPoint) <= 5 || isover)
			{		
				moves -= 1;
				if(moves <= 0)
				{			
					yield break;
				}
				else
				{
					curWayPoint = RandomPoint();
					lastdir = new Vector3(0,0,0);
				}
			}
			isover = MoveToPoint(curWayPoint, flyspeed);
			
			yield return null;
		}
	}

	public virtual IEnumerator ActionLoop() 			//Loop Idle/ Patrol
	{	
		while(true)
		{	
			// Each yield waits for the started coroutine to finish, so Patrol and Idle strictly
			// alternate.
			yield return StartCoroutine("Patrol");
			yield return StartCoroutine("Idle");
		}
	}
	
	public virtual IEnumerator Idle()			//Stop for a while
	{	
		StopCoroutine("AnimationLoop");
		ymax = 9;
		ymin = 3;
		tmploopspd = aniidlespd; 
		StartCoroutine("AnimationLoop");
			
		float Idletime = UnityEngine.Random.Range(2,4f);
		yield return new WaitForSeconds(Idletime);
		
		yield break;
	}

	public virtual Vector3 RandomPoint() 				//Get randam destination 		
	{	
		Vector3 dest = new Vector3();
		
		// id 2 picks anywhere in a fixed box; other kinds hop to the other side of z = 0 and shift
		// x according to the band they are in.
		if(id > 1)
		dest = new Vector3(UnityEngine.Random.Range(-100,180),flyhight,UnityEngine.Random.Range(-250,250));
		else
		{
			float tmpx = 0,tmpz = 0;
			byte go;
				
			// In the middle band x moves 20 to 40 either way; left of it x moves right, right of
			// it x moves left, pulling these fleas back toward the middle.
			if(transform.position.x < 60 && transform.position.x > -40)
			{	
				if(transform.position.z > 0 ) tmpz = UnityEngine.Random.Range(-50,-100);
				else tmpz = UnityEngine.Random.Range(50,100);
					
				go = (byte)(UnityEngine.Random.Range(0,2));
		   		if(go == 0) tmpx = UnityEngine.Random.Range(-20,-40);
				else tmpx = UnityEngine.Random.Range(20,40);
					
				dest = new Vector3(transform.position.x -tmpx,flyhight,tmpz);
			}
			else if(transform.position.x <= -40)
			{
				if(transform.position.z > 0 ) tmpz = UnityEngine.Random.Range(-50,-100);
				else tmpz = UnityEngine.Random.Range(50,100);
					
				tmpx = UnityEngine.Random.Range(20,40);
				dest = new Vector3(transform.position.x +tmpx,flyhight,tmpz);
			}
			else if(transform.position.x >= 60)
			{
				if(transform.position.z > 0) tmpz = UnityEngine.Random.Range(-50,-100);
				else tmpz = UnityEngine.Random.Range(50,100);
					
				tmpx = UnityEngine.Random.Range(20,40);
				dest = new Vector3(transform.position.x -tmpx,flyhight,tmpz);
			}
		}
		

		if(transform.position.z < dest.z)
		{
			Vector3 tmp = transform.localScale;
			 tmp.x = Mathf.Abs(transform.localScale.x)*(1);
			transform.localScale = tmp;
		}
		else
		{
			Vector3 tmp = transform.localScale;
			 tmp.x = Mathf.Abs(transform.localScale.x)*(-1);
			transform.localScale = tmp;
		}
		 
		return dest;
	}

	public virtual bool MoveToPoint(Vector3 dest, float spd) 		//Fly to destination		
	{	
		// Example: heading +x leaves lastdir.x = 1; once past the target dir.x is near -1, the
		// difference 2 exceeds 1, and true reports overshoot.
		dir = dest - transform.position;
		dir = dir.normalized;
		transform.position += (dir * spd) * Time.deltaTime;

		// 방향 전환 체크
		if(Mathf.Abs(lastdir.x - dir.x) > 1.0f || Mathf.Abs(lastdir.z - dir.z) > 1.0f)
    	return true;
   		else 
   		{
   			// lastdir changes only on a normal step; after a reset to zero the first step cannot
   			// report overshoot, since unit components differ from zero by at most 1.
   			lastdir = dir;
    		return false;
   		}
	}
	
	public virtual IEnumerator AnimationLoop()			//Loop flea animation
	{	
		while(true)
		{
			// Rows step 0.1 and columns 0.25, so flying plays offsets 0.3 to 0 and idle 0.9 to
			// 0.4, four frames per row.
			for(int k=ymax;k>ymin;k--)
			{	
				offsetY = k*0.1f;	
			
				for(int i=0;i<4;i++)
				{
					yield return new WaitForSeconds(tmploopspd);
					offsetX = i*0.25f+moffset;	
						
					renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
				}
			}
		yield return null;
		}
	}

	/// <summary>
	/// Unity calls this each frame the cursor is over the collider, so the kill needs Fire1 pressed
	/// in that frame.
	/// </summary>
	public virtual IEnumerator OnMouseOver()				//When this flea die!
	{	
		if(Input.GetButtonDown("Fire1") && !isDead)
		{	
			if(!level.isCtpld)
			{
				if(isfrag) level.lvmess.fleafrag = true;
			
				audio.PlayOneShot(level.FleaDeath);
				isDead = true;	//for prevent multi click
			
				// Keeps ReturnDelay from moving or destroying the hidden flea before the death
				// sound ends.
				StopCoroutine("ReturnDelay");
			
				cloud.emit = true;
				renderer.enabled = false;
				StopActionLoop();
				 
				Instantiate(dna, transform.position,dna.rotation);		

				yield return new WaitForSeconds(1);
				cloud.emit = false;
			
				//waiting death sound
				yield return new WaitForSeconds(level.FleaDeath.length);
				Destroy(gameObject);
			}
		}
	}

	public virtual void Main (){}
}
