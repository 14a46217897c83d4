/*
 * Drives one visiting customer from arrival to departure. Awake picks one of four looks and starts
 * the sprite animation and the flight from landp to the landing point flyp. On landing,
 * ReturnDelay runs PilotLoop, which rolls a weighted wish, fades in the wish cloud and starts the
 * mood timer PhaseChange and the goods check GetGoods; if delaytime then runs out, the customer
 * leaves unserved. A sale through GetGoods or Entertain pays via Sold at the mood phase reached,
 * hides the cloud and calls FlyBy, which flies back past landp and destroys the object. Coroutines
 * that must be cancellable are started by name so StopCoroutine(string) can stop them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mercant : MonoBehaviour
{
    /// <summary>
    /// Spawn point and also the exit point: FlyBy ends once the object passes it on x or z.
    /// </summary>
    public Vector3 landp = new Vector3(200, 1,300);
    /// <summary>
    /// Landing point. Awake replaces it with a per-variant value, and FlyAway stops once z drops
    /// below its z.
    /// </summary>
    public Vector3 flyp = new Vector3(170, 1, 180);
    
    private Vector3 cloudpos = new Vector3(145.0f, 0.3f, 158);
    private Vector3 halfdest;
    private float highv;    
    private float land;
    private float flyspeed = 10.0f;
    private float landspeed = 10.0f;
    
    private Vector3 landscale;
    /// <summary>
    /// Seconds per sprite frame: 0.03 while flying, 0.08 once landed.
    /// </summary>
    private float framespeed = 0.03f;
    public bool isLanded = false;
    public bool isWish = false;
    /// <summary>
    /// Index into the level's price and resource tables for the wanted item, chosen in PilotLoop.
    /// </summary>
    public int wish = 0;

    public Transform pilot;
    private Transform PilotClone;

    public Texture2D cloud;
    private ResourceRes res;
    private LevelStatus level;
    private GUIGroup gui;
    private bool isSold = false;

    private Vector2 guipos2;
    private Scene scene;
    
    /// <summary>
    /// Seconds a landed customer waits before leaving unserved; the mood phases are spaced at 0.3
    /// of it.
    /// </summary>
    private float delaytime;
    /// <summary>
    /// Mood stage from 0 to 3, raised by PhaseChange. It indexes both the smile textures and the
    /// price multipliers, so a later sale uses a later multiplier.
    /// </summary>
    private byte phase = 0;
    /// <summary>
    /// Payout multiplier per entertainment id, used by Entertain.
    /// </summary>
    public int[] songmul;
    
    //текстуры анимаций
    public Texture2D[] Tx;
    /// <summary>
    /// Alternative sprite sheet sets; Awake copies one into Tx. Element 0 is shown flying in, 1
    /// while landed, 2 while leaving.
    /// </summary>
    public Texture2D[] Tx1;
    public Texture2D[] Tx2;
    public Texture2D[] Tx3;
    public Texture2D[] Tx4;
    
    public Transform dna;
    public AudioClip ArrSnd;
    public AudioClip DerSnd;
    
    public virtual void Awake () 
    {
        // Integer Random.Range excludes the upper bound, so r is 0 to 3 and each look is equally
        // likely; the near-zero Y scale keeps the object flat.
        byte r = (byte)Random.Range(0, 4);
        if (r == 0)
        {
            Tx = Tx1;
            transform.localScale = new Vector3(60, 0.0001f, 60);
            flyp = new Vector3(150, -3.5f, 170);
        }
        else if (r == 1)
        {
            Tx = Tx2;
            transform.localScale = new Vector3(45, 0.0001f, 45);
            flyp = new Vector3(153, -3.5f, 170);
        }
        else if (r == 2)
        {
            Tx = Tx3;
            transform.localScale = new Vector3(45, 0.0001f, 45);
            flyp = new Vector3(151.3f, -3.5f, 168.57f);
        }
        else
        {
            Tx = Tx4;
            transform.localScale = new Vector3(47, 0.0001f, 47);
            flyp = new Vector3(155, -3.5f, 168.57f);
        }
        renderer.material.mainTexture = Tx[0];	
        StartCoroutine(AnimationLoop());
        StartCoroutine(FlyAway());
        
        level = (LevelStatus) FindObjectOfType(typeof(LevelStatus));
        res = (ResourceRes) FindObjectOfType(typeof(ResourceRes));
        gui = (GUIGroup) FindObjectOfType(typeof(GUIGroup));
        // Remembered so FlyBy can restore the variant's scale.
        landscale = transform.localScale;
        
        // Starts at the spawn point; FlyAway moves it from here toward flyp.
        transform.position = landp;
        delaytime = level.mercantdeltime;
        
        // Owning gadget 5 adds 5 seconds to the wait, e.g. 10 becomes 15.
        if (level.account.GadjetsAv[5])
            delaytime += 5;
    }
    
    public virtual void Start () 
    {
        // Awake has already found level by the time Start runs.
        audio.volume = level.account.sndvol;
    }
    
    /// <summary>
    /// Plays the sheet as a 4x4 grid: rows from y offset 0.75 down to 0, four columns left to right
    /// in each, one cell per framespeed seconds. That gives 16 frames per cycle, repeated forever.
    /// </summary>
    public virtual IEnumerator AnimationLoop () 
    {
        float offsetX = 0.0f, offsetY = 0.0f;
        while (true)
        {
            for (int i = 3; i > -1; i--)
            {
                offsetY = i * 0.25f;
                for (int n = 0; n < 4; n++)
                {
                    yield return new WaitForSeconds(framespeed);
                    offsetX = n * 0.25f;
                    renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);		
                }
            }
            yield return null;
        }
    }
    
    /// <summary>
    /// Looks at the shop slots only at the moment it runs, in the order slot, slot2, slot3; the
    /// first holding the wished object is sold, consuming one unit of it.
    /// </summary>
    public virtual IEnumerator GetGoods () 
    {
        // Goods pay the plain price, a multiplier of 1.
        float mn = 1.0f;
        
        if (isWish && level.shop1.slot != null && level.shop1.slot.GetComponent<ObjectStatus>().ObjectID == wish)
        {
            level.ResCount[level.shop1.slot.GetComponent<ObjectStatus>().ObjectID] -= 1;
            Destroy(level.shop1.slot.gameObject);
            // Stopping PhaseChange freezes phase, so Sold pays the multiplier of the mood reached
            // so far.
            StopCoroutine("PhaseChange");
            isLanded = false;
            StartCoroutine(SmileStayDelay());
            isWish = false;
            
            StopCoroutine("WolkeErsheit");
            StartCoroutine("WolkeErsheit", false);
            
            Sold((int)mn);
            // Without this, ReturnDelay would still fire after delaytime and start a second FlyBy.
            StopCoroutine("ReturnDelay");
            yield return new WaitForSeconds(1.5f);
            level.account.customers += 1;
            level.UpdateAwards();
            
            // ResCount[26] is raised once per served customer, by both goods and entertainment.
            level.ResCount[26] += 1;
            level.UpdateGoals();
            StartCoroutine(FlyBy());		
        }
       	else if (isWish && wish == 29 && level.scene != null && level.scene.isOccupied)
		{
			// Wish 29 while the scene is occupied: the timeout and mood timer are stopped so the
			// customer stays without leaving. No sale happens here.
			StopCoroutine("ReturnDelay");
            StopCoroutine("PhaseChange");
		}
        else if (isWish && level.shop1.slot2 != null && level.shop1.slot2.GetComponent<ObjectStatus>().ObjectID == wish)
        {
            level.ResCount[level.shop1.slot2.GetComponent<ObjectStatus>().ObjectID] -= 1;
            Destroy(level.shop1.slot2.gameObject);
            StopCoroutine("PhaseChange");
            isLanded = false;
            StartCoroutine(SmileStayDelay());
            isWish = false;
            
            StopCoroutine("WolkeErsheit");
            StartCoroutine("WolkeErsheit", false);
            
            Sold((int)mn);
            StopCoroutine("ReturnDelay");
            yield return new WaitForSeconds(1.5f);
            level.account.customers += 1;
            level.UpdateAwards();
            
            level.ResCount[26] += 1;
            level.UpdateGoals();
            StartCoroutine(FlyBy());		
        }
        else if (isWish && level.shop1.slot3 != null && level.shop1.slot3.GetComponent<ObjectStatus>().ObjectID == wish)
        {
            level.ResCount[level.shop1.slot3.GetComponent<ObjectStatus>().ObjectID] -= 1;
            Destroy(level.shop1.slot3.gameObject);
            StopCoroutine("PhaseChange");
            isLanded = false;
            StartCoroutine(SmileStayDelay());
            isWish = false;
            
            StopCoroutine("WolkeErsheit");
            StartCoroutine("WolkeErsheit", false);
            
            Sold((int)mn);
            StopCoroutine("ReturnDelay");
            yield return new WaitForSeconds(1.5f);
            level.account.customers += 1;
            level.UpdateAwards();
            
            level.ResCount[26] += 1;
            level.UpdateGoals();
            StartCoroutine(FlyBy());		
        }
    }
    
    /// <summary>
    /// Finishes an entertainment sale after 0.7 s: it pays with songmul[id] as multiplier, counts a
    /// song and a served customer, then flies off.
    /// </summary>
    public virtual IEnumerator Entertain (int id) 
    {
        yield return new WaitForSeconds(0.7f);
        isLanded = false;
        StartCoroutine(SmileStayDelay());
        isWish = false;            
        
        StopCoroutine("WolkeErsheit");
        StartCoroutine("WolkeErsheit", false);
        
        Sold(songmul[id]);
        yield return new WaitForSeconds(0.5f);
        level.account.songs += 1;
        level.UpdateAwards();
        
        level.ResCount[26] += 1;
        level.UpdateGoals();
        StartCoroutine(FlyBy());	                
    }
    
    public virtual IEnumerator ReturnDelay () 
    {
        // Waits for PilotLoop to finish (wish shown, timers started) before the timeout clock
        // begins.
        yield return StartCoroutine(PilotLoop());
        yield return new WaitForSeconds(delaytime);
        // Reached only if nobody stopped this coroutine by name: the customer leaves unserved with
        // no payment.
        isLanded = false;
        StartCoroutine(SmileStayDelay());
        isWish = false;
        
        StopCoroutine("WolkeErsheit");
        StartCoroutine("WolkeErsheit", false);
        StartCoroutine(FlyBy());		
    }
    
    public virtual IEnumerator SmileStayDelay () 
    {
        yield return new WaitForSeconds(0.3f);
        // AppDisSmile runs on the shop, so it is not stopped when this object is destroyed.
        level.shop1.StartCoroutine(level.shop1.AppDisSmile(false));

    }
    
    /// <summary>
    /// Three steps of 0.3 × delaytime each raise phase from 0 to 3, swapping the smile and playing
    /// a status sound. The last lands at about 0.9 × delaytime, just before the timeout; e.g.
    /// delaytime 10 gives steps at 3, 6 and 9 s.
    /// </summary>
    public virtual IEnumerator PhaseChange () 
    {
        level.shop1.audio.PlayOneShot(level.shop1.Status1Snd);
        yield return new WaitForSeconds(delaytime * 0.3f);
        phase += 1;
        level.shop1.Sml.renderer.material.mainTexture = level.shop1.Smiles[phase];
        level.shop1.audio.PlayOneShot(level.shop1.Status2Snd);
        yield return new WaitForSeconds(delaytime * 0.3f);
        phase += 1;
        level.shop1.Sml.renderer.material.mainTexture = level.shop1.Smiles[phase];
        level.shop1.audio.PlayOneShot(level.shop1.Status3Snd);
        yield return new WaitForSeconds(delaytime * 0.3f);
        phase += 1;
        level.shop1.Sml.renderer.material.mainTexture = level.shop1.Smiles[phase];
        level.shop1.audio.PlayOneShot(level.shop1.Status4Snd);
    }
    
    public virtual IEnumerator PilotLoop () 
    {
    	// ran is 0 to 99, and each wish owns the band from the sum of earlier weights up to that
    	// sum plus its weight minus 1. E.g. weights 50, 30, 20 and ran 65: band 0–49 misses, 50–79
    	// hits, so wish = mercantwishes[1]. If ran falls past the total weight, wish keeps its
    	// previous value.
    	int ran = Random.Range(0, 100);
    	int current = 0;
    	int last = 0;
    	yield return new WaitForSeconds(0.2f);		
		for (int i = 0; i < level.mercantwishesprob.Length; i++)
		{
			last += level.mercantwishesprob[i];
			if (ran >= current && ran <= (last-1))
			{
				wish = level.mercantwishes[i];
				break;
			}
			current += level.mercantwishesprob[i];
		}
		
		isWish = true;
		
		StopCoroutine("WolkeErsheit");
        StartCoroutine("WolkeErsheit", true);

		level.shop1.Sml.renderer.material.mainTexture = level.shop1.Smiles[phase];
		level.shop1.Sml.renderer.enabled = true;
		yield return new WaitForSeconds(1.0f);
		
		// Started by name so GetGoods and the wish-29 case can stop it.
		StartCoroutine("PhaseChange");
		StartCoroutine(GetGoods());
    }
    
    /// <summary>
    /// Moves at flyspeed × 5 units per second (50 with the default) from landp toward flyp.
    /// Crossing flyp.z counts as arrival because the path runs toward smaller z.
    /// </summary>
    public virtual IEnumerator FlyAway () 
    {
        Vector3 dir = flyp - landp;
        dir.Normalize();
        audio.clip = ArrSnd;
        audio.Play();
        while (true) {
            if (transform.position.z < flyp.z)
            {
                audio.Stop();
                transform.position = flyp;    
                isLanded = true;
                level.shop1.StartCoroutine(level.shop1.AppDisSmile(true));
                // Started by name so a sale can cancel the timeout.
                StartCoroutine("ReturnDelay");
                framespeed = 0.08f;
                renderer.material.mainTexture = Tx[1];
                yield break;
            }
            
            transform.position += dir * flyspeed * Time.deltaTime * 5;
            yield return null;
        }
    }
    
    /// <summary>
    /// Flies back toward landp at landspeed × 5 units per second, ends when x or z passes landp,
    /// then destroys the customer.
    /// </summary>
    public virtual IEnumerator FlyBy () 
    {
        Vector3 dir = landp - flyp;
        dir.Normalize();
        renderer.enabled = true;
        framespeed = 0.03f;
        renderer.material.mainTexture = Tx[2];
        audio.clip = ArrSnd;
        audio.Play();   
        while (true) 
        {
        	if (transform.position.x > landp.x || transform.position.z > landp.z)
        	{
        	    audio.Stop();
                transform.position = landp;
                transform.localScale = landscale;
                Destroy(gameObject);
                yield break;
            }
            
            transform.position += dir * landspeed * Time.deltaTime * 5;
            yield return null;
        }
    }
    
    /// <summary>
    /// Pays MercantPrice[wish] × multi[phase] × mul into credits, truncated to int; e.g. price 20,
    /// multiplier 2 and mul 3 give 120. The same product feeds the floating text.
    /// </summary>
    public virtual void Sold (int mul) 
    {
        level.shop1.audio.PlayOneShot(level.mnyspnd);
        float txtfly = 0;
        txtfly = level.MercantPrice[wish] * level.shop1.multi[phase] * mul;

        level.credits = (int)(level.credits + level.MercantPrice[wish] * level.shop1.multi[phase] * mul);
        level.shop1.StartCoroutine(level.shop1.TxtFly((int)txtfly));
        level.gui.StartCoroutine(level.gui.CreditsBlink(true));
        // Gadget 9: one chance in three to drop a dna object 10 units above.
        if (level.account.GadjetsAv[9] && Random.Range(0, 3) == 0)
            Instantiate(dna, transform.position + new Vector3(0, 10, 0), dna.rotation);
        // Gadget 8: even odds of a coin drop. id is set on the source before Instantiate so the
        // clone carries 0.
        if (level.account.GadjetsAv[8] && Random.Range(0, 2) == 0)
        {
            level.CoinDrop.GetComponent<CoinDrop>().id = 0;
            Instantiate(level.CoinDrop, transform.position + new Vector3(0, 10, 0), level.CoinDrop.rotation);
        }
    }
    
    /// <summary>
    /// Fades the wish cloud and its item icon in (true) or out (false) at 6 alpha per second, about
    /// 1/6 s for a full fade. Only the cloud's alpha is tested, and both are clamped together at
    /// the end. Callers stop any running instance by name first so two fades never fight.
    /// </summary>
    public virtual IEnumerator WolkeErsheit (bool @is) 
    {
    	if (@is)
    	{
	        level.shop1.MercWolke.renderer.enabled = true;
	        level.shop1.MercWolkeGegenStand.renderer.enabled = true;
	        // The icon uses the resource texture for the current wish, so wish must be set before
	        // fading in.
	        level.shop1.MercWolkeGegenStand.renderer.material.mainTexture = res.Resourcetx[wish];
	        while (true)
	        {
	            if (level.shop1.MercWolke.renderer.material.color.a >= 1)
	            {
	               Color fullWolke = level.shop1.MercWolke.renderer.material.color;
	               fullWolke.a = 1;
	               level.shop1.MercWolke.renderer.material.color = fullWolke;
	               Color fullStand = level.shop1.MercWolkeGegenStand.renderer.material.color;
	               fullStand.a = 1;
	               level.shop1.MercWolkeGegenStand.renderer.material.color = fullStand;
	               yield break;
	            }
	            
	            Color wolkeColor = level.shop1.MercWolke.renderer.material.color;
	            wolkeColor.a = level.shop1.MercWolke.renderer.material.color.a + Time.deltaTime * 6;
	            level.shop1.MercWolke.renderer.material.color = wolkeColor;
	            Color standColor = level.shop1.MercWolkeGegenStand.renderer.material.color;
	            standColor.a = level.shop1.MercWolkeGegenStand.renderer.material.color.a + Time.deltaTime * 6;
	            level.shop1.MercWolkeGegenStand.renderer.material.color = standColor;
	            yield return null;
	        }
		}
		else
		{
	        while (true)
	        {
	            // Renderers are disabled only once fully transparent, so the fade-out stays
	            // visible.
	            if (level.shop1.MercWolke.renderer.material.color.a <= 0)
	            {
	            	level.shop1.MercWolke.renderer.enabled = false;
			        level.shop1.MercWolkeGegenStand.renderer.enabled = false;
	                Color emptyWolke = level.shop1.MercWolke.renderer.material.color;
	                emptyWolke.a = 0;
	                level.shop1.MercWolke.renderer.material.color = emptyWolke;
	               Color emptyStand = level.shop1.MercWolkeGegenStand.renderer.material.color;
	               emptyStand.a = 0;
	               level.shop1.MercWolkeGegenStand.renderer.material.color = emptyStand;
	               yield break;
	            }
	            
	            Color wolkeColor = level.shop1.MercWolke.renderer.material.color;
	            wolkeColor.a = level.shop1.MercWolke.renderer.material.color.a - Time.deltaTime * 6;
	            level.shop1.MercWolke.renderer.material.color = wolkeColor;
	            Color standColor = level.shop1.MercWolkeGegenStand.renderer.material.color;
	            standColor.a = level.shop1.MercWolkeGegenStand.renderer.material.color.a - Time.deltaTime * 6;
	            level.shop1.MercWolkeGegenStand.renderer.material.color = standColor;
	            yield return null;
	        }
		}
    }
}
