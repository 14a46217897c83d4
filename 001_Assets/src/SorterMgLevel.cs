/*
 * Runs one timed sorting level: it reads the level's settings, picks which item types appear and
 * how many of each must be delivered, spawns 3, 4 or 5 conveyors, and routes each dropped item to
 * the conveyor under it. Time is frozen until the briefing window's start button starts the Timer
 * coroutine and sets the time scale back to 1. The timer advances a medal tier from gold to silver
 * to none as limits pass, and CalcBonus turns that tier into the reward. When RecalcItems finds
 * every wanted count at or below zero, the result window opens. Its button saves the best time,
 * medal and level unlock to the shared account, then fades and loads the map scene.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public partial class SorterMgLevel : MonoBehaviour
{
	public Transform[] Objs;
	
	public Texture2D[] ObjTx;
	
	public Texture2D CmpTx;
	
	public Transform PConvair;
	
	private Transform TConvair;
	
	public int[] WantedItems;
	
	public int[] WantedCounts;
	
	/// <summary>
	/// Drop bounds used by ObjectMouseUp: x is the lowest allowed x, y the highest allowed x, and z
	/// the lowest allowed z. Awake overwrites z with a value 8 below the last conveyor's z.
	/// </summary>
	private Vector3 Brd  = new Vector3(-170, 170, 0);
	
	/// <summary>
	/// Inner x range (-85 to 85). ConvairDeploy pulls an item dropped outside it back to between 70
	/// and 80 units from the centre on the same side.
	/// </summary>
	private Vector2 InBrd  = new Vector2(-85, 85);
	
	private SorterMgConvair[] Convairs;
	
	/// <summary>
	/// Concount * 2 item indices drawn from the shuffled Objs indices. The first Concount are the
	/// wanted types; every conveyor gets this array as its spawn list.
	/// </summary>
	private int[] Items;
	
	public GUISkin BrefingSkin;

	public Texture2D CreditsTx;
	public Texture2D Creditsgold;
	public Texture2D	Creditssilv;
	public Texture2D	Creditsglass;
	
	public Texture2D ResultTx;
	public Texture2D	ResultAwardgold;
	public Texture2D	ResultAwardsilver;
	
	public Texture2D Menu;
	public Texture2D	MenuBtBg;
	
	/// <summary>
	/// Minutes, seconds and player name of the level record, kept as strings. The numbers are
	/// zero-padded to two digits so they can be compared with Convert.ToInt32 and drawn directly.
	/// </summary>
	public Array besttime = new Array(new object[]{"01","13","Player"});
	
	public byte[] silvertime = new byte[2];
	
	public byte[] goldtime = new byte[2];
	
	/// <summary>
	/// Holds goldtime at index 0 and silvertime at index 1, so the tier counter tover can index it
	/// directly.
	/// </summary>
	public Array times = new Array();
	
	/// <summary>
	/// These three defaults are replaced in Awake by the level's own bonus values.
	/// </summary>
	private int nobonus = 5;
	
	private int silverbonus = 50;
	
	private int goldbonus = 100;
	
	private int curbonus;
	
	public Transform SalutLevel;
	
	public Transform[] Clous;
	
	public Color[] wndcolors;
	
	public bool[] iswnd;
	
	private string tempstr = string.Empty;
	
	private string timestr = "00:00";
	
	private int minutes;
	
	private int seconds;
	
	private bool overtime;
	
	/// <summary>
	/// Medal tier reached so far: 0 is still within gold, 1 is past gold but within silver, 2 is
	/// past both. CalcBonus, the HUD and the result screen all branch on it.
	/// </summary>
	private byte tover;
	
	public Texture2D backdrop;
	
	/// <summary>
	/// Colour of the full-screen fade overlay. Only its alpha changes, from 1 (covered) down to 0
	/// when the scene appears.
	/// </summary>
	private Color mncolor  = new Color(1f, 1f, 1f, 1f);
	
	/// <summary>
	/// False while the scene is fading in or out. While it is false the overlay is drawn and the
	/// HUD timer is hidden.
	/// </summary>
	private bool isReady;
	
	/// <summary>
	/// True while any modal window (briefing, result, pause menu) is up. It blocks the speed keys
	/// and the debug finish keys.
	/// </summary>
	private bool isGUI;
	
	private bool isbriffing;
	
	private bool ismenu;
	
	private bool isresult;
	
	private GameObject starsst1;
	private GameObject starsst2;
	private GameObject starsst3;
	
	private bool isexitstarscr;
	
	private bool isexitmap;
	
	public Color ZahlFrb  = new Color(1f, 1f, 1f, 1f);
	
	/// <summary>
	/// Makes sure a new record is written and saved only once, even though OnGUI runs many times
	/// per frame.
	/// </summary>
	private bool chk;
	
	private byte LvID;
	
	public int Concount;
	
	public int ObjMin  = 6;
	
	public int ObjMax  = 9;
	
	public ParticleEmitter[] starspartem;
	
	public TTrdg account;
	
	private SharedWindows shrdwnd;
	
	public Texture2D cursortx;
	
	public Texture2D[] cursortxs;
	
	private string helptx;
	
	public Transform HelpTxt;
	
	public AudioClip LvCmpSnd;
	
	public AudioClip PckSnd;
	
	public AudioClip DropSnd;
	
	public LevelsInfo lvlnfo;
	
	/// <summary>
	/// Order matters here. The shared TTrdg, SharedWindows and LevelsInfo objects are found first,
	/// because everything below reads level data and textures from them.
	/// </summary>
	public virtual void  Awake (){
		SysWrapper.lvld = 0;
		StartCoroutine_Auto(SpawnClouds());
		account = (TTrdg) FindObjectOfType(typeof(TTrdg));
		shrdwnd = (SharedWindows) FindObjectOfType(typeof(SharedWindows));
		lvlnfo = (LevelsInfo) FindObjectOfType(typeof(LevelsInfo));
		helptx = account.LL.Hinttable[15];
		((TextMesh) HelpTxt.GetComponent(typeof(TextMesh))).text = helptx;
		// Freezes game time until the briefing's start button. Fade coroutines that yield null
		// still run each frame at time scale 0.
		Time.timeScale = 0;
		StartCoroutine_Auto(AppearScene());
		this.audio.volume = account.sndvol;
		starsst1 = GameObject.FindWithTag("MpScrSt1");
		starsst2 = GameObject.FindWithTag("MpScrSt2");
		starsst3 = GameObject.FindWithTag("MpScrSt3");
		if (starsst1){
		((CombineChildren) starsst1.GetComponent(typeof(CombineChildren))).Visibility(false);
		}
		if (starsst2){
		((CombineChildren) starsst2.GetComponent(typeof(CombineChildren))).Visibility(false);
		}
		if (starsst3){
		((CombineChildren) starsst3.GetComponent(typeof(CombineChildren))).Visibility(false);
		}
		LvID = lvlnfo.LevelId;
		// Loads the saved record for this level. A single digit is padded, e.g. 5 becomes "05".
		besttime[0] = string.Empty + account.HS.BstTime[(int) LvID].times[0];
		besttime[1] = string.Empty + account.HS.BstTime[(int) LvID].times[1];
		besttime[2] = account.HS.BstTime[(int)LvID].name;
		if (((string) besttime[0]).Length == 1){
		besttime[0] = "0" + (string) besttime[0];
		}
		if (((string) besttime[1]).Length == 1){
		besttime[1] = "0" + (string) besttime[1];
		}
		nobonus = lvlnfo.levels[(int) LvID].nobonus;
		silverbonus = lvlnfo.levels[(int) LvID].silverbonus;
		goldbonus = lvlnfo.levels[(int) LvID].goldbonus;
		silvertime = lvlnfo.levels[(int) LvID].silvertime;
		goldtime = lvlnfo.levels[(int) LvID].goldtime;
		// Gold must be added before silver, because tover indexes this list (0 is gold, 1 is
		// silver).
		times.Add(goldtime);
		times.Add(silvertime);
		Concount = lvlnfo.levels[(int) LvID].CreatAvail[0];
		ObjMin = lvlnfo.levels[(int) LvID].CreatAvail[1];
		ObjMax = lvlnfo.levels[(int) LvID].CreatAvail[2];
		var numbuf  = new int[0];
		var temp  = 0;
		var rnd  = 0;
		var i  = 0;
		// Objs.Length must be at least Concount * 2, because Items takes that many entries from
		// the shuffled index list.
		Convairs = new SorterMgConvair[Concount];
		Items = new int[Concount * 2];
		numbuf = new int[Objs.Length];
		for (i = 0; i < Objs.Length; i++){
			numbuf[i] = i;
		}
		// Shuffles the indices by swapping a random element with the last one 100 times. Items
		// then takes its entries from the front.
		for (i = 0; i < 100; i++){
			rnd = Random.Range(0, numbuf.Length);
			temp = numbuf[rnd];
			numbuf[rnd] = numbuf[numbuf.Length - 1];
			numbuf[numbuf.Length - 1] = temp;
		}
		for (i = 0; i < Items.Length; i++){
			Items[i] = numbuf[i];
		}
		WantedItems = new int[Concount];
		WantedCounts = new int[Concount];
		for (i = 0; i < Concount; i++){
			WantedItems[i] = Items[i];
			// Random.Range with int bounds excludes the maximum. With ObjMin 6 and ObjMax 9, each
			// wanted count is 6, 7 or 8.
			WantedCounts[i] = Random.Range(ObjMin, ObjMax);
		}
		// Conveyor rows are spaced evenly along z and the bottom drop bound is set 8 below the
		// last row. For 3 rows: z = 75, -32, -139 and Brd.z = -147. For 4 rows: 103, 16, -71, -158
		// and -166. For 5 rows: 112, 40, -32, -104, -176 and -184.
		if (Concount == 3){
			for (i = 0; i < Concount; i++){
				// Each conveyor gets its index and the shared Items array before ConvairSpawn
				// starts, so spawning begins with the full item list.
				TConvair = (Transform) Instantiate(PConvair, new Vector3(5.64f, 0, 75 - (107 * i)), PConvair.rotation);
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).ID = i;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).SpawnItems = Items;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).StartCoroutine("ConvairSpawn");
				Convairs[i] = (SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair));
			}
			Brd.z = -147;
		} else if (Concount == 4){
			for (i = 0; i < Concount; i++){
				TConvair = (Transform) Instantiate(PConvair, new Vector3(5.64f, 0, 103 - (87 * i)), PConvair.rotation);
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).ID = i;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).SpawnItems = Items;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).StartCoroutine("ConvairSpawn");
				Convairs[i] = (SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair));
			}
			Brd.z = -166;
		} else if (Concount == 5){
			for (i = 0; i < Concount; i++){
				TConvair = (Transform) Instantiate(PConvair, new Vector3(5.64f, 0, 112 - (72 * i)), PConvair.rotation);
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).ID = i;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).SpawnItems = Items;
				((SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair))).StartCoroutine("ConvairSpawn");
				Convairs[i] = (SorterMgConvair) TConvair.GetComponent(typeof(SorterMgConvair));
			}
			Brd.z = -184;
		} else {
			// Any other conveyor count spawns nothing, and Brd.z keeps its default of 0.
			print("Error 3.23");
		}
	}
	
	/// <summary>
	/// Pre-warms the star particle emitters by 17 seconds so they appear already filled in, then
	/// shows the briefing window.
	/// </summary>
	public virtual IEnumerator  Start (){
		var i  = 0;
		while (i < starspartem.Length){
			starspartem[i].Simulate(17f);
			i++;
		}
		yield return StartCoroutine_Auto(AppearWnd(0));
	}
	
	/// <summary>
	/// If no wanted count is above zero, the level is complete and the result window opens.
	/// Otherwise, for each type whose count is used up, it removes the first matching entry and
	/// then the final entry from the spawn list, and hands the shortened list to every conveyor.
	/// </summary>
	public virtual void  RecalcItems (){
		var temp  = true;
		var i  = 0;
		for (i = 0; i < Concount; i++){
			if (WantedCounts[i] > 0){
				temp = false;
				break;
			}
		}
		if (temp){
			StartCoroutine_Auto(AppearWnd(1));
		} else {
			var tempnoutputws  = new Array();
			tempnoutputws = Items;
			for (i = 0; i < Concount; i++){
				if (WantedCounts[i] <= 0){
					for (var j  = 0; j < tempnoutputws.length; j++){
						if ((int) tempnoutputws[j] == WantedItems[i]){
							tempnoutputws.RemoveAt(j);
							tempnoutputws.RemoveAt(tempnoutputws.length - 1);
							break;
						}
					}
				}
			}
			for (i = 0; i < Concount; i++){
				Convairs[i].SpawnItems = (int[]) tempnoutputws.ToBuiltin(typeof(int));
			}
		}
	}
	
	/// <summary>
	/// Called when a held item is released. It clears the picked flag and moves the item to height
	/// 10. If x is inside [Brd.x, Brd.y] and z is at or above Brd.z, the item goes to a conveyor
	/// with a drop sound. Otherwise it is blocked and its Dissapear coroutine runs.
	/// </summary>
	public virtual void  ObjectMouseUp ( GameObject go  ){
		var tempvec  = new Vector3(0, 0, 0);
		var templimit  = 10;
		if (!go){
			return;
		}
		((SorterPckUp) go.GetComponent(typeof(SorterPckUp))).isPicked = false;
		tempvec = go.transform.position;
		tempvec.y = templimit;
		go.transform.position = tempvec;
		if (!(go.transform.position.x < Brd.x)){
			if (!(go.transform.position.x > Brd.y)){
				if (!(go.transform.position.z < Brd.z)){
					go.audio.PlayOneShot(DropSnd);
					ConvairDeploy(go);
					return;
				}
			}
		}
		((SorterPckUp) go.GetComponent(typeof(SorterPckUp))).isBlocked = true;
		((SorterPckUp) go.GetComponent(typeof(SorterPckUp))).StartCoroutine("Dissapear");
	}
	
	/// <summary>
	/// Snaps a dropped item onto a conveyor. First x is pulled inside InBrd if needed. Then the z
	/// thresholds for the current conveyor count choose a row index i, and z is set to a random
	/// value inside that row's band. Finally the item melts and that conveyor's ConvairMoveLeft
	/// carries it.
	/// </summary>
	public virtual void  ConvairDeploy ( GameObject go  ){
		var i  = 0;
		var tempvec  = new Vector3(0, 0, 0);
		if (!(go.transform.position.x >= InBrd.x)){
			tempvec = go.transform.position;
			tempvec.x = Random.Range(-80f, -70f);
			go.transform.position = tempvec;
		} else if (!(go.transform.position.x <= InBrd.y)){
			tempvec = go.transform.position;
			tempvec.x = Random.Range(70f, 80f);
			go.transform.position = tempvec;
		}
		// With 3 conveyors: z above 67 goes to row 0, z above -40 to row 1, and anything lower to
		// row 2. For example, a drop at z = 10 gets index 1 and a new z between -11 and 0.
		if (Concount == 3){
			if (!(go.transform.position.z <= 67)){
				i = 0;
				tempvec = go.transform.position;
				tempvec.z = Random.Range(95f, 108f);
				go.transform.position = tempvec;
			} else if (!(go.transform.position.z > 67)){
				if (!(go.transform.position.z <= -40)){
					i = 1;
					tempvec = go.transform.position;
					tempvec.z = Random.Range(-11f, 0f);
					go.transform.position = tempvec;
				} else {
					i = 2;
					tempvec = go.transform.position;
					tempvec.z = Random.Range(-116f, -103f);
					go.transform.position = tempvec;
				}
			}
		} else if (Concount == 4){
			if (!(go.transform.position.z <= 95)){
				i = 0;
				tempvec = go.transform.position;
				tempvec.z = Random.Range(128f, 136f);
				go.transform.position = tempvec;
			} else if (!(go.transform.position.z > 95)){
				if (!(go.transform.position.z <= 8)){
					i = 1;
					tempvec = go.transform.position;
					tempvec.z = Random.Range(36f, 49f);
					go.transform.position = tempvec;
				} else if (!(go.transform.position.z > 8)){
					if (!(go.transform.position.z <= -79)){
						i = 2;
						tempvec = go.transform.position;
						tempvec.z = Random.Range(-52f, -44f);
						go.transform.position = tempvec;
					} else {
						i = 3;
						tempvec = go.transform.position;
						tempvec.z = Random.Range(-140f, -132f);
						go.transform.position = tempvec;
					}
				}
			}
		} else if (Concount == 5){
			if (!(go.transform.position.z <= 104)){
				i = 0;
				tempvec = go.transform.position;
				tempvec.z = Random.Range(137f, 145f);
				go.transform.position = tempvec;
			} else if (!(go.transform.position.z > 104)){
				if (!(go.transform.position.z <= 32)){
					i = 1;
					tempvec = go.transform.position;
					tempvec.z = Random.Range(65f, 73f);
					go.transform.position = tempvec;
				} else if (!(go.transform.position.z > 32)){
					if (!(go.transform.position.z <= -40)){
						i = 2;
						tempvec = go.transform.position;
						tempvec.z = Random.Range(-7f, 0f);
						go.transform.position = tempvec;
					} else if (!(go.transform.position.z > -40)){
						if (!(go.transform.position.z <= -112)){
							i = 3;
							tempvec = go.transform.position;
							tempvec.z = Random.Range(-79f, -71f);
							go.transform.position = tempvec;
						} else {
							i = 4;
							tempvec = go.transform.position;
							tempvec.z = Random.Range(-152f, -144f);
							go.transform.position = tempvec;
						}
					}
				}
			}
		}
		((SorterPckUp) go.GetComponent(typeof(SorterPckUp))).StartCoroutine("SMelt");
		// If Concount is not 3, 4 or 5, i stays 0.
		Convairs[i].StartCoroutine_Auto(Convairs[i].ConvairMoveLeft(go));
	}
	
	/// <summary>
	/// Counts elapsed play time once per scaled second, so it pauses whenever the time scale is 0.
	/// Display minutes are clamped to "60" from 60 on; seconds are zero-padded.
	/// </summary>
	public virtual IEnumerator  Timer (){
		while (true){
			yield return new WaitForSeconds(1);
			seconds++;
			if (seconds == 60){
				seconds = 0;
				minutes++;
			}
			if (minutes < 10){
				timestr = "0" + minutes;
			} else if (minutes >= 60){
				timestr = "60";
			} else {
				timestr = minutes.ToString();
			}
			if (seconds < 10){
				timestr = timestr + (":0" + seconds);
			} else {
				timestr = timestr + (":" + seconds);
			}
			// Each tick checks at most one tier. With gold 1:30, at 1:31 tover becomes 1 and the
			// next ticks compare against silver. Once tover reaches 2, overtime stops the checks,
			// so times is never indexed past its two entries.
			if (!overtime){
				if (minutes == ((byte[]) times[tover])[0]){
					if (seconds > ((byte[]) times[tover])[1]){
						tover++;
						if (tover == 2){
							overtime = true;
						}
					}
				} else if (minutes > ((byte[]) times[tover])[0]){
					tover++;
					if (tover == 2){
						overtime = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Tier 0 earns goldbonus, tier 1 silverbonus, and tier 2 nobonus.
	/// </summary>
	public virtual void  CalcBonus (){
		if (tover == 0){
			curbonus = goldbonus;
		} else if (tover == 1){
			curbonus = silverbonus;
		} else {
			curbonus = nobonus;
		}
	}
	
	/// <summary>
	/// Fades the overlay out over 40 frames (40 × 0.025 = 1) and then marks the scene ready.
	/// </summary>
	public virtual IEnumerator  AppearScene (){
		var i  = 0;
		while (i < 40){
			mncolor.a = mncolor.a - 0.025f;
			yield return null;
			i++;
		}
		isReady = true;
	}
	
	/// <summary>
	/// Same fade in reverse, used before leaving the scene. isReady is cleared first so the overlay
	/// is drawn again.
	/// </summary>
	public virtual IEnumerator  DissapearScene (){
		isReady = false;
		var i  = 0;
		while (i < 40){
			mncolor.a = mncolor.a + 0.025f;
			yield return null;
			i++;
		}
	}
	
	/// <summary>
	/// Fades window id in over 20 frames (20 × 0.05 = 1). Id 0 is the briefing and freezes time. Id
	/// 1 is the result: it stops the timer by name and fixes the bonus before the window is drawn.
	/// </summary>
	public virtual IEnumerator  AppearWnd ( int id  ){
		wndcolors[id] = new Color(1f, 1f, 1f, 0f);
		if (id == 0){
			iswnd[0] = true;
			isbriffing = true;
			isGUI = true;
			Time.timeScale = 0;
		} else if (id == 1){
			this.audio.PlayOneShot(LvCmpSnd);
			StopCoroutine("Timer");
			CalcBonus();
			iswnd[1] = true;
			isresult = true;
			isGUI = true;
		}
		var i  = 0;
		while (i < 20){
			wndcolors[id].a = wndcolors[id].a + 0.05f;
			yield return null;
			i++;
		}
	}
	
	/// <summary>
	/// Fades window id out over 20 frames. Only after the fade does it clear the flags. For the
	/// result window it then loads the map scene.
	/// </summary>
	public virtual IEnumerator  DissapearWnd ( int id  ){
		wndcolors[id] = new Color(1f, 1f, 1f, 1f);
		var i  = 0;
		while (i < 20){
			wndcolors[id].a = wndcolors[id].a - 0.05f;
			yield return null;
			i++;
		}
		if (id == 0){
			isbriffing = false;
			isGUI = false;
		} else if (id == 1){
			isGUI = false;
			isresult = false;
			Application.LoadLevel("MapScreen");
		}
	}
	
	public virtual void  Update (){
		// Holding right Alt, right Shift and right Control together ends the level at once with
		// the current tier's bonus.
		if (Input.GetKey(KeyCode.RightAlt) && (Input.GetKey(KeyCode.RightShift) && (Input.GetKey(KeyCode.RightControl) && !isGUI))){
			StopCoroutine("Timer");
			CalcBonus();
			StartCoroutine_Auto(AppearWnd(1));
		}
		// Keys are read with GetKey, so holding F8 or F6 changes speed every frame. Steps are 0.01
		// below 0.2, 0.1 below 1, and 0.5 above that, with F8 stopping at 99. F7 resets the speed
		// to 1.
		if (Input.GetKey(KeyCode.F8) && !isGUI){
			if (!(Time.timeScale >= 0.2f)){
				Time.timeScale = Time.timeScale + 0.01f;
			} else if (!(Time.timeScale >= 1f)){
				Time.timeScale = Time.timeScale + 0.1f;
			} else if (!(Time.timeScale >= 99f)){
				Time.timeScale = Time.timeScale + 0.5f;
			}
		}
		if (Input.GetKey(KeyCode.F7) && !isGUI){
			Time.timeScale = 1;
		}
		if (Input.GetKey(KeyCode.F6) && !isGUI){
			if (!(Time.timeScale <= 1f)){
				Time.timeScale = Time.timeScale - 0.5f;
			} else if (!(Time.timeScale < 0.2f)){
				Time.timeScale = Time.timeScale - 0.1f;
			} else if (!(Time.timeScale < 0.02f)){
				Time.timeScale = Time.timeScale - 0.01f;
			}
		}
		// Escape closes the topmost shared window first (the reswnd window returns to the stwnd
		// window). With none open, it toggles the pause menu, pausing time and blocking input.
		// From an exit state it reopens the menu.
		if (Input.GetKeyDown(KeyCode.Escape) && (!isbriffing && !isresult)){
			if (shrdwnd.reswnd){
				shrdwnd.stwnd = true;
				shrdwnd.reswnd = false;
			} else if (shrdwnd.stwnd){
				shrdwnd.stwnd = false;
			} else if (shrdwnd.rwwnd){
				shrdwnd.rwwnd = false;
			} else if (shrdwnd.exwnd){
				shrdwnd.exwnd = false;
			} else if (!ismenu && !shrdwnd.reswnd && !shrdwnd.exwnd && !shrdwnd.stwnd && !isexitmap && !isexitstarscr){
				ismenu = true;
				Time.timeScale = 0;
				isGUI = true;
			} else if (ismenu && !shrdwnd.reswnd && !shrdwnd.exwnd && !shrdwnd.stwnd){
				ismenu = false;
				Time.timeScale = 1;
				isGUI = false;
			} else if (isexitstarscr){
				isexitstarscr = false;
				ismenu = true;
			} else if (isexitmap){
				isexitmap = false;
				ismenu = true;
			}
		}
	}
	
	/// <summary>
	/// Scatters 10 clouds across the sky. Then every 1 to 2 scaled seconds, with even odds, it adds
	/// one at the left edge (x = -400). Lower layers sit 10 units further down, and their base
	/// speed of 20–25 is divided by layer + 1, so they drift slower.
	/// </summary>
	public virtual IEnumerator  SpawnClouds (){
		Transform cloudmvs = null;
		var layer  = 0;
		var cloudid  = 0;
		var tempangles  = new Vector3(0, 0, 0);
		for (var n  = 0; n < 10; n++){
			layer = Random.Range(0, 3);
			cloudid = Random.Range(0, Clous.Length);
			cloudmvs = (Transform) Instantiate(Clous[cloudid], new Vector3(Random.Range(-400f, 300f), (-50) + (-10 * layer), Random.Range(-202, 185)), Clous[cloudid].rotation);
			cloudmvs.localScale = cloudmvs.localScale * Random.Range(0.7f, 1.2f);
			tempangles = cloudmvs.eulerAngles;
			tempangles.y = Random.Range(0f, 360f);
			cloudmvs.eulerAngles = tempangles;
			StartCoroutine_Auto(MoveCloud(cloudmvs, Random.Range(20f, 25f) / (layer + 1)));
		}
		while (true){
			if (Random.Range(0, 2) == 0){
				layer = Random.Range(0, 3);
				cloudid = Random.Range(0, Clous.Length);
				cloudmvs = (Transform) Instantiate(Clous[cloudid], new Vector3((-400), (-50) + (-10 * layer), Random.Range(-202, 185)), Clous[cloudid].rotation);
				cloudmvs.localScale = cloudmvs.localScale * Random.Range(0.7f, 1.2f);
				tempangles = cloudmvs.eulerAngles;
				tempangles.y = Random.Range(0f, 360f);
				cloudmvs.eulerAngles = tempangles;
				StartCoroutine_Auto(MoveCloud(cloudmvs, Random.Range(20f, 25f) / (layer + 1)));
			}
			yield return new WaitForSeconds(Random.Range(1f, 2f));
		}
	}
	
	/// <summary>
	/// Moves the cloud right by speed × scaled delta time each frame, so clouds stop while paused.
	/// It destroys the cloud once x reaches 500.
	/// </summary>
	public virtual IEnumerator  MoveCloud ( Transform tr  , float spd  ){
		while (true){
			if (!(tr.position.x < 500)){
				Destroy(tr.gameObject);
				yield break;
			}
			var tmpvec  = tr.position;
			tmpvec.x = tr.position.x + (spd * Time.deltaTime);
			tr.position = tmpvec;
			yield return null;
		}
	}
	
	/// <summary>
	/// Buttons are drawn as invisible GUI buttons, each followed by a texture at the same
	/// rectangle. Draw order sets layering: HUD first, then result, briefing and menu, and the fade
	/// overlay last so it covers everything while not ready.
	/// </summary>
	public virtual void  OnGUI (){
		GUI.depth = 10;
		GUI.skin = BrefingSkin;
		// Bottom-left corner button opens the pause menu, except during the briefing or result
		// window.
		if (GUI.Button(new Rect(0, Screen.height - (52), 150, 64), string.Empty)){
			if (!isbriffing){
				if (!isresult){
					this.audio.PlayOneShot(shrdwnd.ClkSnd);
					Time.timeScale = 0;
					ismenu = true;
					isGUI = true;
				}
			}
		}
		GUI.DrawTexture(new Rect(0, Screen.height - (52), 150, 64), account.makedTx[36]);
		GUI.DrawTexture(new Rect((Screen.width - (252)), 0, 252, 86), CreditsTx);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		GUI.DrawTexture(new Rect((Screen.width - (252)) + (67), 7, 177, 39), Creditsglass);
		// HUD shows the elapsed time and, while a medal is still reachable, that medal's icon and
		// time limit.
		if (isReady){
			Zeichnungsnummer(new Rect((Screen.width - (252)) + (48), 50, 90, 30), string.Empty + timestr, new Vector2(16f, 32f), ZahlFrb);
			if (tover == 0){
				GUI.DrawTexture(new Rect((Screen.width - (252)) + (135), 41, 120, 50), Creditsgold);
				Zeichnungsnummer(new Rect((Screen.width - (252)) + (149), 50, 90, 30), string.Empty + ((byte[]) times[0])[0] + ":" + ((byte[]) times[0])[1], new Vector2(16f, 32f), ZahlFrb);
			} else if (tover == 1){
				GUI.DrawTexture(new Rect((Screen.width - (252)) + (135), 41, 120, 50), Creditssilv);
				Zeichnungsnummer(new Rect((Screen.width - (252)) + (149), 50, 90, 30), string.Empty + ((byte[]) times[1])[0] + ":" + ((byte[]) times[1])[1], new Vector2(16f, 32f), ZahlFrb);
			}
		}
		if (isresult){
			GUI.color = wndcolors[1];
			GUI.DrawTexture(new Rect((Screen.width / 2) - (276), (Screen.height / 2) - (226), 552, 452), ResultTx);
			GUI.DrawTexture(new Rect((Screen.width / 2) - (130), (Screen.height / 2) - (218), 300, 40), account.makedTx[22]);
			GUI.DrawTexture(new Rect((Screen.width / 2) + (35), (Screen.height / 2) - (60), 100, 30), account.makedTx[34]);
			Zeichnungsnummer(new Rect((Screen.width / 2) + (135), (Screen.height / 2) - (60), 80, 30), timestr, new Vector2(15f, 30f), ZahlFrb);
			GUI.DrawTexture(new Rect((Screen.width / 2) + (35), (Screen.height / 2) - (5), 100, 30), account.makedTx[35]);
			Zeichnungsnummer(new Rect((Screen.width / 2) + (125), (Screen.height / 2) - (5), 110, 30), string.Empty + curbonus, new Vector2(15f, 30f), ZahlFrb);
			GUI.DrawTexture(new Rect((Screen.width / 2) - (10), (Screen.height / 2) + (57), 220, 30), account.makedTx[32]);
			// A new record is set only when the finish time is strictly lower than the saved one,
			// minutes first and then seconds. It is padded, written to the account and saved once,
			// guarded by chk.
			if (minutes < System.Convert.ToInt32(besttime[0])){
				if (!chk){
					chk = true;
					besttime[0] = string.Empty + minutes;
					besttime[1] = string.Empty + seconds;
					if (((string) besttime[0]).Length == 1){
					besttime[0] = "0" + (string) besttime[0];
					}
					if (((string) besttime[1]).Length == 1){
					besttime[1] = "0" + (string) besttime[1];
					}
					account.HS.BstTime[(int) lvlnfo.LevelId].times[0] = minutes;
					account.HS.BstTime[(int) lvlnfo.LevelId].times[1] = seconds;
					account.HS.BstTime[(int)lvlnfo.LevelId].name = account.lastaccount;
					account.HS.SaveBstTm("vdt");
				}
			} else if (minutes == System.Convert.ToInt32(besttime[0])){
				if (seconds < System.Convert.ToInt32(besttime[1])){
					if (!chk){
						chk = true;
						besttime[0] = string.Empty + minutes;
						besttime[1] = string.Empty + seconds;
						if (((string) besttime[0]).Length == 1){
					besttime[0] = "0" + (string) besttime[0];
					}
						if (((string) besttime[1]).Length == 1){
					besttime[1] = "0" + (string) besttime[1];
					}
						account.HS.BstTime[(int) lvlnfo.LevelId].times[0] = minutes;
						account.HS.BstTime[(int) lvlnfo.LevelId].times[1] = seconds;
						account.HS.BstTime[(int)lvlnfo.LevelId].name = account.lastaccount;
						account.HS.SaveBstTm("vdt");
					}
				}
			}
			Zeichnungsnummer(new Rect((Screen.width / 2) + (45), (Screen.height / 2) + (82), 100, 30), string.Empty + besttime[0] + ":" + besttime[1], new Vector2(15f, 30f), ZahlFrb);
			if (tover == 0){
				GUI.DrawTexture(new Rect((Screen.width / 2) - (230), (Screen.height / 2) - (80), 128, 128), ResultAwardgold);
			} else if (tover == 1){
				GUI.DrawTexture(new Rect((Screen.width / 2) - (230), (Screen.height / 2) - (80), 128, 128), ResultAwardsilver);
			}
			// iswnd[1] makes the rewards apply only once, even if the button is clicked again
			// during the fade-out.
			if (GUI.Button(new Rect((Screen.width / 2) - (91), (Screen.height / 2) + (128), 200, 80), string.Empty)){
				if (iswnd[1]){
					this.audio.PlayOneShot(shrdwnd.ClkSnd);
					iswnd[1] = false;
					account.Bonus = account.Bonus + curbonus;
					account.pass = true;
					account.passcount = curbonus;
					// Level availability value 1 means the level is unlocked but not yet beaten;
					// that case sets the account's change flags.
					if (account.Acc1.LevelAv[(int) account.lastlevel] == 1){
						account.ischange = true;
						if (account.lastlevel <= 51){
							account.ischangess = true;
						}
					}
					// Records the medal as availability 4 for gold, 3 for silver and 2 for none,
					// only ever raising the stored value.
					if (tover == 0){
						if (account.Acc1.LevelAv[(int) account.lastlevel] < 4){
							account.Acc1.LevelAv[(int) account.lastlevel] = 4;
						}
					} else if (tover == 1){
						if (account.Acc1.LevelAv[(int) account.lastlevel] < 3){
							account.Acc1.LevelAv[(int) account.lastlevel] = 3;
						}
					} else if (tover == 2){
						if (account.Acc1.LevelAv[(int) account.lastlevel] < 2){
							account.Acc1.LevelAv[(int) account.lastlevel] = 2;
						}
					}
					// These level numbers set the deadlock flag instead of moving on. Every other
					// level advances lastlevel and unlocks the next one if it was at 0.
					if (((((account.lastlevel == 51) || (account.lastlevel == 55)) || (account.lastlevel == 58)) || (account.lastlevel == 62)) || (account.lastlevel == 66)){
						account.deadlock = true;
					} else {
						account.lastlevel++;
						if (account.Acc1.LevelAv[(int) account.lastlevel] == 0){
							account.Acc1.LevelAv[(int) account.lastlevel] = 1;
						}
					}
					account.SaveAccount(account.lastaccount, account.accountsel);
					StartCoroutine_Auto(DissapearWnd(1));
				}
			}
			GUI.DrawTexture(new Rect((Screen.width / 2) - (91), (Screen.height / 2) + (128), 200, 80), account.makedTx[1]);
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		// Briefing window showing the level number (LevelId + 1), the no-medal, silver and gold
		// bonuses with their time limits, and the record time with its holder's name.
		if (isbriffing){
			GUI.color = wndcolors[0];
			GUI.Box(new Rect((Screen.width / 2) - (276), (Screen.height / 2) - (288), 552, 576), string.Empty);
			// The timer is started by name so that StopCoroutine("Timer") in AppearWnd and Update
			// can stop it.
			if (GUI.Button(new Rect((Screen.width / 2) - 97.5f, (Screen.height / 2) + (204), 200, 80), string.Empty)){
				if (iswnd[0]){
					this.audio.PlayOneShot(shrdwnd.ClkSnd);
					iswnd[0] = false;
					StartCoroutine("Timer");
					Time.timeScale = 1;
					StartCoroutine_Auto(DissapearWnd(0));
				}
			}
			GUI.DrawTexture(new Rect((Screen.width / 2) - 97.5f, (Screen.height / 2) + (204), 200, 80), account.makedTx[11]);
			GUI.DrawTexture(new Rect((Screen.width / 2) - (130), (Screen.height / 2) - (275), 300, 40), account.makedTx[20]);
			Zeichnungsnummer(new Rect((Screen.width / 2) - (170), (Screen.height / 2) - (275), 100, 40), string.Empty + (lvlnfo.LevelId + 1), new Vector2(16f, 32f), ZahlFrb);
			GUI.DrawTexture(new Rect((Screen.width / 2) + (120), (Screen.height / 2) - (35), 128, 128), ResultAwardgold);
			GUI.DrawTexture(new Rect((Screen.width / 2) - (64), (Screen.height / 2) - (35), 128, 128), ResultAwardsilver);
			Zeichnungsnummer(new Rect((Screen.width / 2) - (210), (Screen.height / 2) + (65), 100, 40), "+" + nobonus, new Vector2(16f, 32f), ZahlFrb);
			Zeichnungsnummer(new Rect((Screen.width / 2) - (50), (Screen.height / 2) - (55), 100, 40), string.Empty + ((byte[]) times[1])[0] + ":" + ((byte[]) times[1])[1], new Vector2(16f, 32f), ZahlFrb);
			Zeichnungsnummer(new Rect((Screen.width / 2) - (25), (Screen.height / 2) + (65), 100, 40), "+" + silverbonus, new Vector2(16f, 32f), ZahlFrb);
			Zeichnungsnummer(new Rect((Screen.width / 2) + (135), (Screen.height / 2) - (55), 100, 40), string.Empty + ((byte[]) times[0])[0] + ":" + ((byte[]) times[0])[1], new Vector2(16f, 32f), ZahlFrb);
			Zeichnungsnummer(new Rect((Screen.width / 2) + (160), (Screen.height / 2) + (65), 100, 40), "+" + goldbonus, new Vector2(16f, 32f), ZahlFrb);
			GUI.DrawTexture(new Rect((Screen.width / 2) - (265), (Screen.height / 2) + (152), 220, 30), account.makedTx[32]);
			Zeichnungsnummer(new Rect((Screen.width / 2) - (65), (Screen.height / 2) + (152), 100, 30), string.Empty + besttime[0] + ":" + besttime[1], new Vector2(16f, 32f), ZahlFrb);
			// Draws the name twice: a dark copy offset by 2 pixels as a shadow, then the number
			// colour on top, both keeping the window's fade alpha.
			GUI.color = new Color(0.2f, 0.2f, 0.2f, GUI.color.a);
			GUI.Label(new Rect((Screen.width / 2) + (67), (Screen.height / 2) + (152), 150, 30), (string) besttime[2]);
			GUI.color = new Color(ZahlFrb.r, ZahlFrb.g, ZahlFrb.b, GUI.color.a);
			GUI.Label(new Rect((Screen.width / 2) + (65), (Screen.height / 2) + (150), 150, 30), (string) besttime[2]);
			GUI.color = new Color(1f, 1f, 1f, 1f);
		}
		GUI.skin = BrefingSkin;
		// The pause menu is hidden while any shared window (stwnd, exwnd, reswnd) is open on top
		// of it.
		if (ismenu){
			if (!shrdwnd.stwnd){
				if (!shrdwnd.exwnd){
					if (!shrdwnd.reswnd){
						GUI.DrawTexture(new Rect((Screen.width / 2) - (194), (Screen.height / 2) - (264), 388, 528), Menu);
						GUI.DrawTexture(new Rect((Screen.width / 2) - (100), (Screen.height / 2) - (275), 200, 80), account.makedTx[36]);
						if (GUI.Button(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (120), 200, 80), string.Empty)){
							StartCoroutine_Auto(DissapearScene());
							this.audio.PlayOneShot(shrdwnd.ClkSnd);
							ismenu = false;
							isexitstarscr = true;
							Application.LoadLevel("StartScreen");
						}
						GUI.DrawTexture(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (120), 200, 80), account.makedTx[10]);
						if (GUI.Button(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (48), 200, 80), string.Empty)){
							StartCoroutine_Auto(DissapearScene());
							this.audio.PlayOneShot(shrdwnd.ClkSnd);
							ismenu = false;
							isexitmap = true;
							Application.LoadLevel("MapScreen");
						}
						GUI.DrawTexture(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (48), 200, 80), account.makedTx[13]);
						if (GUI.Button(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (191), 200, 80), string.Empty)){
							this.audio.PlayOneShot(shrdwnd.ClkSnd);
							ismenu = false;
							Time.timeScale = 1;
							isGUI = false;
						}
						GUI.DrawTexture(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) - (191), 200, 80), account.makedTx[4]);
						if (GUI.Button(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) + (24), 200, 80), string.Empty)){
							this.audio.PlayOneShot(shrdwnd.ClkSnd);
							shrdwnd.stwnd = true;
						}
						GUI.DrawTexture(new Rect((Screen.width * 0.5f) - 92, (Screen.height / 2) + (24), 200, 80), account.makedTx[14]);
						// Restores the time scale before reloading the level, because
						// Time.timeScale is global and carries over across scene loads.
						if (GUI.Button(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) + (96), 200, 80), string.Empty)){
							this.audio.PlayOneShot(shrdwnd.ClkSnd);
							Time.timeScale = 1;
							Application.LoadLevel("SorterMG");
						}
						GUI.DrawTexture(new Rect((Screen.width * 0.5f) - 101, (Screen.height / 2) + (96), 200, 80), account.makedTx[15]);
					}
				}
			}
		}
		if (!isReady){
			GUI.color = mncolor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backdrop);
		}
	}
	
	/// <summary>
	/// Draws text using digit textures instead of a font. Each character's position in
	/// "0123456789:/%+$" selects the texture, and glyphs are placed glyph.x apart. For "12:05" the
	/// textures are 1, 2, 10, 0 and 5. The previous GUI colour is restored afterwards.
	/// </summary>
	public virtual void  Zeichnungsnummer ( Rect area, string text, Vector2 glyph, Color color ){
		Color tmpclr = GUI.color;
		GUI.color = color;
		for (int i = 0; i < text.Length; i++)
			GUI.DrawTexture(new Rect(area.x + i * glyph.x, area.y, glyph.x, glyph.y), account.dgtstx["0123456789:/%+$".IndexOf(text[i])]);
		GUI.color = tmpclr;
	}
}
