/*
 * Runs a start screen: it links to a TTrdg account holder found in the scene, keeps a single
 * SharedWindows between the two, loads the account list from acc.dat and opens the last account.
 * Update scrolls the background layers as a parallax from horizontal input. OnGUI draws the
 * account, new-account and credits windows and a fade overlay. The boolean window flags here and
 * on shrdwnd decide which window shows and block input while any is open. Coroutines fade the
 * scene, dim ambient light, count the rank number and fly award items into slots; account data
 * files are named from folder, account name and list index.
 */
using System.Collections;
using System.IO;
using UnityEngine;

[System.Serializable]
public class StartScreen : MonoBehaviour
{
	private System.Exception e;
	public Texture2D WarWnd;
	public Texture2D GlsTx;
	public AudioClip ClkSnd;
	public GUISkin gSkin;
	public GUISkin GzSkin;
	public GUIStyle VoidStyle;
	private int strheight = 30;
	private int btwidth = 130;
	private int btheight = 50;
	private int stepheight = 20;
	private int stepwidth = 30;
	private int bxwidth = 260;
	private int bxheight = 300;
	private int crwndwidth = 300;
	private int crwndheight = 400;
	private int acwndwidth = 408;
	private int acwndheight = 512;
	private Resolution trueres;
	public bool acwnd;
	public bool exwnd;
	public bool rwwnd;
	public bool crwnd;
	public bool enteracc;
	public bool isawbkbt;
	public bool ismvav = true;
	public bool isaccexist;
	public bool isaccdelete;
	private Vector2 scrollViewVector = new Vector2(20f, 0f);
	public Color txtfrb = new Color(1f, 1f, 1f, 1f);
	public GUIStyle FontShdStyle;
	public Texture2D ldtx;
	public Texture2D backdrop;
	private Color mncolor = new Color(1f, 1f, 1f, 1f);
	private bool isReady;
	private bool isLoading;
	public Transform AccountName;
	private Vector2 AccNm;
	public Transform[] Chngtr;
	private GameObject starssp;
	private GameObject starssp1;
	private GameObject starsst1;
	private GameObject starsst2;
	private GameObject starsst3;
	private float starsposx;
	private float psx;
	private Vector3[] layersspos;
	public Transform[] layers;
	public Transform flag;
	private Vector3 flagpos;
	/// <summary>
	/// Replaced by LoadAccountsList and rebuilt from tempaccountsarr after every add or remove, so
	/// the two stay in step index by index.
	/// </summary>
	private string[] accountsarr = new string[] { "default" };
	private UnityScript.Lang.Array tempaccountsarr = new UnityScript.Lang.Array();
	/// <summary>
	/// Minus one means nothing is selected. It is set from the list file, by clicking a name, or to
	/// the last index when an account is created.
	/// </summary>
	private int accountsel = -1;
	private int curaccountsel;
	public string lastaccount = "default";
	private string tempaccount = string.Empty;
	private string newaccount = string.Empty;
	private string newbkaccount = string.Empty;
	private bool isPersist;
	private string checkstring;
	private string bkslshchr = "\\";
	public bool iscrash;
	public UnityScript.Lang.Array ItemArr = new UnityScript.Lang.Array();
	private int itemcount;
	public int startcount;
	public Transform tAward;
	private Transform tmpItem;
	public bool ischk;
	public Texture2D[] AwdTx;
	public Texture2D[] SAwdTx;
	public Renderer Awrdbt;
	public Transform TSatel;
	private Transform CSatel;
	private Transform CSatel2;
	public string[] Awdtxt;
	public GUIText AwdGTxt;
	public Transform[] AwdRollArrows;
	public Transform Rangetxt;
	public Transform RangeShdtxt;
	public Color Rangetxtclr = new Color(1f, 1f, 1f, 1f);
	public MeshSelect msflag;
	public ParticleEmitter SignParticle;
	public Renderer[] AwdRam;
	public GUIStyle AccWnd;
	public Texture2D NAccTx;
	public Texture2D EditTx;
	public Texture2D NAcBt;
	public TTrdg accinfo;
	public SharedWindows shrdwnd;

	/// <summary>
	/// The account link and shared window are resolved first because the audio volume, Awdtxt and
	/// StartSetUp all read accinfo.
	/// </summary>
	public virtual void Awake()
	{
		Screen.showCursor = false;
		Application.runInBackground = false;
		QualitySettings.IncreaseLevel();
		accinfo = (TTrdg)FindObjectOfType(typeof(TTrdg));
		if (!accinfo)
			print("No Link To Account");
		// If accinfo already holds a SharedWindows from an earlier load, this scene's copy is
		// destroyed and the stored one is reused.
		if (!accinfo.sharedWnd)
		{
			accinfo.sharedWnd = shrdwnd;
		}
		else
		{
			Destroy(shrdwnd.gameObject);
			shrdwnd = accinfo.sharedWnd;
		}
		audio.volume = accinfo.sndvol;
		// Start positions are kept so Update can place each layer as an offset from where it
		// began, instead of adding up movement each frame.
		layersspos = new Vector3[layers.Length];
		for (int a = 0; a < layers.Length; a++)
			layersspos[a] = layers[a].position;
		flagpos = flag.transform.position;
		starssp = GameObject.FindWithTag("StScrSt");
		starssp1 = GameObject.FindWithTag("StScrSt1");
		starsst1 = GameObject.FindWithTag("MpScrSt1");
		starsst2 = GameObject.FindWithTag("MpScrSt2");
		starsst3 = GameObject.FindWithTag("MpScrSt3");
		// The star groups are found by tag and may be absent. Start-screen groups are shown and
		// map-screen groups hidden; starsposx from the first group is also used for starssp1 in
		// Update.
		if (starssp)
		{
			starssp.GetComponent<CombineChildren>().Visibility(true);
			starsposx = starssp.transform.position.x;
		}
		if (starssp1)
			starssp1.GetComponent<CombineChildren>().Visibility(true);
		if (starsst1)
			starsst1.GetComponent<CombineChildren>().Visibility(false);
		if (starsst2)
			starsst2.GetComponent<CombineChildren>().Visibility(false);
		if (starsst3)
			starsst3.GetComponent<CombineChildren>().Visibility(false);
		Awdtxt = accinfo.LL.Awdtxt;
		StartSetUp();
		msflag.ChangeTxt(lastaccount);
		SysWrapper.lvld = 0;
	}

	/// <summary>
	/// Forty steps of 0.025 lower the overlay alpha by 1.0 in total, taking at least 0.4 s.
	/// timeScale is set to 1 first because WaitForSeconds runs on scaled time and would never
	/// finish after DissapearScene leaves it at 0. isReady lets OnGUI drop the backdrop and lets
	/// Update allow parallax.
	/// </summary>
	public virtual IEnumerator AppearScene()
	{
		Time.timeScale = 1f;
		for (int i = 0; i < 40; i++)
		{
			mncolor.a -= 0.025f;
			yield return new WaitForSeconds(0.01f);
		}
		isReady = true;
	}

	/// <summary>
	/// Mirror of AppearScene: input is blocked at once, the overlay rises to full alpha, then time
	/// is frozen.
	/// </summary>
	public virtual IEnumerator DissapearScene()
	{
		isReady = false;
		for (int i = 0; i < 40; i++)
		{
			mncolor.a += 0.025f;
			yield return new WaitForSeconds(0.01f);
		}
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Lowers each ambient channel by 40 × 0.025 = 1.0 and raises it by the same amount, so the
	/// light ends where it began unless something else changes it meanwhile.
	/// </summary>
	public virtual IEnumerator ResolutionFlip()
	{
		for (int i = 0; i < 40; i++)
		{
			Color ambient = RenderSettings.ambientLight;
			ambient.r -= 0.025f;
			ambient.g -= 0.025f;
			ambient.b -= 0.025f;
			ambient.a -= 0.025f;
			RenderSettings.ambientLight = ambient;
			yield return new WaitForSeconds(0.01f);
		}
		for (int i = 0; i < 40; i++)
		{
			Color ambient = RenderSettings.ambientLight;
			ambient.r += 0.025f;
			ambient.g += 0.025f;
			ambient.b += 0.025f;
			ambient.a += 0.025f;
			RenderSettings.ambientLight = ambient;
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// The fade is started by name so ButtonClick can stop it with StopCoroutine("AppearScene"),
	/// which only works for coroutines started by string. psx is reset so the parallax begins
	/// centred.
	/// </summary>
	public virtual void Start()
	{
		shrdwnd.GatherAudioSource();
		shrdwnd.ResetCursor();
		Input.ResetInputAxes();
		psx = 0f;
		StartCoroutine("AppearScene");
		tempaccount = lastaccount;
		StartCoroutine_Auto(VisualChanges());
	}

	/// <summary>
	/// When the list file is missing or empty, LoadAccountsList sets iscrash. Loading the last
	/// account is then skipped and OnGUI opens the new-account window. GUI positions are scaled to
	/// 800×600 when windowed, otherwise to the stored resolution.
	/// </summary>
	public virtual void StartSetUp()
	{
		LoadAccountsList();
		if (!iscrash)
		{
			tempaccount = lastaccount;
			accinfo.LoadAccount(lastaccount, checked((byte)accountsel));
		}
		if (!accinfo.tglfullscr)
			shrdwnd.guicust.RescalePositions(800, 600);
		else
			shrdwnd.guicust.RescalePositions(accinfo.curres.width, accinfo.curres.height);
		StartCoroutine_Auto(VisualChanges());
	}

	/// <summary>
	/// Showing enables the four frame renderers and hides the rank text. It fades the button out
	/// and the frames in at 3 alpha per second (about a third of a second), then snaps to exact
	/// values and starts StartShow. Hiding first destroys the items and satellite that StartShow
	/// made, then runs the reverse fade. Both loops test only AwdRam[0]'s alpha.
	/// </summary>
	public virtual IEnumerator ShowAwards(bool isShow)
	{
		float speed = 3f;
		Color color;
		if (isShow)
		{
			for (int r = 0; r < 4; r++)
				AwdRam[r].enabled = true;
			Rangetxt.renderer.enabled = false;
			RangeShdtxt.renderer.enabled = false;
			while (AwdRam[0].material.color.a < 1f)
			{
				color = Awrdbt.material.color;
				color.a = Awrdbt.material.color.a - Time.deltaTime * speed;
				Awrdbt.material.color = color;
				for (int r = 0; r < 4; r++)
				{
					color = AwdRam[r].material.color;
					color.a = AwdRam[r].material.color.a + Time.deltaTime * speed;
					AwdRam[r].material.color = color;
				}
				yield return null;
			}
			for (int r = 0; r < 4; r++)
			{
				color = AwdRam[r].material.color;
				color.a = 1f;
				AwdRam[r].material.color = color;
			}
			color = Awrdbt.material.color;
			color.a = 0f;
			Awrdbt.material.color = color;
			AwdRollArrows[0].gameObject.active = true;
			AwdRollArrows[1].gameObject.active = true;
			AwdRollArrows[0].renderer.enabled = true;
			AwdRollArrows[1].renderer.enabled = true;
			AwdGTxt.enabled = true;
			StartCoroutine_Auto(StartShow());
			isawbkbt = true;
		}
		else
		{
			for (int i = 0; i < ItemArr.length; i++)
				Destroy(((Transform)ItemArr[i]).gameObject);
			ItemArr.Clear();
			Destroy(CSatel.gameObject);
			Rangetxt.renderer.enabled = true;
			RangeShdtxt.renderer.enabled = true;
			AwdRollArrows[0].gameObject.active = false;
			AwdRollArrows[1].gameObject.active = false;
			AwdRollArrows[0].renderer.enabled = false;
			AwdRollArrows[1].renderer.enabled = false;
			AwdGTxt.text = string.Empty;
			AwdGTxt.enabled = false;
			while (AwdRam[0].material.color.a > 0f)
			{
				color = Awrdbt.material.color;
				color.a = Awrdbt.material.color.a + Time.deltaTime * speed;
				Awrdbt.material.color = color;
				for (int r = 0; r < 4; r++)
				{
					color = AwdRam[r].material.color;
					color.a = AwdRam[r].material.color.a - Time.deltaTime * speed;
					AwdRam[r].material.color = color;
				}
				yield return null;
			}
			for (int r = 0; r < 4; r++)
			{
				color = AwdRam[r].material.color;
				color.a = 0f;
				AwdRam[r].material.color = color;
			}
			color = Awrdbt.material.color;
			color.a = 1f;
			Awrdbt.material.color = color;
			for (int r = 0; r < 4; r++)
				AwdRam[r].enabled = false;
			rwwnd = false;
		}
	}

	/// <summary>
	/// Items are stored as Transforms, so each lookup fetches the TAward component again.
	/// </summary>
	private TAward AwardAt(int index)
	{
		return ((Transform)ItemArr[index]).GetComponent<TAward>();
	}

	/// <summary>
	/// The template's id and Opened are set before each Instantiate, so every copy starts with its
	/// own index and unlock state from RewardAv. Positions start at i + 1, giving 1 to 12.
	/// </summary>
	public virtual IEnumerator StartShow()
	{
		itemcount = 12;
		startcount = itemcount;
		TAward template = tAward.GetComponent<TAward>();
		template.ResToDef();
		CSatel = (Transform)Instantiate(TSatel, new Vector3(transform.position.x, 80f, transform.position.z - 25f), TSatel.rotation);
		SatelliteCril satellite = CSatel.GetComponent<SatelliteCril>();
		satellite.wid = 60f;
		satellite.hid = 15f;
		satellite.id = 2;
		satellite.StartCrl();
		int i;
		for (i = 0; i < itemcount; i++)
		{
			template.id = (byte)i;
			TAward.ctrl = this;
			if (accinfo.Acc1.RewardAv[i])
				template.Opened = true;
			else
				template.Opened = false;
			tmpItem = (Transform)Instantiate(tAward, new Vector3(transform.position.x, 80f, transform.position.z), tAward.rotation);
			ItemArr.Add(tmpItem);
			AwardAt(i).pos = i + 1;
			AwardAt(i).RdyNt(true);
		}
		// With fewer than seven items the row is centred on slot 4. The subtraction is halved in
		// integers before the float conversion. For five items tmpf = 2, so positions run 2 to 6;
		// for four items tmpf = 1, so they run 3 to 6.
		if (ItemArr.length < 7)
		{
			float tmpf = (ItemArr.length - 1) / 2;
			AwardAt(0).pos = (int)(4 - Mathf.Floor(tmpf));
			for (i = 1; i < ItemArr.length; i++)
				AwardAt(i).pos = AwardAt(i - 1).pos + 1;
		}
		else
		{
			startcount = 7;
		}
		// Items are launched one at a time. After each launch the loop waits until ischk is raised
		// (TAward.ctrl points items back here) or startcount reaches zero. Clearing ischk means
		// one signal releases one item, and once startcount is zero or below the rest launch
		// without waiting.
		if (ItemArr.length > 0)
		{
			TAward.length = ItemArr.length;
			for (i = 0; i < ItemArr.length; i++)
			{
				if (i <= 6)
					AwardAt(i).RdyNt(false);
				AwardAt(i).StartCoroutine(AwardAt(i).MoveToPos(true));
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
							break;
						yield return null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Slot 4 is the centre, and clicking it does nothing. A higher slot shifts every item back by
	/// st − 4 with wraparound. For example, with 12 items and st = 6 the shift is 2: pos 1 gives
	/// −1, which becomes 12 − 1 = 11, and pos 2 becomes 12. A lower slot shifts forward by 4 − st.
	/// The byte casts cannot go negative because st is past 4 on each side.
	/// </summary>
	public virtual void MoveTo(byte st)
	{
		bool forward;
		int b;
		if (st > 4)
		{
			st = checked((byte)(st - 4));
			forward = true;
		}
		else if (st < 4)
		{
			st = checked((byte)(4 - st));
			forward = false;
		}
		else
		{
			return;
		}
		if (forward)
		{
			for (int g = 0; g < ItemArr.length; g++)
			{
				TAward award = AwardAt(g);
				award.isActive = false;
				if (award.pos - st < 1)
					award.pos = ItemArr.length - Mathf.Abs(award.pos - st);
				else
					award.pos = award.pos - st;
				award.StartCoroutine(award.MoveToPos(true));
			}
		}
		else
		{
			for (int g = 0; g < ItemArr.length; g++)
			{
				TAward award = AwardAt(g);
				award.isActive = false;
				// Forward wrap with 12 items and st = 1 (shift 3): pos 11 gives 14, past the
				// count, so b = 12 − 11 − 3 = −2 and the new pos is 2.
				if (award.pos + st > 7 && award.pos <= 7)
				{
					if (award.pos + st <= ItemArr.length)
					{
						award.pos = award.pos + st;
					}
					else
					{
						b = ItemArr.length - award.pos - st;
						award.pos = Mathf.Abs(b);
					}
				}
				else if (award.pos > 7)
				{
					if (award.pos + st <= ItemArr.length)
					{
						award.pos = award.pos + st;
					}
					else
					{
						b = ItemArr.length - award.pos - st;
						award.pos = Mathf.Abs(b);
					}
				}
				else
				{
					award.pos = award.pos + st;
				}
				award.StartCoroutine(award.MoveToPos(false));
			}
		}
	}

	/// <summary>
	/// Scenery pieces in Chngtr are swapped depending on whether LevelAv[0] and LevelAv[4] are 2 or
	/// more.
	/// </summary>
	public virtual IEnumerator VisualChanges()
	{
		int cmplv = 0;
		if (accinfo.Acc1.LevelAv[0] >= 2)
		{
			Chngtr[0].renderer.enabled = false;
			Chngtr[4].renderer.enabled = false;
			Chngtr[5].renderer.enabled = false;
			Chngtr[6].renderer.enabled = false;
			Chngtr[1].renderer.enabled = true;
		}
		else
		{
			Chngtr[0].renderer.enabled = true;
			Chngtr[4].renderer.enabled = true;
			Chngtr[5].renderer.enabled = true;
			Chngtr[6].renderer.enabled = true;
			Chngtr[1].renderer.enabled = false;
		}
		if (accinfo.Acc1.LevelAv[4] >= 2)
		{
			Chngtr[2].renderer.enabled = true;
			Chngtr[3].renderer.enabled = true;
		}
		else
		{
			Chngtr[2].renderer.enabled = false;
			Chngtr[3].renderer.enabled = false;
		}
		// Counts leading levels with a value of 2 or more, stopping at the first that is 1 or
		// less, up to 52. The rank shown is 5200 − count × 100: three levels give 4900 and all 52
		// give 0.
		for (int i = 0; i < 52; i++)
		{
			if (accinfo.Acc1.LevelAv[i] <= 1)
				break;
			cmplv++;
		}
		// The render queue rises by one on every call of this coroutine.
		Rangetxt.renderer.material.renderQueue = Rangetxt.renderer.material.renderQueue + 1;
		Rangetxt.renderer.material.color = Rangetxtclr;
		TextMesh rangeText = Rangetxt.GetComponent<TextMesh>();
		TextMesh rangeShadowText = RangeShdtxt.GetComponent<TextMesh>();
		// The flag is cleared first so the countdown plays once per change. It counts from dest +
		// 100 down to dest + 1 every 0.016 s, about 1.6 s in all, with particles on, then shows
		// the final value.
		if (accinfo.ischangess)
		{
			accinfo.ischangess = false;
			int dest = 5200 - cmplv * 100;
			int stpos = dest + 100;
			SignParticle.emit = true;
			while (stpos > dest)
			{
				rangeText.text = stpos.ToString();
				rangeShadowText.text = stpos.ToString();
				stpos--;
				yield return new WaitForSeconds(0.016f);
			}
			rangeText.text = (5200 - cmplv * 100).ToString();
			rangeShadowText.text = (5200 - cmplv * 100).ToString();
			SignParticle.emit = false;
			yield break;
		}
		rangeText.text = (5200 - cmplv * 100).ToString();
		rangeShadowText.text = (5200 - cmplv * 100).ToString();
	}

	/// <summary>
	/// Each Escape press closes one window in the order checked. Leaving the name-taken message
	/// returns to name entry, and the exit window opens only when nothing else is open.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (shrdwnd.reswnd)
			{
				shrdwnd.reswnd = false;
				shrdwnd.stwnd = true;
			}
			else if (shrdwnd.stwnd)
				shrdwnd.stwnd = false;
			else if (shrdwnd.rwwnd)
				shrdwnd.rwwnd = false;
			else if (crwnd)
				crwnd = false;
			else if (shrdwnd.exwnd)
				shrdwnd.exwnd = false;
			else if (enteracc)
				enteracc = false;
			else if (isaccdelete)
				isaccdelete = false;
			else if (isaccexist)
			{
				isaccexist = false;
				enteracc = true;
			}
			else if (!shrdwnd.exwnd && !crwnd && !shrdwnd.rwwnd && !shrdwnd.stwnd && !acwnd && !shrdwnd.reswnd && !enteracc && !rwwnd && !iscrash && !isaccexist)
				shrdwnd.exwnd = true;
		}
		if (!acwnd && !shrdwnd.stwnd && !shrdwnd.rwwnd && !crwnd && !shrdwnd.exwnd && !shrdwnd.reswnd && !enteracc && isReady && !rwwnd && ismvav && !iscrash && !isaccexist && !shrdwnd.isexit)
		{
			// psx follows the horizontal axis at 15 units per second, clamped to ±90. Each layer
			// is offset from its start by psx times its own factor; layer 3 at 0.32 moves at most
			// 28.8 units.
			psx += Input.GetAxis("Horizontal") * Time.deltaTime * 15;
			psx = Mathf.Clamp(psx, -90f, 90f);
			Vector3 position;
			position = layers[3].position;
			position.x = layersspos[3].x - psx * 0.32f;
			layers[3].position = position;
			position = layers[2].position;
			position.x = layersspos[2].x - psx * 0.25f;
			layers[2].position = position;
			position = layers[1].position;
			position.x = layersspos[1].x - psx * 0.125f;
			layers[1].position = position;
			position = layers[0].position;
			position.x = layersspos[0].x - psx * 0.0625f;
			layers[0].position = position;
			position = layers[4].position;
			position.x = layersspos[4].x - psx * 0.025f;
			layers[4].position = position;
			position = layers[5].position;
			position.x = layersspos[5].x - psx * 0.045f;
			layers[5].position = position;
			position = starssp.transform.position;
			position.x = starsposx - psx * 0.03125f;
			starssp.transform.position = position;
			position = starssp1.transform.position;
			position.x = starsposx - psx * 0.015f;
			starssp1.transform.position = position;
			position = flag.position;
			position.x = flagpos.x - psx * 0.25f;
			flag.position = position;
		}
		else
		{
			// Clearing axes while a window is open stops held input from jumping the layers once
			// it closes.
			Input.ResetInputAxes();
		}
	}

	/// <summary>
	/// Ignored while any window is open. Id 0 passes lastaccount to accinfo, undoes the quality
	/// increase from Awake and loads MapScreen; id 1 sets shrdwnd.stwnd.
	/// </summary>
	public virtual void ButtonClick(int id)
	{
		if (!acwnd && !shrdwnd.stwnd && !shrdwnd.rwwnd && !crwnd && !shrdwnd.exwnd && !shrdwnd.reswnd && !enteracc && !shrdwnd.isexit && !rwwnd)
		{
			if (id == 0)
			{
				StopCoroutine("AppearScene");
				accinfo.lastaccount = lastaccount;
				QualitySettings.DecreaseLevel();
				Application.LoadLevel("MapScreen");
			}
			else if (id == 1)
			{
				shrdwnd.stwnd = true;
			}
		}
	}

	/// <summary>
	/// Windows 2, 3 and 4 have distinct ids. Since &amp;&amp; binds tighter than ||, window 3 shows
	/// for enteracc, for isaccexist, or for iscrash only while the account window is closed. The
	/// backdrop is drawn last so the fade covers everything.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = gSkin;
		if (acwnd)
		{
			GUI.skin.window = AccWnd;
			GUI.Window(2, new Rect(Screen.width / 2 - acwndwidth / 2, Screen.height / 2 - acwndheight / 2, acwndwidth, acwndheight), AcWnd, string.Empty);
		}
		if (enteracc || isaccexist || iscrash && !acwnd)
		{
			GUI.skin.window = AccWnd;
			GUI.Window(3, new Rect(Screen.width / 2 - bxwidth / 2, Screen.height / 2 - bxheight / 2, bxwidth, bxheight), NAccWnd, string.Empty);
		}
		if (crwnd)
			GUI.Window(4, new Rect(Screen.width / 2 - crwndwidth / 2, Screen.height / 2 - crwndheight / 2, crwndwidth, crwndheight), CrWnd, "Credits");
		if (isawbkbt)
		{
			// Buttons here have empty captions and a texture drawn over the same rectangle, so the
			// image marks the clickable area; the same pattern recurs in the windows below.
			if (GUI.Button(new Rect(Screen.width * 0.5f - 101f, Screen.height * 0.5f + 100f, 200f, 80f), string.Empty))
			{
				audio.PlayOneShot(ClkSnd);
				isawbkbt = false;
				StartCoroutine_Auto(ShowAwards(false));
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101f, Screen.height * 0.5f + 100f, 200f, 80f), accinfo.makedTx[4], ScaleMode.StretchToFill, true, 0f);
		}
		if (!isReady)
		{
			GUI.color = mncolor;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), backdrop, ScaleMode.StretchToFill, true, 0f);
		}
	}

	/// <summary>
	/// Names are limited to 15 characters and compared exactly, case included. A taken name shows a
	/// message, and the next press returns to entry. A free name opens the account window with
	/// tempaccount set to a name not yet in the list, so confirming there takes the create branch.
	/// </summary>
	public virtual void NAccWnd(int windowID)
	{
		if (isaccexist)
			GUI.Label(new Rect(30f, 80f, 200f, 60f), "This name is already taken");
		else
		{
			GUI.DrawTexture(new Rect(30f, 10f, 200f, 40f), NAccTx, ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(new Rect(20f, 90f, 220f, 60f), EditTx, ScaleMode.StretchToFill, true, 0f);
			newaccount = GUI.TextField(new Rect(30f, 100f, 200f, 40f), newaccount, 15);
		}
		if (GUI.Button(new Rect(40f, 200f, 180f, 80f), string.Empty))
		{
			audio.PlayOneShot(ClkSnd);
			if (isaccexist)
			{
				isaccexist = false;
				enteracc = true;
			}
			else
			{
				enteracc = false;
				for (int a = 0; a < accountsarr.Length; a++)
				{
					if (newaccount == accountsarr[a])
						isaccexist = true;
				}
				if (!isaccexist)
				{
					tempaccount = newaccount;
					acwnd = true;
				}
			}
		}
		GUI.DrawTexture(new Rect(40f, 200f, 180f, 80f), accinfo.makedTx[1], ScaleMode.StretchToFill, true, 0f);
	}

	/// <summary>
	/// The name is drawn twice, 2 pixels apart, dark first and then in txtfrb, to give a shadow.
	/// Nothing else is drawn while the exit window is up.
	/// </summary>
	public virtual void AcWnd(int windowID)
	{
		GUI.DrawTexture(new Rect(104f, 10f, 200f, 40f), accinfo.makedTx[17], ScaleMode.StretchToFill, true, 0f);
		GUI.color = new Color(0.1f, 0.1f, 0.1f, 1f);
		GUI.Label(new Rect(56f, 72f, 300f, 50f), tempaccount);
		GUI.color = txtfrb;
		GUI.Label(new Rect(54f, 70f, 300f, 50f), tempaccount);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (shrdwnd.exwnd)
			return;
		int a;
		if (!isaccdelete)
		{
			GUI.skin = GzSkin;
			// The content height uses strheight (30) per entry while rows are placed every 25
			// pixels.
			scrollViewVector = GUI.BeginScrollView(new Rect(20f, 135f, acwndwidth - 40, acwndheight - 300), scrollViewVector, new Rect(20f, 0f, 100f, strheight * accountsarr.Length));
			GUI.skin.button = VoidStyle;
			GUI.color = txtfrb;
			for (a = 0; a < accountsarr.Length; a++)
			{
				if (GUI.Button(new Rect(20f, a * 25, 330f, 30f), accountsarr[a]))
				{
					audio.PlayOneShot(ClkSnd);
					accountsel = a;
					tempaccount = accountsarr[a];
				}
			}
			GUI.color = new Color(1f, 1f, 1f, 1f);
			GUI.EndScrollView();
			GUI.skin = gSkin;
			// Delete is offered only when the list has names and one is chosen.
			if (tempaccountsarr.length > 0 && tempaccount != string.Empty)
			{
				if (GUI.Button(new Rect(20f, 354f, 180f, 80f), string.Empty))
				{
					audio.PlayOneShot(ClkSnd);
					isaccdelete = true;
				}
				GUI.DrawTexture(new Rect(20f, 354f, 180f, 80f), accinfo.makedTx[2], ScaleMode.StretchToFill, true, 0f);
			}
			if (tempaccount != string.Empty)
			{
				if (GUI.Button(new Rect(110f, 427f, 180f, 80f), string.Empty))
				{
					audio.PlayOneShot(ClkSnd);
					isPersist = false;
					for (a = 0; a < accountsarr.Length; a++)
					{
						if (tempaccount == accountsarr[a])
							isPersist = true;
					}
					// An existing name loads that account by index and saves settings through
					// SvSt. A new name is appended, selected as the last index and written out
					// with fresh account data. Either way the resolution is reset if the account's
					// stored mode differs from the screen. The cursor follows tglcursor, the light
					// dips, iscrash clears and the scenery refreshes.
					if (isPersist)
					{
						lastaccount = tempaccount;
						msflag.ChangeTxt(lastaccount);
						SaveAccountsList();
						accinfo.LoadAccount(lastaccount, checked((byte)accountsel));
						shrdwnd.GatherAudioSource();
						accinfo.SvSt();
					}
					else
					{
						lastaccount = tempaccount;
						msflag.ChangeTxt(lastaccount);
						tempaccountsarr.Add(lastaccount);
						accountsarr = (string[])tempaccountsarr.ToBuiltin(typeof(string));
						accountsel = accountsarr.Length - 1;
						SaveAccountsList();
						accinfo.NewAccount();
						accinfo.SaveAccount(lastaccount, checked((byte)accountsel));
						accinfo.lastaccount = lastaccount;
					}
					if (accinfo.tglfullscr != Screen.fullScreen || accinfo.curres.width != Screen.currentResolution.width || accinfo.curres.height != Screen.currentResolution.height)
						shrdwnd.ResetResolution();
					if (accinfo.tglcursor)
						Screen.showCursor = false;
					else
						Screen.showCursor = true;
					StartCoroutine_Auto(ResolutionFlip());
					acwnd = false;
					iscrash = false;
					StartCoroutine_Auto(VisualChanges());
				}
				GUI.DrawTexture(new Rect(110f, 427f, 180f, 80f), accinfo.makedTx[1], ScaleMode.StretchToFill, true, 0f);
			}
			// GUI.Button is tested first, so a click is consumed even when the list already holds
			// more than 15 names and nothing happens.
			if (GUI.Button(new Rect(210f, 354f, 180f, 80f), string.Empty) && accountsarr.Length <= 15)
			{
				audio.PlayOneShot(ClkSnd);
				newaccount = string.Empty;
				acwnd = false;
				enteracc = true;
			}
			GUI.DrawTexture(new Rect(210f, 354f, 180f, 80f), accinfo.makedTx[0], ScaleMode.StretchToFill, true, 0f);
		}
		// After deleting a file, the files of later accounts are renamed down by one index so each
		// name's number again equals its list position. With A0, B1, C2, deleting B removes B1 and
		// moves C2 to C1. The first remaining account is then selected; if none remain, the empty
		// list saved here makes the next load set iscrash.
		if (isaccdelete)
		{
			GUI.DrawTexture(new Rect(3f, 130f, 402f, 238f), WarWnd, ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(new Rect(120f, 125f, 180f, 80f), accinfo.makedTx[2], ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(new Rect(30f, 220f, 350f, 40f), accinfo.makedTx[29], ScaleMode.StretchToFill, true, 0f);
			if (GUI.Button(new Rect(15f, 280f, 180f, 80f), string.Empty))
			{
				if (accountsel >= 0 && accountsel < accountsarr.Length)
				{
					audio.PlayOneShot(ClkSnd);
					FileInfo b = new FileInfo(accinfo.Folder + tempaccountsarr[accountsel] + accountsel + ".dat");
					b.Delete();
					tempaccountsarr.RemoveAt(accountsel);
					tempaccount = string.Empty;
					accountsarr = (string[])tempaccountsarr.ToBuiltin(typeof(string));
					if (accountsarr.Length > 0)
					{
						if (accountsel < accountsarr.Length)
						{
							for (a = accountsel; a < accountsarr.Length; a++)
								File.Move(accinfo.Folder + tempaccountsarr[a] + (a + 1) + ".dat", accinfo.Folder + tempaccountsarr[a] + a + ".dat");
						}
						accountsel = 0;
						lastaccount = accountsarr[0];
						tempaccount = lastaccount;
						accinfo.lastaccount = lastaccount;
					}
					SaveAccountsList();
				}
				else
				{
					tempaccount = string.Empty;
				}
				isaccdelete = false;
			}
			GUI.DrawTexture(new Rect(15f, 280f, 180f, 80f), accinfo.makedTx[1], ScaleMode.StretchToFill, true, 0f);
			if (GUI.Button(new Rect(205f, 280f, 180f, 80f), string.Empty))
			{
				audio.PlayOneShot(ClkSnd);
				isaccdelete = false;
			}
			GUI.DrawTexture(new Rect(205f, 280f, 180f, 80f), accinfo.makedTx[3], ScaleMode.StretchToFill, true, 0f);
		}
	}

	public virtual void CrWnd(int windowID)
	{
		GUI.Label(new Rect(20f, 50f, crwndwidth - 30, crwndheight - 60), "This Game Are Made By Firma !!! ");
		if (GUI.Button(new Rect(crwndwidth / 2 - btwidth / 2, crwndheight - (btheight + stepheight), btwidth, btheight), "Back"))
		{
			audio.PlayOneShot(ClkSnd);
			crwnd = false;
		}
	}

	/// <summary>
	/// Layout: last account, selected index, name count, then one name per line. LoadAccountsList
	/// reads the same order. Errors are only printed, and the writer is closed in finally.
	/// </summary>
	public virtual void SaveAccountsList()
	{
		TextWriter writer = null;
		try
		{
			writer = new StreamWriter(accinfo.Folder + "acc.dat");
			writer.WriteLine(lastaccount);
			writer.WriteLine(accountsel);
			writer.WriteLine(accountsarr.Length);
			for (int g = 0; g < accountsarr.Length; g++)
				writer.WriteLine(accountsarr[g]);
			SysInter.SetUpFileACL(accinfo.Folder + "acc.dat");
		}
		catch (System.Exception)
		{
			print("Error due Saving Accounts List");
		}
		finally
		{
			if (writer != null)
				writer.Close();
		}
	}

	/// <summary>
	/// Any read or number-parse error sets iscrash and clears lastaccount. If the error comes
	/// before the count line, count stays 0 and the check after finally also resets the selection
	/// to −1.
	/// </summary>
	public virtual void LoadAccountsList()
	{
		TextReader reader = null;
		int count = 0;
		try
		{
			reader = new StreamReader(accinfo.Folder + "acc.dat");
			lastaccount = reader.ReadLine();
			accountsel = System.Convert.ToInt32(reader.ReadLine());
			count = System.Convert.ToInt32(reader.ReadLine());
			tempaccountsarr.Clear();
			for (int g = 0; g < count; g++)
				tempaccountsarr[g] = reader.ReadLine();
			accountsarr = (string[])tempaccountsarr.ToBuiltin(typeof(string));
		}
		catch (System.Exception)
		{
			iscrash = true;
			lastaccount = string.Empty;
			print("Error due Loading Accounts List");
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}
		if (count == 0)
		{
			lastaccount = string.Empty;
			accountsel = -1;
			iscrash = true;
		}
	}
}
