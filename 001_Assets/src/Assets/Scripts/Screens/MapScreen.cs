/*
 * Runs a level-select map scene in Unity. Start reads saved progress from the TTrdg object in the
 * scene to mark pins, retexture planets and islands, attach orbiting clouds, and play a one-time
 * transition for the level just finished. Update scrolls the map, meaning this object's transform,
 * when the mouse nears a screen edge, and moves clouds, csttns and three star layers at fractions
 * of that speed for parallax. FlyToShop and FlyOutShop move into and out of a shop mode in which
 * StartShow spawns a carousel of GItem gadgets; MoveTo and ShiftItems reorder them by their pos
 * property, and OnGUI draws buttons that spend accinfo.Bonus. The flags isfly, isstore, isfocus,
 * ismessagehelp and ishelp are shared by the coroutines and decide whether scrolling runs and
 * which buttons OnGUI draws.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class MapScreen : MonoBehaviour
{
	public int LvBtSz = 100;
	public int LvBtSt = 20;
	public GUISkin gSkin ;
	public DNAInd dnaInd ;
	public float aspect ;
	public GUIText Gadjetstxt ;
	public Transform tGadjet ;
	public int[] GadjetPrice ;
	public Texture2D[] GadjetTx ;
	/// <summary>
	/// Instantiated gadget transforms, in creation order. Each carries a GItem whose pos is its
	/// carousel slot; slot 4 is the centre that MoveTo rotates toward. HideGadjets destroys them
	/// all and empties the list.
	/// </summary>
	public Array ItemArr  = new Array();
	/// <summary>
	/// Number of gadgets StartShow creates; StartShow sets it to 12 each time.
	/// </summary>
	private int itemcount  = 0;
	/// <summary>
	/// StartShow sets this to 12 or 7 and waits between item launches while it stays above zero.
	/// This class never lowers it.
	/// </summary>
	public int startcount  = 0;
	public Transform TItem ;
	private Transform tmpItem ;
	/// <summary>
	/// StartShow treats a true value as a one-shot signal to launch the next gadget and clears it
	/// again. This class never sets it to true.
	/// </summary>
	public bool ischk  = false;
	public Transform TSatel ;
	private Transform CSatel ;
	public Texture2D[] GCmpTx ;
	public string[] GHintTx ;
	public Transform GTableBy ;
	public Transform GTableBytxt ;
	public bool isTblby  = false;
	/// <summary>
	/// Gadget whose info table is open. OnGUI uses GI.id to index both accinfo.GadjetsAv and
	/// GadjetPrice; when it is null OnGUI offers only a close button.
	/// </summary>
	public GItem GI  = null;
	public Transform[] GJArrowRoll ;
	public bool GJRoll  = false;
	public AudioClip[] GJSnd ;
	public Transform BtPos ;
	/// <summary>
	/// Screen position of BtPos with y flipped into GUI coordinates, where y runs down from the
	/// top. OnGUI places the buy and close buttons at btpos.y.
	/// </summary>
	public Vector3 btpos  = Vector3.zero;
	/// <summary>
	/// Set when the play button is pressed. It hides the bottom map buttons and turns on the
	/// loading textures in OnGUI.
	/// </summary>
	public bool ldwnd  = false;
	public Texture2D btbktx ;
	public Texture2D ldtx2 ;
	public Texture2D ldtx ;
	public GameObject Star ;
	public GameObject StarClone ;
	public Transform LeavesSalut ;
	public Transform LeavesSalut2 ;
	public Transform[] planets ;
	public Material tempmat = null;
	public Material[] matstwo ;
	public Transform[] tformcld0 = null;
	public Transform[] tformcld1 = null;
	public Transform[] tformcld2 = null;
	public Transform[] tformcld3 = null;
	public Transform[] tformcld4 = null;
	public Transform[] tformcld5 = null;
	public Transform[] tformcld6 = null;
	public Transform[] tformcld7 = null;
	public Transform[] tformcld8 = null;
	public Transform[] tformcld9 = null;
	public Transform[] tformcld10 = null;
	public Transform[] tformcld11 = null;
	public Transform[] islands ;
	private GameObject starssp ;
	private GameObject starssp1 ;
	private GameObject starsst1 ;
	private GameObject starsst2 ;
	private GameObject starsst3 ;
	/// <summary>
	/// World units per second, used for edge scrolling; the parallax layers move at fixed fractions
	/// of it.
	/// </summary>
	private float scrollspeed  = 100;
	public bool isfocus  = false;
	private Vector3 oldpos  = Vector3.zero;
	/// <summary>
	/// Rightmost x the map transform may reach. Update, FocusOn and FocusMoment clamp to it and
	/// snap the layers to rcloudpos and rstarsx.
	/// </summary>
	private float rcornerpos  = 382;
	/// <summary>
	/// Leftmost x of the map transform; the matching layer positions are lcloudpos and lstarsx.
	/// </summary>
	private float lcornerpos  = 0;
	public Transform[] pins ;
	public Transform[] clouds ;
	public Transform[] csttns ;
	public Transform sel ;
	/// <summary>
	/// Cloud x positions for the left bound, indexed like clouds, so the array needs at least
	/// clouds.Length entries. rcloudpos is the same for the right bound.
	/// </summary>
	public float[] lcloudpos ;
	public float[] rcloudpos ;
	/// <summary>
	/// Saved positions of clouds 0 to 4 before a shop flight, put back by FlyOutShop. clouds[5] is
	/// handled through startposshop instead.
	/// </summary>
	private Vector3[] cloudspos  = new Vector3[5];
	/// <summary>
	/// One x shared by all three star layers at the left bound. At the right bound each layer has
	/// its own value in rstarsx, indexed 0 to 2.
	/// </summary>
	public float lstarsx  = 0;
	public float[] rstarsx ;
	private Vector3[] starspos ;
	/// <summary>
	/// Map position when FlyToShop began. FlyOutShop flies back toward it and then snaps to it
	/// exactly.
	/// </summary>
	private Vector3 startpos  = Vector3.zero;
	private Vector3 startposshop  = Vector3.zero;
	/// <summary>
	/// Map position at the moment clouds[5] was parented to the map. On the way out, clouds[5] is
	/// unparented once the map's z gets back to this value.
	/// </summary>
	private Vector3 jointpos ;
	private float flyspeed  = 300;
	public bool isfly  = false;
	public bool isstore  = false;
	/// <summary>
	/// True while clouds[5] is a child of the map, so it rides along instead of moving on its own.
	/// </summary>
	private bool isgrouped  = false;
	public Texture2D backdrop ;
	/// <summary>
	/// Starts as opaque white. AppearScene lowers its alpha and DissapearScene raises it; OnGUI
	/// tints the full-screen backdrop with it until isReady.
	/// </summary>
	private Color mncolor  = new Color(1f, 1f, 1f, 1f);
	private bool isReady  = false;
	public Transform GTableBy2 ;
	/// <summary>
	/// Hint strings taken from accinfo.LL.Hinttable; SetHelp uses entries 0 and 1.
	/// </summary>
	private string[] messages1 ;
	private string[] messages2 ;
	public bool ishelp  = false;
	public bool ismessagehelp  = false;
	/// <summary>
	/// True while a help step waits for its OK button. OnGUI clears it on click, and SetHelp polls
	/// it to move to the next step.
	/// </summary>
	private bool ishpbtrdy  = false;
	public Transform arrHint ;
	public ArrUnlock[] arrlvls ;
	public int[] prices ;
	public Transform ShopTable ;
	public Transform ShopTableTxt ;
	public Transform ArrowTable ;
	public Transform ArrowTableTxt ;
	public Transform LevelTable ;
	public Transform[] LevelTableTxt ;
	public string[] LevelTableStr ;
	public Awatars[] awatars ;
	public string[] awatx  = new string[3];
	public Transform AwdWnd ;
	public Transform TmpAward ;
	public Transform SalutLevel ;
	public Transform Comet ;
	public Transform FlyDna ;
	public AudioClip DnaStartSnd ;
	public AudioClip DnaDestSnd ;
	/// <summary>
	/// Colour of the blinking loading texture. Its alpha starts at 0 and BlinkLoading swings it
	/// between 0 and 1.
	/// </summary>
	private Color asyncclr  = new Color(1, 1, 1, 0);
	public string[] tmpstr ;
	public TTrdg accinfo ;
	public SharedWindows shrdwnd ;
	public LevelsInfo lvlnfo ;
	
	/// <summary>
	/// Awake runs before any Start, so accinfo, shrdwnd and lvlnfo are cached here for Start to
	/// use. The map is also published to the static members of ArrUnlock, Awatars and AwdWndMg, and
	/// the localized text arrays are handed to them. If no TTrdg object is in the scene, accinfo is
	/// null and reading sharedWnd throws.
	/// </summary>
	public virtual void Awake()
	{
		accinfo = (TTrdg)FindObjectOfType(typeof(TTrdg));
		shrdwnd = accinfo.sharedWnd;
		lvlnfo = (LevelsInfo)FindObjectOfType(typeof(LevelsInfo));
		ArrUnlock.ctrl = this;
		Awatars.str = awatx;
		AwdWndMg.txts = accinfo.LL.Awdtxt;
		messages1 = accinfo.LL.Hinttable;
	}
	
	/// <summary>
	/// Places the DNA counter relative to the camera, then waits for the resolution to settle
	/// before measuring BtPos in screen space. In windowed mode the offset is a fixed 114. Full
	/// screen uses 84 + (aspect - 1) * 90: at 1024x768 the aspect is 1.333, giving 84 + 30 = 114,
	/// the same as windowed; at 1280x800 the aspect is 1.6, giving 84 + 54 = 138.
	/// </summary>
	public virtual IEnumerator DNABind()
	{
		float wdt = 0;
		float hdt = 0;
		Vector3 tmpvc;
		aspect = Camera.main.aspect;
		if (!accinfo.tglfullscr)
		{
			tmpvc = dnaInd.transform.position;
			tmpvc.x = Camera.main.transform.position.x - 114;
			dnaInd.transform.position = tmpvc;
		}
		else
		{
			wdt = (float)accinfo.curres.width;
			hdt = (float)accinfo.curres.height;
			aspect = (wdt) / (hdt);
			tmpvc = dnaInd.transform.position;
			tmpvc.x = Camera.main.transform.position.x - (84 + ((aspect - 1) * 90));
			dnaInd.transform.position = tmpvc;
		}
		// WorldToScreenPoint depends on the current pixel size, so the loop yields frame by frame.
		// It ends when Screen.width matches the requested full-screen width, or, in windowed mode,
		// when the camera is 800 pixels wide.
		while (true)
		{
			if (accinfo.tglfullscr && accinfo.curres.width == Screen.width)
			{
				break;
			}
			if (!accinfo.tglfullscr && Camera.main.pixelWidth == 800)
			{
				break;
			}
			yield return null;
		}
		btpos = Camera.main.WorldToScreenPoint(BtPos.position);
		if (accinfo.tglfullscr)
		{
			btpos.y = (float)accinfo.curres.height - btpos.y;
		}
		else
		{
			// Windowed mode flips y against a fixed 600-pixel height; full screen uses the height
			// of accinfo.curres.
			btpos.y = 600f - btpos.y;
		}
	}
	
	/// <summary>
	/// Order matters here. Pins are set up before the last-played pin is selected, and the star
	/// layers must be found by tag before FocusMoment, which moves them. Update also uses starsst1
	/// to starsst3 without null checks, so the three MpScrSt tags must be present in the scene.
	/// </summary>
	public virtual void Start()
	{
		shrdwnd.ResetCursor();
		StartCoroutine("AppearScene");
		SetUpPins();
		SetupPlanets();
		// The first pin's Pins component gets lastlevel as lastsel. The pin at lastlevel is then
		// selected, so lastlevel must be a valid index into pins.
		RuntimeServices.SetProperty(((Pins)pins[0].GetComponent(typeof(Pins))), "lastsel", accinfo.lastlevel);
		UnityRuntimeServices.Invoke(((Pins)pins[(int)accinfo.lastlevel].GetComponent(typeof(Pins))), "Select", new object[]{true}, typeof(MonoBehaviour));
		starsst1 = GameObject.FindWithTag("MpScrSt1");
		starsst2 = GameObject.FindWithTag("MpScrSt2");
		starsst3 = GameObject.FindWithTag("MpScrSt3");
		starssp = GameObject.FindWithTag("StScrSt");
		starssp1 = GameObject.FindWithTag("StScrSt1");
		// The StScrSt star groups are hidden and the three map star groups shown, each through its
		// CombineChildren Visibility call; any group that is missing is skipped.
		if (starssp != null)
		{
			UnityRuntimeServices.Invoke(((CombineChildren)starssp.GetComponent(typeof(CombineChildren))), "Visibility", new object[]{false}, typeof(MonoBehaviour));
		}
		if (starssp1 != null)
		{
			UnityRuntimeServices.Invoke(((CombineChildren)starssp1.GetComponent(typeof(CombineChildren))), "Visibility", new object[]{false}, typeof(MonoBehaviour));
		}
		if (starsst1 != null)
		{
			UnityRuntimeServices.Invoke(((CombineChildren)starsst1.GetComponent(typeof(CombineChildren))), "Visibility", new object[]{true}, typeof(MonoBehaviour));
		}
		if (starsst2 != null)
		{
			UnityRuntimeServices.Invoke(((CombineChildren)starsst2.GetComponent(typeof(CombineChildren))), "Visibility", new object[]{true}, typeof(MonoBehaviour));
		}
		if (starsst3 != null)
		{
			UnityRuntimeServices.Invoke(((CombineChildren)starsst3.GetComponent(typeof(CombineChildren))), "Visibility", new object[]{true}, typeof(MonoBehaviour));
		}
		// Jumps the view straight to the last-played pin with no animation, before the transition
		// coroutines start.
		FocusMoment(pins[(int)accinfo.lastlevel].position.x);
		StartCoroutine(BlendPlanet());
		// accinfo.pass marks bonus earned in the last level; RollTheCounter animates it and clears
		// the flag.
		if (accinfo.pass)
		{
			StartCoroutine("RollTheCounter");
		}
		StartCoroutine(CometCircle());
	}
	
	/// <summary>
	/// Loops for as long as the map exists. Every 13 to 20 seconds there is a one-in-three chance,
	/// since Random.Range(0, 3) yields 0, 1 or 2, to launch a comet. It starts at x = -171 heading
	/// for 700, or at 534 heading for -300. Its z is taken from the 60..105 band at one end and the
	/// band bounded by -80 and -182 at the other, so every comet crosses the map diagonally at y =
	/// -9.
	/// </summary>
	public virtual IEnumerator CometCircle()
	{
		Transform TmpObj = null;
		Vector3 TmpVc = new Vector3();
		Vector3 DestVc = new Vector3();
		TmpVc.y = -9;
		DestVc.y = -9;
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(13f, 20f));
			if (Random.Range(0, 3) == 0)
			{
				if (Random.Range(0, 2) == 0)
				{
					TmpVc.x = -171;
					DestVc.x = 700;
				}
				else
				{
					TmpVc.x = 534;
					DestVc.x = -300;
				}
				if (Random.Range(0, 2) == 0)
				{
					TmpVc.z = Random.Range(60f, 105f);
					DestVc.z = Random.Range(-80f, -182f);
				}
				else
				{
					TmpVc.z = Random.Range(-80f, -182f);
					DestVc.z = Random.Range(60f, 105f);
				}
				TmpObj = (Transform)Instantiate(Comet, TmpVc, Comet.rotation);
				StartCoroutine(CometFly(TmpObj, DestVc));
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Moves the comet at 120 units per second along a direction fixed at launch. It is destroyed
	/// once it is within 16 units of the target. At 60 fps each step is 2 units, well inside that
	/// radius.
	/// </summary>
	public virtual IEnumerator CometFly(Transform tr, Vector3 dst)
	{
		Vector3 vx = new Vector3();
		vx = dst - tr.position;
		vx.Normalize();
		while (true)
		{
			if (!(Vector3.Distance(dst, tr.position) > 16f))
			{
				Destroy(tr.gameObject);
				yield break;
			}
			tr.position = tr.position + (((vx * 120) * Time.deltaTime));
			yield return null;
		}
	}
	
	/// <summary>
	/// Counts the displayed bonus up from Bonus - passcount to Bonus, one unit per wait of 0.016 s
	/// (at least one frame). With Bonus 150 and passcount 30 it shows 121 through 150, about half a
	/// second. If passcount is 0 or negative, Bonus is shown at once. pass is cleared first, so the
	/// count plays only once.
	/// </summary>
	public virtual IEnumerator RollTheCounter()
	{
		int tmpBonus = 0;
		StartCoroutine(RollDna(true));
		// tmpBonus is the value before the last level's gain; each loop pass adds one.
		tmpBonus = (int)(accinfo.Bonus - accinfo.passcount);
		accinfo.pass = false;
		while (true)
		{
			if (tmpBonus >= accinfo.Bonus)
			{
				dnaInd.gtxt.guiText.text = (RuntimeServices.op_Addition("", accinfo.Bonus));
				yield break;
			}
			tmpBonus = (int)((tmpBonus) + (1));
			dnaInd.gtxt.guiText.text = (RuntimeServices.op_Addition("", tmpBonus));
			yield return new WaitForSeconds(0.016f);
		}
	}
	
	/// <summary>
	/// Sends five FlyingDNA clones, one per interval, and plays start and end sounds. With to =
	/// true they rise 70 units above the pin of level lastlevel - 1 and head for the DNA counter at
	/// 0.25 s spacing, about 1 s in all. With to = false they leave the counter and head for
	/// clouds[5] at 0.1 s spacing, as after a purchase.
	/// </summary>
	public virtual IEnumerator RollDna(bool to)
	{
		Vector3 stvc = new Vector3();
		float interval = 0;
		audio.PlayOneShot(DnaStartSnd);
		if (to)
		{
			// lastlevel - 1 is used as a pin index, so this branch needs lastlevel of at least 1.
			stvc = pins[(int)((accinfo.lastlevel) - (1))].position + ((new Vector3(0f, 70f, 0f)));
			// The target and speed setting are written on the FlyDna template before any clone is
			// made.
			RuntimeServices.SetProperty(((FlyingDNA)FlyDna.GetComponent(typeof(FlyingDNA))), "tmpObj", dnaInd.transform);
			RuntimeServices.SetProperty(((FlyingDNA)FlyDna.GetComponent(typeof(FlyingDNA))), "spdtp", 0);
			interval = 0.25f;
		}
		else
		{
			stvc = dnaInd.transform.position - ((new Vector3(0f, 5f, 0f)));
			RuntimeServices.SetProperty(((FlyingDNA)FlyDna.GetComponent(typeof(FlyingDNA))), "tmpObj", clouds[5].transform);
			RuntimeServices.SetProperty(((FlyingDNA)FlyDna.GetComponent(typeof(FlyingDNA))), "spdtp", 1);
			interval = 0.1f;
		}
		Instantiate(FlyDna, stvc, FlyDna.rotation);
		yield return new WaitForSeconds(interval);
		Instantiate(FlyDna, stvc, FlyDna.rotation);
		yield return new WaitForSeconds(interval);
		Instantiate(FlyDna, stvc, FlyDna.rotation);
		yield return new WaitForSeconds(interval);
		Instantiate(FlyDna, stvc, FlyDna.rotation);
		yield return new WaitForSeconds(interval);
		Instantiate(FlyDna, stvc, FlyDna.rotation);
		audio.PlayOneShot(DnaDestSnd);
	}
	
	/// <summary>
	/// Sets up the AwdWnd template with the reward id and a position above the map's current x,
	/// then instantiates it. The clone is parented to the map so it scrolls with it. Any earlier
	/// award clone is killed first, so only one is ever on screen; if several rewards are granted
	/// in a row, only the last stays visible.
	/// </summary>
	public virtual void ShowAward(byte ida)
	{
		RuntimeServices.SetProperty(((AwdWndMg)AwdWnd.GetComponent(typeof(AwdWndMg))), "id", ida);
		AwdWnd.position = new Vector3(transform.position.x, 84f, transform.position.z);
		AwdWnd.localScale = new Vector3((float)(-150), 1f, (float)(-75));
		Vector3 tmpvc = AwdWnd.eulerAngles;
		tmpvc.y = (0f);
		AwdWnd.eulerAngles = tmpvc;
		if (TmpAward != null)
		{
			UnityRuntimeServices.Invoke(((AwdWndMg)TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
		}
		TmpAward = (Transform)Instantiate(AwdWnd, AwdWnd.position, AwdWnd.rotation);
		TmpAward.parent = transform;
		StartCoroutine(EndSalut(TmpAward));
	}
	
	/// <summary>
	/// Fires 30 SalutLevel bursts around the award, each 0.2 to 0.7 s apart, so 6 to 21 s in total.
	/// It stops early once the award object has been destroyed.
	/// </summary>
	public virtual IEnumerator EndSalut(Transform tr)
	{
		float randsz = 0;
		byte zdir = 0;
		for (int i = 0; i < (int)((1 * 30)); ++i)
		{
			if (null == tr)
			{
				yield break;
			}
			// z is offset by 30 to 50 units to one side or the other and never near zero, so the
			// bursts frame the window rather than cover it.
			zdir = (byte)Random.Range(0, 2);
			if (zdir == 0)
			{
				randsz = Random.Range(30f, 50f);
			}
			else
			{
				randsz = Random.Range(-50f, -30f);
			}
			Instantiate(SalutLevel, tr.position + ((new Vector3(Random.Range(-50f, 50f), 8, randsz))), SalutLevel.transform.rotation);
			yield return new WaitForSeconds(Random.Range(0.2f, 0.7f));
		}
	}
	
	/// <summary>
	/// Two-step tutorial that runs only for t = 0. Step one shows hint 0 with the arrow at the DNA
	/// counter. Step two shows hint 1 with the arrow at a fixed map point. Each step waits for
	/// OnGUI's OK button to clear ishpbtrdy. If a flight starts (isfly) during step one, the
	/// tutorial is cleaned up and abandoned. After step two, unless already flying, the shop cloud
	/// switches to texture Tx[1] and the map flies there. ishelp stays true, so the shop runs in
	/// help mode.
	/// </summary>
	public virtual IEnumerator SetHelp(byte t)
	{
		if (t == (byte)0)
		{
			ishelp = true;
			ismessagehelp = true;
			// The table is centred on the map's current x and placed 35 units ahead in z.
			Vector3 tmpvc = GTableBy2.position;
			tmpvc.x = transform.position.x;
			GTableBy2.position = tmpvc;
			tmpvc = GTableBy2.position;
			tmpvc.z = transform.position.z + 35;
			GTableBy2.position = tmpvc;
			GTableBytxt.guiText.text = messages1[0];
			GTableBy2.renderer.enabled = true;
			GTableBytxt.guiText.enabled = true;
			ishpbtrdy = true;
			// Started by name so that ResetArrow's StopCoroutine("ArrowHint") can stop it;
			// stopping by string only affects coroutines started by string.
			StartCoroutine("ArrowHint", 0);
			while (true)
			{
				if (!ishpbtrdy)
				{
					break;
				}
				if (isfly)
				{
					GTableBytxt.guiText.enabled = false;
					GTableBy2.renderer.enabled = false;
					ishpbtrdy = false;
					ismessagehelp = false;
					ResetArrow();
					yield break;
				}
				yield return null;
			}
			ResetArrow();
			GTableBytxt.guiText.text = messages1[1];
			ishpbtrdy = true;
			StartCoroutine("ArrowHint", 1);
			while (true)
			{
				if (!ishpbtrdy)
				{
					break;
				}
				if (isfly)
				{
					break;
				}
				yield return null;
			}
			ResetArrow();
			ismessagehelp = false;
			GTableBytxt.guiText.enabled = false;
			GTableBy2.renderer.enabled = false;
			// If the player started a flight during step two, the automatic trip to the shop is
			// skipped.
			if (!isfly)
			{
				ShopTable.renderer.enabled = false;
				ShopTableTxt.renderer.enabled = false;
				clouds[5].renderer.material.mainTexture = (Texture)RuntimeServices.Coerce(((MapShop)clouds[5].GetComponent(typeof(MapShop))).Tx[1], typeof(Texture));
				StartCoroutine(FlyToShop());
			}
		}
	}
	
	/// <summary>
	/// Places the hint arrow for one of three targets: id 0 beside the DNA counter, id 1 at the
	/// fixed point x = 80, z = 45 turned 100 degrees, id 2 just off the map centre. It then pulses
	/// until stopped. The alpha starts at 0.5, rises 0.05 in each of 10 steps to 1.0, then falls
	/// 0.05 in each of 10 steps back to 0.5. Each step waits 0.02 s, so one cycle lasts at least
	/// 0.4 s, and the RGB channels shift 0.02 per step alongside.
	/// </summary>
	public virtual IEnumerator ArrowHint(int id)
	{
		int i = 0;
		Vector3 tmpvc;
		Color tmpclr;
		if (id == 0)
		{
			tmpvc = arrHint.eulerAngles;
			tmpvc.y = (0);
			arrHint.eulerAngles = tmpvc;
			tmpvc = arrHint.position;
			tmpvc.x = dnaInd.transform.position.x + 10;
			tmpvc.z = dnaInd.transform.position.z - 10;
			arrHint.position = tmpvc;
		}
		else if (id == 1)
		{
			tmpvc = arrHint.eulerAngles;
			tmpvc.y = (100);
			arrHint.eulerAngles = tmpvc;
			tmpvc = arrHint.position;
			tmpvc.x = 80f;
			tmpvc.z = 45f;
			arrHint.position = tmpvc;
		}
		else if (id == 2)
		{
			tmpvc = arrHint.eulerAngles;
			tmpvc.y = (0);
			arrHint.eulerAngles = tmpvc;
			tmpvc = arrHint.position;
			tmpvc.x = transform.position.x + 7;
			tmpvc.z = transform.position.z + 2;
			arrHint.position = tmpvc;
		}
		arrHint.renderer.enabled = true;
		tmpclr = arrHint.renderer.material.color;
		tmpclr.a = 0.5f;
		arrHint.renderer.material.color = tmpclr;
		while (true)
		{
			// Once the rising phase has done its 10 steps, the falling phase runs. The counter is
			// then reset so the rise starts again.
			if (!(i < 10))
			{
				i = 0;
				while (true)
				{
					if (!(i < 10))
					{
						break;
					}
					tmpclr = arrHint.renderer.material.color;
					tmpclr.a -= 0.05f;
					tmpclr.r -= 0.02f;
					tmpclr.g -= 0.02f;
					tmpclr.b -= 0.02f;
					arrHint.renderer.material.color = tmpclr;
					yield return new WaitForSeconds(0.02f);
					(i)++;
				}
				yield return null;
				i = 0;
			}
			tmpclr = arrHint.renderer.material.color;
			tmpclr.a += 0.05f;
			tmpclr.r += 0.02f;
			tmpclr.g += 0.02f;
			tmpclr.b += 0.02f;
			arrHint.renderer.material.color = tmpclr;
			yield return new WaitForSeconds(0.02f);
			(i)++;
		}
	}
	
	/// <summary>
	/// Stops the pulse, hides the arrow and restores opaque white. The colour must be reset because
	/// the pulse changes RGB as well as alpha, and the next ArrowHint starts from the current
	/// colour.
	/// </summary>
	public virtual void ResetArrow()
	{
		StopCoroutine("ArrowHint");
		arrHint.renderer.enabled = false;
		arrHint.renderer.material.color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// There is one shared LeavesSalut emitter. It is moved 5 units above the target, parented to
	/// it, and emits for 1 s, so a second call during that time takes it away from the first
	/// target.
	/// </summary>
	public virtual IEnumerator StartSalut(Transform tr)
	{
		LeavesSalut.position = tr.position + ((new Vector3(0f, 5f, 0f)));
		LeavesSalut.parent = tr;
		LeavesSalut.particleEmitter.emit = true;
		yield return new WaitForSeconds(1f);
		LeavesSalut.particleEmitter.emit = false;
	}
	
	/// <summary>
	/// Restores timeScale first because DissapearScene leaves it at 0. The backdrop alpha then
	/// drops by 0.025 in each of 40 steps, from 1 to 0 over at least 0.4 s. Setting isReady stops
	/// OnGUI from drawing the backdrop.
	/// </summary>
	public virtual IEnumerator AppearScene()
	{
		Time.timeScale = 1f;
		for (int i = 0; i < (int)((40 * 1)); ++i)
		{
			mncolor.a -= 0.025f;
			yield return new WaitForSeconds(0.01f);
		}
		isReady = true;
	}
	
	/// <summary>
	/// The reverse of AppearScene: clears isReady so the backdrop is drawn again, raises its alpha
	/// to 1 over 40 steps, then freezes game time.
	/// </summary>
	public virtual IEnumerator DissapearScene()
	{
		isReady = false;
		for (int i = 0; i < (int)((40 * 1)); ++i)
		{
			mncolor.a += 0.025f;
			yield return new WaitForSeconds(0.01f);
		}
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Swings asyncclr's alpha between 0 and 1 at 2 units per second, so each half takes about 0.5
	/// s. Each end is clamped to exactly 0 or 1. It loops until the scene is unloaded.
	/// </summary>
	public virtual IEnumerator BlinkLoading()
	{
		while (true)
		{
			while (true)
			{
				if (!(asyncclr.a < 1f))
				{
					asyncclr.a = 1f;
					break;
				}
				asyncclr.a += (Time.deltaTime * 2f);
				yield return null;
			}
			while (true)
			{
				if (!(asyncclr.a > 0))
				{
					asyncclr.a = 0;
					break;
				}
				asyncclr.a -= (Time.deltaTime * 2f);
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// Saves the account before leaving. id 0 loads the start screen directly. Any other id plays a
	/// click, starts the loading blink, and sets isfly to stop scrolling and hide the map buttons,
	/// then loads the next scene asynchronously so the blink keeps running during the load. OnGUI
	/// sets lvlnfo.LevelId before this call.
	/// </summary>
	public virtual void LevelFadeOut(int id)
	{
		StopCoroutine("AppearScene");
		accinfo.SaveAccount(accinfo.lastaccount, accinfo.accountsel);
		if (id == 0)
		{
			Application.LoadLevel("StartScreen");
		}
		else
		{
			audio.PlayOneShot(shrdwnd.ClkSnd);
			StartCoroutine(BlinkLoading());
			isfly = true;
			// These six LevelId values load the SorterMG scene; every other level loads Level1.
			if (lvlnfo.LevelId == 15 || lvlnfo.LevelId == 49 || lvlnfo.LevelId == 53 || lvlnfo.LevelId == 56 || lvlnfo.LevelId == 59 || lvlnfo.LevelId == 60)
			{
				Application.LoadLevelAsync("SorterMG");
			}
			else
			{
				Application.LoadLevelAsync("Level1");
			}
		}
	}
	
	/// <summary>
	/// Grants each listed reward at most once, when its level's LevelAv entry reaches 2 or more.
	/// The reward flag is set before ShowAward so a repeat call never grants it twice. The account
	/// is saved at the end even if nothing was granted.
	/// </summary>
	public virtual void UpdateAwards()
	{
		if (!accinfo.Acc1.RewardAv[6] && accinfo.Acc1.LevelAv[66] >= 2)
		{
			accinfo.Acc1.RewardAv[6] = true;
			ShowAward((byte)6);
		}
		if (!accinfo.Acc1.RewardAv[11] && accinfo.Acc1.LevelAv[46] >= 2)
		{
			accinfo.Acc1.RewardAv[11] = true;
			ShowAward((byte)11);
		}
		if (!accinfo.Acc1.RewardAv[5] && accinfo.Acc1.LevelAv[49] >= 2)
		{
			accinfo.Acc1.RewardAv[5] = true;
			ShowAward((byte)5);
		}
		if (!accinfo.Acc1.RewardAv[3] && accinfo.Acc1.LevelAv[10] >= 2)
		{
			accinfo.Acc1.RewardAv[3] = true;
			ShowAward((byte)3);
		}
		if (!accinfo.Acc1.RewardAv[4] && accinfo.Acc1.LevelAv[36] >= 2)
		{
			accinfo.Acc1.RewardAv[4] = true;
			ShowAward((byte)4);
		}
		accinfo.SaveAccount(accinfo.lastaccount, accinfo.accountsel);
	}
	
	/// <summary>
	/// Enables and recolours pins from saved progress by shifting the texture's x offset. A value
	/// of 0 leaves the pin as placed. Values 1 and 2 both use the pin's avloff, 3 uses slvoff and 4
	/// uses gldoff. Other values are ignored. The loop indexes pins with LevelAv indices, so pins
	/// needs at least as many entries as LevelAv.
	/// </summary>
	public virtual void SetUpPins()
	{
		for (int i = 0; i < accinfo.Acc1.LevelAv.Length; ++i)
		{
			if (accinfo.Acc1.LevelAv[i] == 0)
			{
				continue;
			}
			if (accinfo.Acc1.LevelAv[i] == 1)
			{
				RuntimeServices.SetProperty(((Pins)pins[i].GetComponent(typeof(Pins))), "isenabled", true);
				pins[i].renderer.material.mainTextureOffset = new Vector2(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(pins[i].GetComponent(typeof(Pins)), "avloff")), 0f);
			}
			else if (accinfo.Acc1.LevelAv[i] == 2)
			{
				RuntimeServices.SetProperty(((Pins)pins[i].GetComponent(typeof(Pins))), "isenabled", true);
				pins[i].renderer.material.mainTextureOffset = new Vector2(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(pins[i].GetComponent(typeof(Pins)), "avloff")), 0f);
			}
			else if (accinfo.Acc1.LevelAv[i] == 3)
			{
				RuntimeServices.SetProperty(((Pins)pins[i].GetComponent(typeof(Pins))), "isenabled", true);
				pins[i].renderer.material.mainTextureOffset = new Vector2(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(pins[i].GetComponent(typeof(Pins)), "slvoff")), 0f);
			}
			else if (accinfo.Acc1.LevelAv[i] == 4)
			{
				RuntimeServices.SetProperty(((Pins)pins[i].GetComponent(typeof(Pins))), "isenabled", true);
				pins[i].renderer.material.mainTextureOffset = new Vector2(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(pins[i].GetComponent(typeof(Pins)), "gldoff")), 0f);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the map's look from saved progress. The ArrUnlock and Awatars checks come first and
	/// do not depend on each other. Each planet then takes the texture offset of the highest
	/// finished level in its group; a finished last level also adds orbiting clouds. The planet
	/// chain returns early at the first planet with none of its levels at 2 or more, so later
	/// planets and the islands keep their default look. planets[0] has no early return.
	/// </summary>
	public virtual void SetupPlanets()
	{
		if (accinfo.Acc1.LevelAv[13] >= 2 && accinfo.Acc1.LevelAv[52] == 0)
		{
			arrlvls[0].SetUp();
		}
		if (accinfo.Acc1.LevelAv[24] >= 2 && accinfo.Acc1.LevelAv[56] == 0)
		{
			arrlvls[1].SetUp();
		}
		if (accinfo.Acc1.LevelAv[37] >= 2 && accinfo.Acc1.LevelAv[59] == 0)
		{
			arrlvls[2].SetUp();
		}
		if (accinfo.Acc1.LevelAv[47] >= 2 && accinfo.Acc1.LevelAv[63] == 0)
		{
			arrlvls[3].SetUp();
		}
		if (accinfo.Acc1.LevelAv[18] >= 2)
		{
			awatars[0].StartCoroutine(awatars[0].SetUp());
		}
		if (accinfo.Acc1.LevelAv[34] >= 2)
		{
			awatars[1].StartCoroutine(awatars[1].SetUp());
		}
		if (accinfo.Acc1.LevelAv[42] >= 2)
		{
			awatars[2].StartCoroutine(awatars[2].SetUp());
		}
		// planets[0] uses levels 0 and 1; level 1 finished also adds its clouds.
		if (accinfo.Acc1.LevelAv[1] >= 2)
		{
			planets[0].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(0, false);
		}
		else if (accinfo.Acc1.LevelAv[0] >= 2)
		{
			planets[0].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		// For planets[1], level 5 gives (0.5, 0) plus clouds, level 4 gives (0.5, 0), level 3
		// gives (0, 0) and level 2 gives (0.5, 0.5). If none of these is finished, the method
		// stops here.
		if (accinfo.Acc1.LevelAv[5] >= 2)
		{
			planets[1].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(1, false);
		}
		else if (accinfo.Acc1.LevelAv[4] >= 2)
		{
			planets[1].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[3] >= 2)
		{
			planets[1].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[2] >= 2)
		{
			planets[1].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[9] >= 2)
		{
			planets[2].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(2, false);
		}
		else if (accinfo.Acc1.LevelAv[8] >= 2)
		{
			planets[2].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[7] >= 2)
		{
			planets[2].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[6] >= 2)
		{
			planets[2].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[12] >= 2)
		{
			planets[3].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(3, false);
		}
		else if (accinfo.Acc1.LevelAv[11] >= 2)
		{
			planets[3].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[10] >= 2)
		{
			planets[3].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		// The islands are only reached once planets[3] has progress, and each island depends only
		// on its own level from 52 to 55.
		if (accinfo.Acc1.LevelAv[52] >= 2)
		{
			islands[0].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		if (accinfo.Acc1.LevelAv[53] >= 2)
		{
			islands[1].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		if (accinfo.Acc1.LevelAv[54] >= 2)
		{
			islands[2].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		if (accinfo.Acc1.LevelAv[55] >= 2)
		{
			islands[3].renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
		}
		if (accinfo.Acc1.LevelAv[16] >= 2)
		{
			planets[4].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(4, false);
		}
		else if (accinfo.Acc1.LevelAv[15] >= 2)
		{
			planets[4].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[14] >= 2)
		{
			planets[4].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[13] >= 2)
		{
			planets[4].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[25] >= 2)
		{
			planets[5].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(5, false);
		}
		else if (accinfo.Acc1.LevelAv[24] >= 2)
		{
			planets[5].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[23] >= 2)
		{
			planets[5].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[22] >= 2)
		{
			planets[5].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[29] >= 2)
		{
			planets[6].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(6, false);
		}
		else if (accinfo.Acc1.LevelAv[28] >= 2)
		{
			planets[6].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[27] >= 2)
		{
			planets[6].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[26] >= 2)
		{
			planets[6].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[33] >= 2)
		{
			planets[7].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(7, false);
		}
		else if (accinfo.Acc1.LevelAv[32] >= 2)
		{
			planets[7].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[31] >= 2)
		{
			planets[7].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[30] >= 2)
		{
			planets[7].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[37] >= 2)
		{
			planets[8].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(8, false);
		}
		else if (accinfo.Acc1.LevelAv[36] >= 2)
		{
			planets[8].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[35] >= 2)
		{
			planets[8].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[34] >= 2)
		{
			planets[8].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[41] >= 2)
		{
			planets[9].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(9, false);
		}
		else if (accinfo.Acc1.LevelAv[40] >= 2)
		{
			planets[9].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[39] >= 2)
		{
			planets[9].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[38] >= 2)
		{
			planets[9].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		if (accinfo.Acc1.LevelAv[45] >= 2)
		{
			planets[10].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(10, false);
		}
		else if (accinfo.Acc1.LevelAv[44] >= 2)
		{
			planets[10].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[43] >= 2)
		{
			planets[10].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[42] >= 2)
		{
			planets[10].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else
		{
			return;
		}
		// The last planet has six steps, levels 46 to 51, and uses offsets at 0.25 as well as 0
		// and 0.5. This is the end of the chain, so there is no return.
		if (accinfo.Acc1.LevelAv[51] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
			CloudsSetUp(11, false);
		}
		else if (accinfo.Acc1.LevelAv[50] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0.5f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[49] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0.25f, 0f);
		}
		else if (accinfo.Acc1.LevelAv[48] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0, 0f);
		}
		else if (accinfo.Acc1.LevelAv[47] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else if (accinfo.Acc1.LevelAv[46] >= 2)
		{
			planets[11].renderer.material.mainTextureOffset = new Vector2(0.25f, 0.5f);
		}
	}
	
	/// <summary>
	/// Plays the transition for the level just finished, once, while accinfo.ischange is set.
	/// lastlevel - 1 picks the planet or island and the look it had before. SetupPlanets has
	/// already applied the new texture offset, so tempmat gets the old one and ChangeTx fades from
	/// old to new. For example, after finishing level 3, planets[1] already shows (0, 0) and
	/// tempmat gets (0.5, 0.5), the look after level 2. When a group's last level was finished, the
	/// clouds fade in instead.
	/// </summary>
	public virtual IEnumerator BlendPlanet()
	{
		if (accinfo.ischange)
		{
			if ((accinfo.lastlevel - (1)) == 0)
			{
				StartCoroutine(StartSalut(planets[0]));
				// Finishing level 0 also starts the tutorial alongside the cross-fade.
				StartCoroutine(SetHelp((byte)0));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[0].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 1)
			{
				StartCoroutine(StartSalut(planets[0]));
				CloudsSetUp(0, true);
			}
			else if ((accinfo.lastlevel - (1)) == 2)
			{
				StartCoroutine(StartSalut(planets[1]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[1].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 3)
			{
				StartCoroutine(StartSalut(planets[1]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[1].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 4)
			{
				StartCoroutine(StartSalut(planets[1]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[1].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 5)
			{
				StartCoroutine(StartSalut(planets[1]));
				CloudsSetUp(1, true);
			}
			else if ((accinfo.lastlevel - (1)) == 6)
			{
				StartCoroutine(StartSalut(planets[2]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[2].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 7)
			{
				StartCoroutine(StartSalut(planets[2]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[2].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 8)
			{
				StartCoroutine(StartSalut(planets[2]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[2].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 9)
			{
				StartCoroutine(StartSalut(planets[2]));
				CloudsSetUp(2, true);
			}
			else if ((accinfo.lastlevel - (1)) == 10)
			{
				StartCoroutine(StartSalut(planets[3]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[3].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 11)
			{
				StartCoroutine(StartSalut(planets[3]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[3].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 12)
			{
				StartCoroutine(StartSalut(planets[3]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[3].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 13)
			{
				StartCoroutine(StartSalut(planets[3]));
				CloudsSetUp(3, true);
			}
			else if ((accinfo.lastlevel - (1)) == 13)
			{
				StartCoroutine(StartSalut(planets[4]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[4].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 14)
			{
				StartCoroutine(StartSalut(planets[4]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[4].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 15)
			{
				StartCoroutine(StartSalut(planets[4]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[4].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 16)
			{
				StartCoroutine(StartSalut(planets[4]));
				CloudsSetUp(4, true);
			}
			else if ((accinfo.lastlevel - (1)) == 22)
			{
				StartCoroutine(StartSalut(planets[5]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[5].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 23)
			{
				StartCoroutine(StartSalut(planets[5]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[5].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 24)
			{
				StartCoroutine(StartSalut(planets[5]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[5].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 25)
			{
				StartCoroutine(StartSalut(planets[5]));
				CloudsSetUp(5, true);
			}
			else if ((accinfo.lastlevel - (1)) == 26)
			{
				StartCoroutine(StartSalut(planets[6]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[6].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 27)
			{
				StartCoroutine(StartSalut(planets[6]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[6].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 28)
			{
				StartCoroutine(StartSalut(planets[6]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[6].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 29)
			{
				StartCoroutine(StartSalut(planets[6]));
				CloudsSetUp(6, true);
			}
			else if ((accinfo.lastlevel - (1)) == 30)
			{
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				StartCoroutine(StartSalut(planets[7]));
				yield return StartCoroutine(ChangeTx(planets[7].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 31)
			{
				StartCoroutine(StartSalut(planets[7]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[7].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 32)
			{
				StartCoroutine(StartSalut(planets[7]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[7].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 33)
			{
				StartCoroutine(StartSalut(planets[7]));
				CloudsSetUp(7, true);
			}
			else if ((accinfo.lastlevel - (1)) == 34)
			{
				StartCoroutine(StartSalut(planets[8]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[8].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 35)
			{
				StartCoroutine(StartSalut(planets[8]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[8].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 36)
			{
				StartCoroutine(StartSalut(planets[8]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[8].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 37)
			{
				StartCoroutine(StartSalut(planets[8]));
				CloudsSetUp(8, true);
			}
			else if ((accinfo.lastlevel - (1)) == 38)
			{
				StartCoroutine(StartSalut(planets[9]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[9].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 39)
			{
				StartCoroutine(StartSalut(planets[9]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[9].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 40)
			{
				StartCoroutine(StartSalut(planets[9]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[9].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 41)
			{
				StartCoroutine(StartSalut(planets[9]));
				CloudsSetUp(9, true);
			}
			else if ((accinfo.lastlevel - (1)) == 42)
			{
				StartCoroutine(StartSalut(planets[10]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[10].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 43)
			{
				StartCoroutine(StartSalut(planets[10]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[10].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 44)
			{
				StartCoroutine(StartSalut(planets[10]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[10].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 45)
			{
				StartCoroutine(StartSalut(planets[10]));
				CloudsSetUp(10, true);
			}
			else if ((accinfo.lastlevel - (1)) == 46)
			{
				StartCoroutine(StartSalut(planets[11]));
				tempmat.mainTextureOffset = new Vector2(0f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[11].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 47)
			{
				StartCoroutine(StartSalut(planets[11]));
				tempmat.mainTextureOffset = new Vector2(0.25f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[11].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 48)
			{
				StartCoroutine(StartSalut(planets[11]));
				tempmat.mainTextureOffset = new Vector2(0.5f, 0.5f);
				yield return StartCoroutine(ChangeTx(planets[11].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 49)
			{
				StartCoroutine(StartSalut(planets[11]));
				tempmat.mainTextureOffset = new Vector2(0f, 0f);
				yield return StartCoroutine(ChangeTx(planets[11].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 50 && !accinfo.deadlock)
			{
				StartCoroutine(StartSalut(planets[11]));
				tempmat.mainTextureOffset = new Vector2(0.25f, 0f);
				yield return StartCoroutine(ChangeTx(planets[11].renderer));
			}
			else if (accinfo.lastlevel == 51)
			{
				StartCoroutine(StartSalut(planets[11]));
				CloudsSetUp(11, true);
			}
			else if ((accinfo.lastlevel - (1)) == 52)
			{
				StartCoroutine(StartSalut(islands[0]));
				tempmat.mainTextureOffset = new Vector2(0.75f, 0f);
				yield return StartCoroutine(ChangeTx(islands[0].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 53)
			{
				StartCoroutine(StartSalut(islands[1]));
				tempmat.mainTextureOffset = new Vector2(0.25f, 0f);
				yield return StartCoroutine(ChangeTx(islands[1].renderer));
			}
			else if ((accinfo.lastlevel - (1)) == 54 && !accinfo.deadlock)
			{
				StartCoroutine(StartSalut(islands[2]));
				tempmat.mainTextureOffset = new Vector2(0.75f, 0.5f);
				yield return StartCoroutine(ChangeTx(islands[2].renderer));
			}
			else if (accinfo.lastlevel == 55)
			{
				StartCoroutine(StartSalut(islands[3]));
				tempmat.mainTextureOffset = new Vector2(0.25f, 0.5f);
				yield return StartCoroutine(ChangeTx(islands[3].renderer));
			}
			// The avatars appear at lastlevel 19, 35 and 43, which are level indices 18, 34 and 42
			// — the same entries SetupPlanets checks for them.
			if (accinfo.lastlevel == 19)
			{
				awatars[0].StartCoroutine(awatars[0].Appear());
			}
			else if (accinfo.lastlevel == 35)
			{
				awatars[1].StartCoroutine(awatars[1].Appear());
			}
			else if (accinfo.lastlevel == 43)
			{
				awatars[2].StartCoroutine(awatars[2].Appear());
			}
			// Awards are checked only after the awaited cross-fade has finished. ischange is
			// cleared last so the transition cannot replay, and OnGUI hides the play button until
			// then.
			accinfo.deadlock = false;
			UpdateAwards();
			accinfo.ischange = false;
		}
		// Reward 2 is granted when every LevelAv entry equals 4. The loop stops at the first entry
		// that does not, and the check runs on every map load until the reward is granted.
		bool cflag = true;
		if (!accinfo.Acc1.RewardAv[2])
		{
			for (int i = 0; i < accinfo.Acc1.LevelAv.Length; ++i)
			{
				if (accinfo.Acc1.LevelAv[i] != 4)
				{
					cflag = false;
					break;
				}
			}
			if (cflag)
			{
				accinfo.Acc1.RewardAv[2] = true;
				ShowAward((byte)2);
			}
		}
	}
	
	/// <summary>
	/// Cross-fades a renderer from the look stored in tempmat to its current material. tempmat
	/// takes the current texture and scale but keeps the offset its caller set. Both materials are
	/// installed, with tempmat one render-queue step later so it draws on top. The current
	/// material's alpha starts at 0. Over 100 steps of 0.01, each at least 0.01 s apart, tempmat
	/// fades out while the current material fades in. matstwo needs at least two slots.
	/// </summary>
	public virtual IEnumerator ChangeTx(Renderer Mr)
	{
		tempmat.mainTexture = (Texture)RuntimeServices.Coerce(Mr.material.mainTexture, typeof(Texture));
		tempmat.mainTextureScale = Mr.material.mainTextureScale;
		matstwo[0] = tempmat;
		matstwo[1] = Mr.material;
		Mr.materials = matstwo;
		Mr.materials[0].renderQueue = (int)((Mr.materials[1].renderQueue) + (1));
		Mr.materials[1].renderQueue = (int)Mr.materials[1].renderQueue;
		Color tmpclr = Mr.materials[1].color;
		tmpclr.a = (0f);
		Mr.materials[1].color = tmpclr;
		for (int i = 0; i < (int)(100); ++i)
		{
			tmpclr = Mr.materials[0].color;
			tmpclr.a -= 0.01f;
			Mr.materials[0].color = tmpclr;
			tmpclr = Mr.materials[1].color;
			tmpclr.a += 0.01f;
			Mr.materials[1].color = tmpclr;
			yield return new WaitForSeconds(0.01f);
		}
		// After the fade, a copy of the faded-in material becomes the renderer's only material, so
		// the two-material setup is removed.
		Material mat = new Material(Mr.materials[1]);
		Mr.materials = new Material[1];
		Mr.material = mat;
	}
	
	/// <summary>
	/// Picks the cloud set and planet for id 0 to 11; any other id leaves tfclds null and the loop
	/// throws. Every cloud renderer is enabled. With app true each cloud fades in through
	/// CloudsAppear and no Circle call is made. With app false, TformClouds.Circle gets a random
	/// integer from 0 to 359, rad from 0.5 to 1, 0.015 / rad (0.03 at rad 0.5, 0.015 at rad 1), a
	/// random direction flag, a random value from 0.01 to 0.02, and the planet.
	/// </summary>
	public virtual void CloudsSetUp(int id, bool app)
	{
		Transform planet = null;
		Transform[] tfclds = null;
		float rad = 0;
		bool dir = false;
		if (id == 0)
		{
			tfclds = tformcld0;
			planet = planets[0];
		}
		else if (id == 1)
		{
			tfclds = tformcld1;
			planet = planets[1];
		}
		else if (id == 2)
		{
			tfclds = tformcld2;
			planet = planets[2];
		}
		else if (id == 3)
		{
			tfclds = tformcld3;
			planet = planets[3];
		}
		else if (id == 4)
		{
			tfclds = tformcld4;
			planet = planets[4];
		}
		else if (id == 5)
		{
			tfclds = tformcld5;
			planet = planets[5];
		}
		else if (id == 6)
		{
			tfclds = tformcld6;
			planet = planets[6];
		}
		else if (id == 7)
		{
			tfclds = tformcld7;
			planet = planets[7];
		}
		else if (id == 8)
		{
			tfclds = tformcld8;
			planet = planets[8];
		}
		else if (id == 9)
		{
			tfclds = tformcld9;
			planet = planets[9];
		}
		else if (id == 10)
		{
			tfclds = tformcld10;
			planet = planets[10];
		}
		else if (id == 11)
		{
			tfclds = tformcld11;
			planet = planets[11];
		}
		for (int i = 0; i < tfclds.Length; ++i)
		{
			tfclds[i].renderer.enabled = true;
			if (app)
			{
				StartCoroutine(CloudsAppear(tfclds[i].renderer));
			}
			else
			{
				rad = Random.Range(0.5f, 1);
				byte randdir = (byte)Random.Range(0, 2);
				if (randdir == 0)
				{
					dir = false;
				}
				else
				{
					dir = true;
				}
				UnityRuntimeServices.Invoke(((TformClouds)tfclds[i].GetComponent(typeof(TformClouds))), "Circle", new object[]{Random.Range(0, 360), rad, ((0.015f) / (rad)), dir, Random.Range(0.01f, 0.02f), planet}, typeof(MonoBehaviour));
			}
		}
	}
	
	/// <summary>
	/// Fades a renderer's alpha from 0 to 1 in 100 steps of 0.01, each at least 0.02 s apart, so
	/// about 2 s.
	/// </summary>
	public virtual IEnumerator CloudsAppear(Renderer rd)
	{
		Color tmpclr = rd.material.color;
		tmpclr.a = (0f);
		rd.material.color = tmpclr;
		for (int i = 0; i < (int)(100); ++i)
		{
			tmpclr = rd.material.color;
			tmpclr.a += 0.01f;
			rd.material.color = tmpclr;
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	/// <summary>
	/// Edge scrolling runs only when no flight, shop, focus move, help message or shrdwnd.exwnd is
	/// active. On an 800-pixel-wide screen the right zone is mouse x of 760 or more and the left
	/// zone is 40 or less; positions outside the window also count. When the map reaches a bound,
	/// the camera, clouds and star layers snap to their stored bound positions, so the
	/// frame-by-frame parallax steps cannot leave the layers out of line.
	/// </summary>
	public virtual void Update()
	{
		if (!isfly && !isstore && !isfocus && !ismessagehelp && !shrdwnd.exwnd)
		{
			Vector3 tmp = new Vector3();
			Vector3 tmpvc;
			tmp = Input.mousePosition;
			if (!(((tmp.x) + (40)) < Screen.width))
			{
				if (!(transform.position.x >= rcornerpos))
				{
					tmpvc = transform.position;
					tmpvc.x = transform.position.x + ((scrollspeed * Time.deltaTime));
					transform.position = tmpvc;
					CloudsScroll((byte)0);
				}
				else
				{
					for (int i = 0; i < (int)clouds.Length; ++i)
					{
						tmpvc = clouds[i].position;
						tmpvc.x = rcloudpos[i];
						clouds[i].position = tmpvc;
					}
					tmpvc = transform.position;
					tmpvc.x = rcornerpos;
					transform.position = tmpvc;
					tmpvc = starsst1.transform.position;
					tmpvc.x = rstarsx[0];
					starsst1.transform.position = tmpvc;
					tmpvc = starsst2.transform.position;
					tmpvc.x = rstarsx[1];
					starsst2.transform.position = tmpvc;
					tmpvc = starsst3.transform.position;
					tmpvc.x = rstarsx[2];
					starsst3.transform.position = tmpvc;
				}
			}
			else if (!(((tmp.x) - (40)) > 0))
			{
				if (!(transform.position.x <= lcornerpos))
				{
					tmpvc = transform.position;
					tmpvc.x = transform.position.x - ((scrollspeed * Time.deltaTime));
					transform.position = tmpvc;
					CloudsScroll((byte)1);
				}
				else
				{
					for (int i = 0; i < (int)clouds.Length; ++i)
					{
						tmpvc = clouds[i].position;
						tmpvc.x = lcloudpos[i];
						clouds[i].position = tmpvc;
					}
					tmpvc = transform.position;
					tmpvc.x = lcornerpos;
					transform.position = tmpvc;
					tmpvc = starsst1.transform.position;
					tmpvc.x = lstarsx;
					starsst1.transform.position = tmpvc;
					tmpvc = starsst2.transform.position;
					tmpvc.x = lstarsx;
					starsst2.transform.position = tmpvc;
					tmpvc = starsst3.transform.position;
					tmpvc.x = lstarsx;
					starsst3.transform.position = tmpvc;
				}
			}
		}
	}
	
	/// <summary>
	/// One parallax step: side 0 moves right and side 1 moves left. Clouds move at half the map
	/// speed, csttns at speed / 1.5 and the star layers at 0.9, 0.8 and 0.7. With scrollspeed 100
	/// and deltaTime 0.02 the map moves 2, clouds 1, csttns 1.33 and the stars 1.8, 1.6 and 1.4.
	/// The snaps at the bounds reset clouds and stars but not csttns.
	/// </summary>
	public virtual void CloudsScroll(byte side)
	{
		int i = 0;
		Vector3 tmpvc;
		if (side == 0)
		{
			for (i = 0; i < clouds.Length; ++i)
			{
				tmpvc = clouds[i].position;
				tmpvc.x = clouds[i].position.x + ((((scrollspeed * Time.deltaTime)) / (2)));
				clouds[i].position = tmpvc;
			}
			for (i = 0; i < csttns.Length; ++i)
			{
				tmpvc = csttns[i].position;
				tmpvc.x = csttns[i].position.x + ((((scrollspeed * Time.deltaTime)) / 1.5f));
				csttns[i].position = tmpvc;
			}
			tmpvc = starsst1.transform.position;
			tmpvc.x = starsst1.transform.position.x + ((((scrollspeed * Time.deltaTime)) * 0.9f));
			starsst1.transform.position = tmpvc;
			tmpvc = starsst2.transform.position;
			tmpvc.x = starsst2.transform.position.x + ((((scrollspeed * Time.deltaTime)) * 0.8f));
			starsst2.transform.position = tmpvc;
			tmpvc = starsst3.transform.position;
			tmpvc.x = starsst3.transform.position.x + ((((scrollspeed * Time.deltaTime)) * 0.7f));
			starsst3.transform.position = tmpvc;
		}
		else if (side == 1)
		{
			for (i = 0; i < clouds.Length; ++i)
			{
				tmpvc = clouds[i].position;
				tmpvc.x = clouds[i].position.x - ((((scrollspeed * Time.deltaTime)) / (2)));
				clouds[i].position = tmpvc;
			}
			for (i = 0; i < csttns.Length; ++i)
			{
				tmpvc = csttns[i].position;
				tmpvc.x = csttns[i].position.x - ((((scrollspeed * Time.deltaTime)) / 1.5f));
				csttns[i].position = tmpvc;
			}
			tmpvc = starsst1.transform.position;
			tmpvc.x = starsst1.transform.position.x - ((((scrollspeed * Time.deltaTime)) * 0.9f));
			starsst1.transform.position = tmpvc;
			tmpvc = starsst2.transform.position;
			tmpvc.x = starsst2.transform.position.x - ((((scrollspeed * Time.deltaTime)) * 0.8f));
			starsst2.transform.position = tmpvc;
			tmpvc = starsst3.transform.position;
			tmpvc.x = starsst3.transform.position.x - ((((scrollspeed * Time.deltaTime)) * 0.7f));
			starsst3.transform.position = tmpvc;
		}
	}
	
	/// <summary>
	/// While in the shop, plays GJSnd[3] with a one-in-three chance every 6 to 9 seconds. It is
	/// started by name so FlyOutShop can stop it by name.
	/// </summary>
	public virtual IEnumerator ShivaTalk()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(6f, 9f));
			if (Random.Range(0, 3) == 0)
			{
				audio.PlayOneShot(GJSnd[3]);
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Flies the map toward clouds[5] on the xz plane; y is equalized so the map does not climb.
	/// The star layers are parented to the map so they travel with it, and positions are saved for
	/// FlyOutShop. Each frame clouds[5] grows 150 units per second in x and z, the map moves at
	/// flyspeed, clouds[0] moves with it and clouds 1 to 4 at half that. From the scale of 50 that
	/// FlyOutShop restores, reaching 170 takes 0.8 s. The flight then ends and shop mode begins.
	/// </summary>
	public virtual IEnumerator FlyToShop()
	{
		Vector3 tmpvc;
		Color tmpclr;
		isfly = true;
		if (TmpAward != null)
		{
			UnityRuntimeServices.Invoke(((AwdWndMg)TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
		}
		starsst1.transform.parent = transform;
		starsst2.transform.parent = transform;
		starsst3.transform.parent = transform;
		for (int i = 0; i < 5; ++i)
		{
			cloudspos[i] = clouds[i].position;
		}
		startpos = transform.position;
		startposshop = clouds[5].position;
		Vector3 dest = clouds[5].position;
		dest.y = transform.position.y;
		Vector3 dir = dest - transform.position;
		dir.Normalize();
		while (true)
		{
			// Arrival: clouds[5] is set to exactly 170 and centred if it never got parented. Flags
			// switch from flying to store, the info table is hidden by alpha, and btpos is
			// measured again against the current screen height. Then the ambient sound starts and
			// the gadgets spawn. The carousel arrows are shown only outside help mode.
			if (!(clouds[5].localScale.x < 170))
			{
				if (TmpAward != null)
				{
					UnityRuntimeServices.Invoke(((AwdWndMg)TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
				}
				if (!isgrouped)
				{
					tmpvc = clouds[5].position;
					tmpvc.z = transform.position.z;
					clouds[5].position = tmpvc;
					tmpvc = clouds[5].position;
					tmpvc.x = transform.position.x;
					clouds[5].position = tmpvc;
				}
				clouds[5].localScale = new Vector3(170f, 1f, 170f);
				isfly = false;
				isstore = true;
				tmpclr = GTableBy.renderer.material.color;
				tmpclr.a = (0f);
				GTableBy.renderer.material.color = tmpclr;
				tmpclr = GTableBytxt.guiText.material.color;
				tmpclr.a = (0f);
				GTableBytxt.guiText.material.color = tmpclr;
				GTableBy.position = transform.position + ((new Vector3(0f, -50f, 40f)));
				btpos = Camera.main.WorldToScreenPoint(BtPos.position);
				btpos.y = (float)Screen.height - btpos.y;
				StartCoroutine("ShivaTalk");
				UpdateGadjets();
				if (!ishelp)
				{
					tmpvc = GJArrowRoll[0].position;
					tmpvc.x = transform.position.x - 65;
					GJArrowRoll[0].position = tmpvc;
					tmpvc = GJArrowRoll[1].position;
					tmpvc.x = transform.position.x + 65;
					GJArrowRoll[1].position = tmpvc;
					tmpvc = GJArrowRoll[0].position;
					tmpvc.z = transform.position.z - 70;
					GJArrowRoll[0].position = tmpvc;
					tmpvc = GJArrowRoll[1].position;
					tmpvc.z = transform.position.z - 70;
					GJArrowRoll[1].position = tmpvc;
					GJArrowRoll[0].renderer.enabled = true;
					GJArrowRoll[1].renderer.enabled = true;
				}
				yield break;
			}
			// Once clouds[5] is no longer ahead of the map in z, it is centred on the map and
			// parented, so afterwards it moves with the map instead of on its own.
			if (!(clouds[5].position.z > transform.position.z) && !isgrouped)
			{
				isgrouped = true;
				jointpos = transform.position;
				tmpvc = clouds[5].position;
				tmpvc.z = transform.position.z;
				clouds[5].position = tmpvc;
				tmpvc = clouds[5].position;
				tmpvc.x = transform.position.x;
				clouds[5].position = tmpvc;
				clouds[5].parent = transform;
			}
			else if (!isgrouped)
			{
				// Before joining, clouds[5] moves toward the map at half of flyspeed and is held
				// at y = 40.
				clouds[5].position = ((clouds[5].position) + (((dir * flyspeed) * (Time.deltaTime / 2))));
				tmpvc = clouds[5].position;
				tmpvc.y = 40f;
				clouds[5].position = tmpvc;
			}
			clouds[5].localScale = clouds[5].localScale + ((new Vector3((150 * Time.deltaTime), 0f, (150 * Time.deltaTime))));
			transform.position = ((transform.position) + (((dir * flyspeed) * Time.deltaTime)));
			clouds[0].position = ((clouds[0].position) + (((dir * flyspeed) * Time.deltaTime)));
			tmpvc = clouds[0].position;
			tmpvc.y = 0f;
			clouds[0].position = tmpvc;
			for (int i = 1; i < 5; ++i)
			{
				clouds[i].position = ((clouds[i].position) + (((((0.5f * dir) * flyspeed)) * Time.deltaTime)));
				tmpvc = clouds[i].position;
				tmpvc.y = 0f;
				clouds[i].position = tmpvc;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Returns from the shop along the reverse direction toward startpos. Gadgets, arrows, the
	/// ambient sound and GJRoll are cleared first. clouds[5] is released once the map's z is back
	/// at jointpos.z and then drifts on its own. It shrinks 150 units per second, so from 170 to 50
	/// takes 0.8 s, the same as the trip in. At 50 or less, the map, clouds[5], its scale, its
	/// Tx[0] texture and clouds 0 to 4 are all snapped to their saved values, and the star layers
	/// are unparented.
	/// </summary>
	public virtual IEnumerator FlyOutShop()
	{
		Vector3 tmpvc;
		StopCoroutine("ShivaTalk");
		HideGadjets();
		GJArrowRoll[0].renderer.enabled = false;
		GJArrowRoll[1].renderer.enabled = false;
		GJRoll = false;
		isstore = false;
		isfly = true;
		Vector3 dest = startpos;
		dest.y = transform.position.y;
		Vector3 dir = dest - transform.position;
		dir.Normalize();
		while (true)
		{
			if (isgrouped)
			{
				if (!(transform.position.z > jointpos.z))
				{
					isgrouped = false;
					clouds[5].parent = null;
				}
			}
			else if (!isgrouped)
			{
				clouds[5].position = ((clouds[5].position) + (((dir * flyspeed) * (Time.deltaTime / 2))));
				tmpvc = clouds[5].position;
				tmpvc.y = 40f;
				clouds[5].position = tmpvc;
			}
			if (!(clouds[5].localScale.x > 50))
			{
				transform.position = startpos;
				clouds[5].position = startposshop;
				clouds[5].localScale = new Vector3(50f, 1f, 50f);
				clouds[5].renderer.material.mainTexture = (Texture)RuntimeServices.Coerce(((MapShop)clouds[5].GetComponent(typeof(MapShop))).Tx[0], typeof(Texture));
				isfly = false;
				for (int i = 0; i < 5; ++i)
				{
					clouds[i].position = cloudspos[i];
				}
				starsst1.transform.parent = null;
				starsst2.transform.parent = null;
				starsst3.transform.parent = null;
				yield break;
			}
			clouds[5].localScale = clouds[5].localScale - ((new Vector3((150 * Time.deltaTime), 0f, (150 * Time.deltaTime))));
			transform.position = ((transform.position) + (((dir * flyspeed) * Time.deltaTime)));
			clouds[0].position = ((clouds[0].position) + (((dir * flyspeed) * Time.deltaTime)));
			tmpvc = clouds[0].position;
			tmpvc.y = 0f;
			clouds[0].position = tmpvc;
			for (int i = 1; i < 5; ++i)
			{
				clouds[i].position = ((clouds[i].position) + (((((0.5f * dir) * flyspeed)) * Time.deltaTime)));
				tmpvc = clouds[i].position;
				tmpvc.y = 0f;
				clouds[i].position = tmpvc;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Animated version of FocusMoment. It scrolls the map and its parallax layers toward xpos at
	/// spd units per second and sets isfocus so Update does not fight it. It stops on reaching or
	/// passing xpos. If a map bound comes first, it snaps everything to that bound's stored
	/// positions and stops. If xpos already equals the current x, it returns without setting
	/// isfocus.
	/// </summary>
	public virtual IEnumerator FocusOn(float xpos, float spd)
	{
		float dir = 0;
		float dstnc = 0;
		int i = 0;
		Vector3 tmpvc;
		if (xpos > transform.position.x)
		{
			dir = 1f;
		}
		else if (xpos < transform.position.x)
		{
			dir = -1f;
		}
		else
		{
			yield break;
		}
		isfocus = true;
		while (true)
		{
			if (transform.position.x <= lcornerpos && dir == -1)
			{
				tmpvc = transform.position;
				tmpvc.x = lcornerpos;
				transform.position = tmpvc;
				for (i = 0; i < clouds.Length; ++i)
				{
					tmpvc = clouds[i].position;
					tmpvc.x = lcloudpos[i];
					clouds[i].position = tmpvc;
				}
				tmpvc = starsst1.transform.position;
				tmpvc.x = lstarsx;
				starsst1.transform.position = tmpvc;
				tmpvc = starsst2.transform.position;
				tmpvc.x = lstarsx;
				starsst2.transform.position = tmpvc;
				tmpvc = starsst3.transform.position;
				tmpvc.x = lstarsx;
				starsst3.transform.position = tmpvc;
				isfocus = false;
				yield break;
			}
			if (transform.position.x >= rcornerpos && dir == 1)
			{
				tmpvc = transform.position;
				tmpvc.x = rcornerpos;
				transform.position = tmpvc;
				for (i = 0; i < clouds.Length; ++i)
				{
					tmpvc = clouds[i].position;
					tmpvc.x = rcloudpos[i];
					clouds[i].position = tmpvc;
				}
				tmpvc = starsst1.transform.position;
				tmpvc.x = rstarsx[0];
				starsst1.transform.position = tmpvc;
				tmpvc = starsst2.transform.position;
				tmpvc.x = rstarsx[1];
				starsst2.transform.position = tmpvc;
				tmpvc = starsst3.transform.position;
				tmpvc.x = rstarsx[2];
				starsst3.transform.position = tmpvc;
				isfocus = false;
				yield break;
			}
			if (transform.position.x >= xpos && dir == 1f)
			{
				isfocus = false;
				yield break;
			}
			else if (transform.position.x <= xpos && dir == -1f)
			{
				isfocus = false;
				yield break;
			}
			for (i = 0; i < clouds.Length; ++i)
			{
				tmpvc = clouds[i].position;
				tmpvc.x = clouds[i].position.x + ((((dir * spd) * Time.deltaTime) / 2));
				clouds[i].position = tmpvc;
			}
			// The stars use 0.9, 0.8 and 0.7 of the map step and the clouds half of it, as in
			// CloudsScroll; csttns are not moved here.
			dstnc = ((dir * spd)) * Time.deltaTime;
			tmpvc = starsst1.transform.position;
			tmpvc.x = starsst1.transform.position.x + ((dstnc * 0.9f));
			starsst1.transform.position = tmpvc;
			tmpvc = starsst2.transform.position;
			tmpvc.x = starsst2.transform.position.x + ((dstnc * 0.8f));
			starsst2.transform.position = tmpvc;
			tmpvc = starsst3.transform.position;
			tmpvc.x = starsst3.transform.position.x + ((dstnc * 0.7f));
			starsst3.transform.position = tmpvc;
			tmpvc = transform.position;
			tmpvc.x = transform.position.x + dstnc;
			transform.position = tmpvc;
			yield return null;
		}
	}
	
	/// <summary>
	/// Hides the info table by alpha while leaving its renderers enabled, the same way TableBySpwn
	/// hides it. If any gadgets exist, the first one is reset with ResToDef and the satellite is
	/// destroyed, because StartShow created both together. Every gadget object is then destroyed
	/// and the list emptied, so StartShow can refill it.
	/// </summary>
	public virtual void HideGadjets()
	{
		int i = 0;
		Color tmpclr = GTableBy.renderer.material.color;
		tmpclr.a = (0f);
		GTableBy.renderer.material.color = tmpclr;
		tmpclr = GTableBytxt.guiText.material.color;
		tmpclr.a = (0f);
		GTableBytxt.guiText.material.color = tmpclr;
		GTableBytxt.guiText.enabled = true;
		GTableBy.renderer.enabled = true;
		isTblby = false;
		if (ItemArr.length > 0)
		{
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[0], "GetComponent", new object[]{typeof(GItem)}), "ResToDef", new object[0], typeof(MonoBehaviour));
			Destroy(CSatel.gameObject);
		}
		for (i = 0; i < ItemArr.length; ++i)
		{
			Destroy(((UnityEngine.Object)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(ItemArr[i], "gameObject"), typeof(UnityEngine.Object))));
		}
		ItemArr.Clear();
	}
	
	public virtual void UpdateGadjets()
	{
		StartCoroutine(StartShow());
	}
	
	/// <summary>
	/// Instant version of FocusOn used at startup. At or beyond a bound, everything snaps to that
	/// bound's stored positions. Between the bounds, only a move to the right is applied. Clouds
	/// and stars are rebuilt from their left-bound positions plus the distance from the current x
	/// times the parallax factor; this lines up with Update's parallax when the map currently sits
	/// at lcornerpos. A move of 200 puts clouds 100, stars 180, 160 and 140, and csttns 133.3 units
	/// further right. A target left of the current x changes nothing.
	/// </summary>
	public virtual void FocusMoment(float xpos)
	{
		int i = 0;
		Vector3 tmpvc;
		if (xpos <= lcornerpos)
		{
			tmpvc = transform.position;
			tmpvc.x = lcornerpos;
			transform.position = tmpvc;
			for (i = 0; i < clouds.Length; ++i)
			{
				tmpvc = clouds[i].position;
				tmpvc.x = lcloudpos[i];
				clouds[i].position = tmpvc;
			}
			tmpvc = starsst1.transform.position;
			tmpvc.x = lstarsx;
			starsst1.transform.position = tmpvc;
			tmpvc = starsst2.transform.position;
			tmpvc.x = lstarsx;
			starsst2.transform.position = tmpvc;
			tmpvc = starsst3.transform.position;
			tmpvc.x = lstarsx;
			starsst3.transform.position = tmpvc;
		}
		else if (xpos >= rcornerpos)
		{
			tmpvc = transform.position;
			tmpvc.x = rcornerpos;
			transform.position = tmpvc;
			for (i = 0; i < clouds.Length; ++i)
			{
				tmpvc = clouds[i].position;
				tmpvc.x = rcloudpos[i];
				clouds[i].position = tmpvc;
			}
			tmpvc = starsst1.transform.position;
			tmpvc.x = rstarsx[0];
			starsst1.transform.position = tmpvc;
			tmpvc = starsst2.transform.position;
			tmpvc.x = rstarsx[1];
			starsst2.transform.position = tmpvc;
			tmpvc = starsst3.transform.position;
			tmpvc.x = rstarsx[2];
			starsst3.transform.position = tmpvc;
		}
		else if (xpos != transform.position.x)
		{
			if (xpos > transform.position.x)
			{
				for (i = 0; i < clouds.Length; ++i)
				{
					tmpvc = clouds[i].position;
					tmpvc.x = lcloudpos[i];
					clouds[i].position = tmpvc;
					tmpvc = clouds[i].position;
					tmpvc.x = clouds[i].position.x + ((xpos - transform.position.x) * 0.5f);
					clouds[i].position = tmpvc;
				}
				tmpvc = starsst1.transform.position;
				tmpvc.x = lstarsx;
				starsst1.transform.position = tmpvc;
				tmpvc = starsst2.transform.position;
				tmpvc.x = lstarsx;
				starsst2.transform.position = tmpvc;
				tmpvc = starsst3.transform.position;
				tmpvc.x = lstarsx;
				starsst3.transform.position = tmpvc;
				tmpvc = starsst1.transform.position;
				tmpvc.x = starsst1.transform.position.x + ((xpos - transform.position.x) * 0.9f);
				starsst1.transform.position = tmpvc;
				tmpvc = starsst2.transform.position;
				tmpvc.x = starsst2.transform.position.x + ((xpos - transform.position.x) * 0.8f);
				starsst2.transform.position = tmpvc;
				tmpvc = starsst3.transform.position;
				tmpvc.x = starsst3.transform.position.x + ((xpos - transform.position.x) * 0.7f);
				starsst3.transform.position = tmpvc;
				for (i = 0; i < csttns.Length; ++i)
				{
					tmpvc = csttns[i].position;
					tmpvc.x = csttns[i].position.x + ((xpos - transform.position.x) / 1.5f);
					csttns[i].position = tmpvc;
				}
				tmpvc = transform.position;
				tmpvc.x = xpos;
				transform.position = tmpvc;
			}
		}
	}
	
	/// <summary>
	/// Builds the gadget carousel. It creates and starts the satellite, loops GJSnd[1], and creates
	/// 12 gadgets at the map centre. Each gets slot i + 1, its purchase state from
	/// accinfo.GadjetsAv[i] and id i, so GadjetsAv needs at least 12 entries. The GItem settings
	/// are written on the tGadjet template before each copy is made, and ctrl is set once on the
	/// first pass. The items are then sent to their slots one at a time, each waiting for ischk or
	/// for startcount to reach zero. In help mode the hint arrow then points at the centre.
	/// </summary>
	public virtual IEnumerator StartShow()
	{
		itemcount = 12;
		startcount = (int)itemcount;
		CSatel = (Transform)Instantiate(TSatel, new Vector3(transform.position.x, 55f, transform.position.z - 50), TSatel.rotation);
		UnityRuntimeServices.Invoke(((SatelliteCril)CSatel.GetComponent(typeof(SatelliteCril))), "StartCrl", new object[0], typeof(MonoBehaviour));
		audio.clip = GJSnd[1];
		audio.loop = true;
		audio.Play();
		for (int i = 0; i < itemcount; ++i)
		{
			if (i == 0)
			{
				RuntimeServices.SetProperty(((GItem)tGadjet.GetComponent(typeof(GItem))), "ctrl", this);
			}
			if (accinfo.GadjetsAv[i])
			{
				RuntimeServices.SetProperty(((GItem)tGadjet.GetComponent(typeof(GItem))), "isByed", true);
			}
			else
			{
				RuntimeServices.SetProperty(((GItem)tGadjet.GetComponent(typeof(GItem))), "isByed", false);
			}
			RuntimeServices.SetProperty(((GItem)tGadjet.GetComponent(typeof(GItem))), "id", i);
			tmpItem = (Transform)Instantiate(tGadjet, new Vector3(transform.position.x, 55f, transform.position.z - 16), tGadjet.rotation);
			ItemArr.Add(tmpItem);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", (int)(((int)((int)i + 1))));
			UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "RdyNt", new object[]{true}, typeof(MonoBehaviour));
		}
		// With fewer than 7 items, the row is centred on slot 4: the first item gets 4 - floor((n
		// - 1) / 2) and each next item one more. With 5 items that is 4 - 2 = 2, giving slots 2 to
		// 6. With 7 or more, the slots stay 1 to n and startcount becomes 7.
		if (ItemArr.length < 7)
		{
			float tmpf = ((int)(ItemArr.length - 1)) / (2);
			RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[0], "GetComponent", new object[]{typeof(GItem)}), "pos", (int)(4 - (int)Mathf.Floor(tmpf)));
			for (int i = 1; i < ItemArr.length; ++i)
			{
				RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[((int)i - 1)], "GetComponent", new object[]{typeof(GItem)}), "pos"), 1));
			}
		}
		else
		{
			startcount = 7;
		}
		if (ItemArr.length > 0)
		{
			// Only the first item gets the total count; items 0 to 6 are switched with
			// RdyNt(false) before moving.
			RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[0], "GetComponent", new object[]{typeof(GItem)}), "length", ItemArr.length);
			for (int i = 0; i < ItemArr.length; ++i)
			{
				if (i <= 6)
				{
					UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "RdyNt", new object[]{false}, typeof(MonoBehaviour));
				}
				UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{true}, typeof(MonoBehaviour));
				if (startcount > 0)
				{
					while (true)
					{
						if (ischk)
						{
							ischk = false;
							break;
						}
						if (startcount <= 0)
						{
							break;
						}
						yield return null;
					}
				}
			}
		}
		if (ishelp)
		{
			StartCoroutine("ArrowHint", 2);
		}
	}
	
	/// <summary>
	/// Rotates the carousel so the item in slot st ends up in slot 4, wrapping slots round the list
	/// length. For st = 4 it returns after starting the looping sound. Every item is marked
	/// inactive and sent with MoveToPos: true when slots go down, false when they go up.
	/// </summary>
	public virtual void MoveTo(byte st)
	{
		bool isMinus = false;
		int tmpint = 0;
		audio.clip = GJSnd[1];
		audio.loop = true;
		audio.Play();
		// st becomes the shift amount. st = 6 means shift down by 2 and st = 2 means shift up by
		// 2; the byte arithmetic cannot go below 0 because only st below 4 takes the second
		// branch.
		if (st > 4)
		{
			isMinus = true;
			st = (byte)((st) - (4));
		}
		else if (st < 4)
		{
			st = (byte)(4 - (int)st);
			isMinus = false;
		}
		else
		{
			return;
		}
		int i = 0;
		if (isMinus)
		{
			for (i = 0; i < ItemArr.length; ++i)
			{
				RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "isActive", false);
				// Shifting down, a slot that would drop below 1 wraps to length - |pos - st|. With
				// 12 items and a shift of 2, slot 2 becomes 12, slot 1 becomes 11 and slot 5
				// becomes 3.
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st), 1)))
				{
					RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Subtraction", ItemArr.length, RuntimeServices.Invoke(typeof(Mathf), "Abs", new object[]{RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st)})));
				}
				else
				{
					RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st));
				}
				UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{true}, typeof(MonoBehaviour));
			}
		}
		else
		{
			for (i = 0; i < ItemArr.length; ++i)
			{
				RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "isActive", false);
				// Shifting up, a slot within the first 7 that would pass 7, or any slot above 7,
				// wraps when pos + st exceeds the length. It becomes |length - pos - st|, so with
				// 12 items and a shift of 2, slot 11 becomes 1 and slot 12 becomes 2. Slots that
				// stay at 7 or below simply add st.
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st), 7)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 7)))
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st), ItemArr.length)))
					{
						RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st));
					}
					else
					{
						tmpint = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", ItemArr.length, UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos")), st));
						RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", Mathf.Abs(tmpint));
					}
				}
				else
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 7)))
					{
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st), ItemArr.length)))
						{
							RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st));
						}
						else
						{
							tmpint = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Subtraction", ItemArr.length, UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos")), st));
							RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", Mathf.Abs(tmpint));
						}
					}
					else
					{
						RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), st));
					}
				}
				UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{false}, typeof(MonoBehaviour));
			}
		}
	}
	
	/// <summary>
	/// Closes the gap at the centre slot. The first item found in slot 3 or slot 5, in array order,
	/// decides the direction. If slot 5 is occupied, every item above 4 moves down one. If slot 3
	/// is occupied, items in slots 1 to 3 move up one; with more than 7 items, those beyond slot 7
	/// are also sent with MoveToPos(false) without a slot change. If neither slot is occupied,
	/// nothing changes.
	/// </summary>
	public virtual void ShiftItems()
	{
		bool isGtToV = false;
		bool isLtToV = false;
		if (ItemArr.length > 0)
		{
			for (int i = 0; i < ItemArr.length; ++i)
			{
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 3))
				{
					isLtToV = true;
					break;
				}
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 5))
				{
					isGtToV = true;
					break;
				}
			}
			if (isGtToV)
			{
				for (int i = 0; i < ItemArr.length; ++i)
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 4)))
					{
						RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 1));
						UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{true}, typeof(MonoBehaviour));
					}
				}
			}
			else if (isLtToV)
			{
				for (int i = 0; i < ItemArr.length; ++i)
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 0)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 4)))
					{
						RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 1));
						UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{false}, typeof(MonoBehaviour));
					}
					else if (ItemArr.length > 7 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "pos"), 7)))
					{
						UnityRuntimeServices.Invoke(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "MoveToPos", new object[]{false}, typeof(MonoBehaviour));
					}
				}
			}
			else
			{
				return;
			}
			// Each GItem id is rewritten to its array index, which is the same index StartShow
			// gave it while ItemArr is unchanged. OnGUI relies on that id for price and ownership.
			for (int i = 0; i < ItemArr.length; ++i)
			{
				RuntimeServices.SetProperty(RuntimeServices.Invoke(ItemArr[i], "GetComponent", new object[]{typeof(GItem)}), "id", i);
			}
		}
	}
	
	/// <summary>
	/// Shows or hides the gadget info table. Showing sets hint text GHintTx[id] and full alpha and
	/// sets isTblby so OnGUI draws the buy and close buttons. Hiding only drops the alpha to 0 and
	/// keeps the renderers enabled.
	/// </summary>
	public virtual void TableBySpwn(bool @is, byte id)
	{
		Color tmpclr;
		if (@is)
		{
			isTblby = true;
			GTableBytxt.guiText.enabled = true;
			GTableBy.renderer.enabled = true;
			GTableBytxt.guiText.text = GHintTx[(int)id];
			tmpclr = GTableBy.renderer.material.color;
			tmpclr.a = 1;
			GTableBy.renderer.material.color = tmpclr;
			tmpclr = GTableBytxt.guiText.material.color;
			tmpclr.a = 1;
			GTableBytxt.guiText.material.color = tmpclr;
		}
		else
		{
			isTblby = false;
			tmpclr = GTableBy.renderer.material.color;
			tmpclr.a = (0f);
			GTableBy.renderer.material.color = tmpclr;
			tmpclr = GTableBytxt.guiText.material.color;
			tmpclr.a = (0f);
			GTableBytxt.guiText.material.color = tmpclr;
			GTableBytxt.guiText.enabled = true;
			GTableBy.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Keeps spawning short-lived stars until stopped. Every 0.01 to 0.03 s a star appears at a
	/// random integer offset of -130 to 119 in x and -80 to 69 in z around the map, at y = 0,
	/// scaled 0.6 to 1.2 in x and z. It is parented to the map and StarFly.TimedDeath gets 1 to 2
	/// s.
	/// </summary>
	public virtual IEnumerator EventStarShow()
	{
		float delaytime = 0;
		Vector3 starpos = new Vector3();
		float starscale = 0;
		float idletime = 0;
		while (true)
		{
			delaytime = Random.Range(0.01f, 0.03f);
			yield return new WaitForSeconds(delaytime);
			starpos = new Vector3(transform.position.x + Random.Range(-130, 120), 0, transform.position.z + Random.Range(-80, 70));
			StarClone = (GameObject)Instantiate(Star, starpos, Star.transform.rotation);
			starscale = Random.Range(0.6f, 1.2f);
			StarClone.transform.localScale = new Vector3(starscale, 1f, starscale);
			idletime = Random.Range(1f, 2f);
			StarClone.transform.parent = transform;
			UnityRuntimeServices.Invoke(((StarFly)StarClone.GetComponent(typeof(StarFly))), "TimedDeath", new object[]{idletime}, typeof(MonoBehaviour));
			yield return null;
		}
	}
	
	/// <summary>
	/// Each button is an empty GUI.Button used as the hit area, with a texture from accinfo.makedTx
	/// drawn over the same rectangle. The click check comes before !shrdwnd.exwnd, so while that
	/// window is open a click is taken but does nothing.
	/// </summary>
	public virtual void OnGUI()
	{
		if (gSkin != null)
		{
			GUI.skin = gSkin;
		}
		// In shop mode the bottom-centre button returns to the map, ends help mode and stops the
		// looping gadget sound.
		if (isstore && !isfly)
		{
			if (GUI.Button(new Rect(Screen.width * 0.5f - 75, Screen.height - 60, 150, 60), "") && !shrdwnd.exwnd)
			{
				if (ishelp)
				{
					ishelp = false;
					ResetArrow();
				}
				audio.Stop();
				audio.PlayOneShot(shrdwnd.ClkSnd);
				StartCoroutine(FlyOutShop());
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, Screen.height - 60, 150, 60), accinfo.makedTx[4], ScaleMode.StretchToFill, true, 0);
			if (isTblby)
			{
				if (!ishelp)
				{
					if (!(GI == null))
					{
						// Gadget not owned: a buy button on the left and a close button on the
						// right at btpos.y. Buying needs Bonus at least equal to the price. On
						// success it marks the gadget owned, deducts the price, saves, refreshes
						// the counter, hides the table, plays the hatch and buy animations and
						// sends DNA to clouds[5]. Otherwise only the GJSnd[2] sound plays.
						if (!accinfo.GadjetsAv[(int)GI.id])
						{
							if (GUI.Button(new Rect(Screen.width * 0.5f - 150, btpos.y - 30, 150, 60), "") && !shrdwnd.exwnd)
							{
								if (accinfo.Bonus >= GadjetPrice[(int)GI.id])
								{
									audio.PlayOneShot(GJSnd[0]);
									accinfo.GadjetsAv[(int)GI.id] = true;
									accinfo.Bonus = accinfo.Bonus - GadjetPrice[(int)GI.id];
									accinfo.SaveAccount(accinfo.lastaccount, accinfo.accountsel);
									dnaInd.UpdateTxt();
									TableBySpwn(false, (byte)0);
									GI.StartCoroutine(GI.Hatch(false));
									GI.StartCoroutine(GI.Bying());
									StartCoroutine(RollDna(false));
								}
								else
								{
									audio.PlayOneShot(GJSnd[2]);
								}
							}
							GUI.DrawTexture(new Rect(Screen.width * 0.5f - 150, btpos.y - 30, 150, 60), accinfo.makedTx[6], ScaleMode.StretchToFill, true, 0);
							if (GUI.Button(new Rect(Screen.width * 0.5f, btpos.y - 30, 150, 60), "") && !shrdwnd.exwnd)
							{
								audio.PlayOneShot(shrdwnd.ClkSnd);
								GI.StartCoroutine(GI.Hatch(false));
								TableBySpwn(false, (byte)0);
							}
							GUI.DrawTexture(new Rect(Screen.width * 0.5f, btpos.y - 30, 150, 60), accinfo.makedTx[7], ScaleMode.StretchToFill, true, 0);
						}
						else
						{
							// Already-owned gadget, or no gadget selected below: only a centred
							// close button.
							if (GUI.Button(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), "") && !shrdwnd.exwnd)
							{
								audio.PlayOneShot(shrdwnd.ClkSnd);
								TableBySpwn(false, (byte)0);
							}
							GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), accinfo.makedTx[8], ScaleMode.StretchToFill, true, 0);
						}
					}
					else
					{
						if (GUI.Button(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), "") && !shrdwnd.exwnd)
						{
							audio.PlayOneShot(shrdwnd.ClkSnd);
							TableBySpwn(false, (byte)0);
						}
						GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), accinfo.makedTx[8], ScaleMode.StretchToFill, true, 0);
					}
				}
				else
				{
					// In help mode there is only the centred buy button, so the player cannot
					// close the table. A successful purchase also ends help mode.
					if (!(GI == null))
					{
						if (GUI.Button(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), "") && !shrdwnd.exwnd)
						{
							if (accinfo.Bonus >= GadjetPrice[(int)GI.id])
							{
								audio.PlayOneShot(GJSnd[0]);
								accinfo.GadjetsAv[(int)GI.id] = true;
								accinfo.Bonus = accinfo.Bonus - GadjetPrice[(int)GI.id];
								accinfo.SaveAccount(accinfo.lastaccount, accinfo.accountsel);
								dnaInd.UpdateTxt();
								TableBySpwn(false, (byte)0);
								GI.StartCoroutine(GI.Hatch(false));
								GI.StartCoroutine(GI.Bying());
								StartCoroutine(RollDna(false));
								if (ishelp)
								{
									ishelp = false;
									ResetArrow();
								}
							}
							else
							{
								audio.PlayOneShot(GJSnd[2]);
							}
						}
						GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, btpos.y - 30, 150, 60), accinfo.makedTx[6], ScaleMode.StretchToFill, true, 0);
					}
				}
			}
		}
		// Map mode. The left button saves and returns to the start screen. The centre play button
		// is hidden during help and while the level transition is pending. Pressing it sets ldwnd,
		// which hides these buttons, and records lastlevel as the level to load.
		if (!ldwnd && !isfly && !isstore)
		{
			if (GUI.Button(new Rect(5, Screen.height - 60, 150, 60), "") && !shrdwnd.exwnd)
			{
				audio.PlayOneShot(shrdwnd.ClkSnd);
				LevelFadeOut(0);
			}
			GUI.DrawTexture(new Rect(5, Screen.height - 60, 150, 60), accinfo.makedTx[4], ScaleMode.StretchToFill, true, 0);
			if (!ishelp && !accinfo.ischange)
			{
				if (GUI.Button(new Rect(Screen.width * 0.5f - 75, Screen.height - 60, 150, 60), "") && !shrdwnd.exwnd)
				{
					audio.PlayOneShot(shrdwnd.ClkSnd);
					ldwnd = true;
					lvlnfo.LevelId = accinfo.lastlevel;
					LevelFadeOut(1);
				}
				GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, Screen.height - 60, 150, 60), accinfo.makedTx[5], ScaleMode.StretchToFill, true, 0);
			}
			// The help OK button clears ishpbtrdy, which SetHelp polls to move to its next step.
			if (ishelp && ishpbtrdy)
			{
				if (GUI.Button(new Rect(Screen.width * 0.5f - 75, Screen.height * 0.5f - 80, 150, 60), "") && !shrdwnd.exwnd)
				{
					audio.PlayOneShot(shrdwnd.ClkSnd);
					ishpbtrdy = false;
				}
				GUI.DrawTexture(new Rect(Screen.width * 0.5f - 75, Screen.height * 0.5f - 80, 150, 60), accinfo.makedTx[8], ScaleMode.StretchToFill, true, 0);
			}
		}
		// The full-screen backdrop is drawn until AppearScene sets isReady, tinted by mncolor so
		// it fades out.
		if (!isReady)
		{
			GUI.color = mncolor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backdrop, ScaleMode.StretchToFill, true, 0);
		}
		// While loading, the blinking ldtx2 is drawn under an opaque ldtx. GUI.color is reset to
		// white in between so the second texture is not tinted by asyncclr.
		if (ldwnd)
		{
			GUI.color = asyncclr;
			GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 20, 256, 40), ldtx2, ScaleMode.StretchToFill, true, 0);
			GUI.color = new Color(1f, 1f, 1f, 1f);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 20, 256, 40), ldtx, ScaleMode.StretchToFill, true, 0);
		}
	}
	
}
