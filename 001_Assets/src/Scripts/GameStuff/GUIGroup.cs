/*
 * Draws and drives the in-level immediate-mode HUD and its windows: the credits counter, the level
 * timer and time target, the progress bar, the goal column, the shop row for buying creatures and
 * resources, the briefing, goals, recipes and result windows, the pause menu with its confirmation
 * dialogs and help pages, and a sliding talking-head communicator. Game state lives in the
 * LevelStatus, SharedWindows and ResourceRes objects found in Awake, and every handler reads or
 * writes them. Coroutines only animate fields such as alphas, offsets, scales and textures. OnGUI
 * redraws from those fields each GUI event. Open windows are tracked by flags such as isGUI,
 * ismenu and iswnd, and Update's Escape handling and the button handlers all flip these shared
 * flags.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public partial class GUIGroup : MonoBehaviour
{
    /// <summary>
    /// Set by other code. When true, OnGUI draws the elapsed time and the gold or silver time
    /// target under the credits panel.
    /// </summary>
    public bool istbeladen = new bool();
    /// <summary>
    /// Effect prefabs. Only the first entry is used, by BuyShot, for the burst shown at the click
    /// point after a purchase.
    /// </summary>
    public GameObject[] prt;
    public AudioClip TformCmpSnd;
    public AudioClip GolCmpSnd;
    public AudioClip LvCmpSnd;
    public AudioClip NotEnMnSnd;
    public AudioClip ErrorSnd1;
    public AudioClip ErrorSnd2;
    public AudioClip ClkSnd;
    public float posX;
    public float posY;
    /// <summary>
    /// Current frame of the animated progress-bar frame. TformingBlink cycles it through
    /// tformingTx, and OnGUI draws it over the status bar.
    /// </summary>
    private Texture2D tforming;
    public Texture2D[] tformingTx;
    public Texture2D statustx;
    public Texture2D hinttx;
    public Texture2D cursortx;
    public Texture2D cursor1tx;
    public Texture2D cursor2tx;
    public Texture2D cursor3tx;
    public Texture2D cursor4tx;
    public Texture2D cursor5tx;
    public Texture2D cursor6tx;
    public Texture2D complete;
    public Texture2D creaturetx1;
    public Texture2D buildingtx1;
    public Texture2D resourcetx1;
    public Transform campos;
    /// <summary>
    /// Public layout values set in the inspector. OnGUI does not read them, because the shop layout
    /// uses fixed 98 and 128 pixel steps.
    /// </summary>
    public int CrsizeX = 80;
    public int CrsizeY = 50;
    public int StepX = 20;
    public int StepY = 30;
    private float randomx;
    /// <summary>
    /// True while a modal window or the pause menu is open. The goal-column button and every shop
    /// purchase are blocked while it is set.
    /// </summary>
    public bool isGUI = new bool();
    public bool isrecipes = new bool();
    public bool ismenu = new bool();
    /// <summary>
    /// The private window flags (briefing, goals, store, help, exit, restart) select which overlay
    /// OnGUI draws. Update's Escape chain reads them to decide which one to close next.
    /// </summary>
    private bool isbriffing = new bool();
    private bool isgoals = new bool();
    public bool isresult = new bool();
    private bool isstore = new bool();
    private bool ishelp = new bool();
    public bool istlkhead = new bool();
    /// <summary>
    /// Guard flags for CreditsBlink. One covers the income flash and one covers the
    /// not-enough-money flash, so a repeated call does not start a second flash of the same kind.
    /// </summary>
    private bool iscrblinkr = new bool();
    private bool iscrblinkg = new bool();
    private bool iscomics = new bool();
    /// <summary>
    /// Tints for the three sliding banners. Index 0 is for TformingMessage, 1 for StrMessage and 2
    /// for NenMnMessage. Start replaces the RGB from the inspector colors, and each message
    /// coroutine animates only the alpha of its own entry.
    /// </summary>
    private Color[] mescols = new Color[]{new Color(1f, 1f, 1f, 1f), new Color(1f, 0f, 0f, 1f), new Color(1f, 0f, 0f, 1f)};
    private bool istfrmcmp = new bool();
    /// <summary>
    /// Vertical screen position of the banner, in pixels. Each message coroutine counts its offset
    /// down from 100 to 0, so the banner slides up off the top edge while it fades.
    /// </summary>
    private float tfrmoff = 100f;
    private bool isstoremsg = new bool();
    private float stroff = 100f;
    private bool isnenmney = new bool();
    private float nemnyoff = 100f;
    /// <summary>
    /// Text chosen by StrMessage. It is set here but is not drawn in this class, because OnGUI
    /// draws a fixed texture for the storage banner.
    /// </summary>
    private string strartext = string.Empty;
    private bool chk = new bool();
    private bool stop = new bool();
    /// <summary>
    /// Set back to true by Delay 0.2 seconds after it is started. Nothing else in this class reads
    /// it.
    /// </summary>
    private bool timeelapsed = true;
    public GUISkin gSkin;
    public GUISkin GzSkin;
    public GUISkin GBigSkin;
    public GUISkin BrefingSkin;
    public GUIStyle CreatBt;
    public GUIStyle CreatTxt;
    private GUIStyle VoidTxt;
    public GUIStyle VoidBt;
    public GUISkin TlkHdSk;
    public Color CreditsColor = new Color(1f, 1f, 1f, 1f);
    public Texture2D CreditsTx;
    public Texture2D Creditsgold;
    public Texture2D Creditssilv;
    public Texture2D Creditsglass;
    public Texture2D GoalsTx;
    public Texture2D GoalsBoxTx;
    public Texture2D ResultTx;
    public Texture2D ResultAwardgold;
    public Texture2D ResultAwardsilver;
    public Texture2D MenuBtBg;
    public Texture2D GoalChkTx;
    public Texture2D Recipes;
    public Texture2D RecipesLock;
    public Texture2D Menu;
    public Texture2D TalkingHead;
    public Texture2D TalkingHeadDevice;
    public Texture2D TalkingHeadLips;
    public Texture2D[] TlkHLips;
    public Texture2D TlkSlash;
    public Texture2D TlkGasp;
    private Texture2D TlkTmpSlGs;
    /// <summary>
    /// Scale factors set by SetHeadPos from the resolution. glsscale applies to the goal column,
    /// crtscale to the shop row and tlkhscale to the talking head. OnGUI applies each one around a
    /// pivot and then undoes it with the reciprocal.
    /// </summary>
    private Vector2 glsscale = new Vector2(1f, 1f);
    private Vector2 crtscale = new Vector2(1f, 1f);
    private Vector2 tlkhscale = new Vector2(1f, 1f);
    /// <summary>
    /// Animated position of the talking head. x slides between -600 (hidden off the left edge) and
    /// 5, and y slides between 202 and 244. Both are moved by CommunicatorDeploy.
    /// </summary>
    private float tlkhposx = -600f;
    private float tlkhposy = 202f;
    /// <summary>
    /// Vertical offset of the slash or gasp strip that ClrScr sweeps down across the head, from 20
    /// to 180.
    /// </summary>
    private float tlkslhposy = 10f;
    /// <summary>
    /// Vertical pivot of the head panel. It is height divided by 3.3 in full screen, and fixed at
    /// 181 in windowed mode.
    /// </summary>
    private float tlkhhpvpnt = new float();
    public bool istlkhApp = new bool();
    public bool istlklips = new bool();
    private bool istlkslh = new bool();
    /// <summary>
    /// Handshake flags shared with other scripts. OnGUI sets nxtbtrdy or clsbtrdy when the Next or
    /// Close button is clicked. Other code sets nextbten or clsbten to enable those buttons, and
    /// CommunicatorDeploy sets clsbten itself once the head is fully out.
    /// </summary>
    public bool nxtbtrdy = new bool();
    public bool nextbten = new bool();
    public bool closebten = new bool();
    public bool clsbten = new bool();
    public bool clsbtrdy = new bool();
    public Texture2D nxtdstx;
    public GUIStyle ClsBtStl;
    public GUIStyle NextBtStl;
    public GUIStyle shdtxtStyle;
    /// <summary>
    /// Two-entry buffer for the dialogue label. Entry 0 keeps the skin's normal text color while
    /// entry 1 is used to draw the drop shadow.
    /// </summary>
    public Color[] textshdclrs;
    private bool isrestart = new bool();
    private bool isexitmap = new bool();
    public Texture2D ExitTx;
    private bool isexitstarscr = new bool();
    /// <summary>
    /// Per-window fade colors, indexed by window id: 0 briefing, 1 goals, 2 result, 3 recipes.
    /// AppearWnd and DissapearWnd animate the alpha, and OnGUI tints each window with its entry.
    /// </summary>
    private Color[] wndcolors = new Color[4];
    /// <summary>
    /// Public per-window "accepting clicks" flags, using the same ids as wndcolors. Each window's
    /// close button clears its flag before fading out so the button cannot fire twice. The array
    /// must have at least four entries, because AppearWnd writes indices 0 to 3.
    /// </summary>
    public bool[] iswnd;
    private string tempstr = string.Empty;
    /// <summary>
    /// Elapsed level time formatted as MM:SS by Timer, drawn by Zeichnungsnummer, so it must use
    /// only digit glyphs and ':'.
    /// </summary>
    private string timestr = "00:00";
    private int minutes = new int();
    private int seconds = new int();
    private bool overtime = new bool();
    /// <summary>
    /// Time tier reached so far: 0 while under the gold target times[0], 1 after that target
    /// passes, and 2 after the silver target times[1] also passes. CalcBonus, the award textures
    /// and the level rating all branch on it.
    /// </summary>
    private byte tover = new byte();
    /// <summary>
    /// Per-goal-slot state for the check mark that floats up when a goal completes: its tint, its
    /// upward offset in pixels and whether it is still flying. FlyGoals animates one slot.
    /// </summary>
    private Color[] glcolors = new Color[4];
    private float[] glyoffs = new float[4];
    private bool[] isglfly = new bool[4];
    /// <summary>
    /// Scratch strings for the zero-padded minutes and seconds of a time target, rebuilt each GUI
    /// pass.
    /// </summary>
    private string tmptm1;
    private string tmptm2;
    public Texture2D backdrop;
    /// <summary>
    /// Tint of the full-screen backdrop used to fade the scene in and out. Its alpha starts at 1,
    /// is lowered to 0 by AppearScene and raised again by DissapearScene.
    /// </summary>
    private Color mncolor = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// False until AppearScene finishes. While false, OnGUI draws the backdrop over everything with
    /// mncolor.
    /// </summary>
    private bool isReady = new bool();
    public Texture2D[] HelpTx;
    private Texture2D tmpHelpTx;
    /// <summary>
    /// Index of the help page shown. The arrow buttons keep it within 0 to HelpTx.Length - 1.
    /// </summary>
    private byte hpages = new byte();
    /// <summary>
    /// Hover state set by Button1OnMouseEnter and cleared by Button1OnMouseExit. OnGUI does not
    /// read it.
    /// </summary>
    private bool isStrArrHint = new bool();
    private int StrArrPosHint = new int();
    public Texture2D HlpArrTxL;
    public Texture2D HlpArrTxR;
    public Texture2D CreatAvTx;
    /// <summary>
    /// Layout cursor for the shop row. rows holds the y pixel of the current row (4 or 128), and
    /// cols counts slots from the right edge.
    /// </summary>
    private byte rows = new byte();
    private byte cols = new byte();
    public Color EinkomFb = new Color(0f, 1f, 0f, 1f);
    public Color NotEnoughtMneyClr = new Color(1f, 0f, 0f, 1f);
    public Color ZahlFrb = new Color(1f, 1f, 1f, 1f);
    public Color VorFrb;
    public Transform[] zobj;
    /// <summary>
    /// Master switch for OnGUI. It is cleared after the result window is confirmed, so the HUD
    /// stops drawing while the scene transition runs.
    /// </summary>
    private bool isenGUI = true;
    /// <summary>
    /// Horizontal inset, in pixels, applied to the left and right HUD edges on wide full-screen
    /// resolutions. SetHeadPos computes it, and it is 0 otherwise.
    /// </summary>
    private float aspectstep = new float();
    private int btpst = 5;
    private int elems = new int();
    private string lastTooltip = string.Empty;
    /// <summary>
    /// Hover and pulse scale for ten buttons, stored as boxed floats in a dynamic Array. For that
    /// reason AddDelay uses runtime operator calls to change the values. Awake fills all ten
    /// entries with 1.
    /// </summary>
    private Array btsz = new Array(10);
    /// <summary>
    /// Tint of the progress bar. BlinkColor briefly brightens it and then restores exactly this
    /// value.
    /// </summary>
    private Color tercolor = new Color(0.95f, 0.8f, 0.8f, 1f);
    private GameObject Resource1Clone;
    private GameObject CreatClone;
    private LevelStatus level;
    public SharedWindows shrdwnd;
    private ResourceRes res;
    public AudioClip sound;

    /// <summary>
    /// Runs before Start. It starts the fade-in, looks up the scene singletons used everywhere else
    /// (so SetHeadPos, started in Start, can rely on them), fills btsz and starts the endless frame
    /// animation of the progress-bar frame.
    /// </summary>
    public virtual void Awake()
    {
        // Started first so the backdrop begins fading on the very first frame, even before the
        // lookups below.
        StartCoroutine_Auto(AppearScene());
        shrdwnd = (SharedWindows)FindObjectOfType(typeof(SharedWindows));
        // Only logs a missing SharedWindows. Later code reads shrdwnd without checking it.
        if (!shrdwnd)
        {
            print("No Link To Windows");
        }
        res = (ResourceRes)FindObjectOfType(typeof(ResourceRes));
        level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
        cursortx = cursor1tx;
        int a = 0;
        for (; a < 10; a++)
        {
            btsz[a] = 1f;
        }
        // Runs for the lifetime of the component, since TformingBlink never exits.
        StartCoroutine_Auto(TformingBlink());
        a = 0;
        for (; a < isglfly.Length; a++)
        {
            isglfly[a] = false;
        }
    }

    /// <summary>
    /// Starts the layout scaling, then copies the inspector colors into the banner tints. The two
    /// error banners get the red color and the progress banner gets the plain number color, so
    /// alpha animation is the only thing that changes them afterwards.
    /// </summary>
    public virtual void Start()
    {
        StartCoroutine_Auto(SetHeadPos());
        mescols[2] = NotEnoughtMneyClr;
        mescols[1] = NotEnoughtMneyClr;
        mescols[0] = ZahlFrb;
        CreditsColor = ZahlFrb;
    }

    /// <summary>
    /// Derives all resolution-dependent layout values from the account's chosen resolution rather
    /// than the current window. It then waits until the actual full-screen state matches the
    /// account setting before asking LevelStatus to rescale its texts. In windowed mode everything
    /// is laid out for a fixed 800x600.
    /// </summary>
    public virtual IEnumerator SetHeadPos()
    {
        float dataproovider = 0;
        float screenwidth = level.account.curres.width;
        float screenheight = level.account.curres.height;
        // Integer resolution values are stored in floats first, so this is a real division. For
        // example, 1920x1080 gives 1.777 and 1280x800 gives exactly 1.6.
        float aspect = screenwidth / screenheight;
        if (level.account.tglfullscr)
        {
            // Above 600 pixels high, the head scale is height/1200 and the shop scale shrinks by
            // 0.00058 per pixel of distance from 1200. At 1080 the head is 0.9 and the shop is 1 -
            // 0.00058*120 = 0.930. At 600 or below, both fall back to fixed smaller scales.
            if (level.account.curres.height > 600)
            {
                dataproovider = level.account.curres.height;
                tlkhscale.x = dataproovider / 1200;
                tlkhscale.y = tlkhscale.x;
                crtscale.x = 1f - (0.00058f * Mathf.Abs(1200 - dataproovider));
                crtscale.y = crtscale.x;
            }
            else
            {
                crtscale = new Vector2(0.65f, 0.65f);
                tlkhscale = new Vector2(0.5f, 0.5f);
            }
            // The goal column only grows above 800 pixels: 0.8 + (height - 600)/1000. For example,
            // 1080 gives 1.28. At 800 or less it stays at 1.
            if (level.account.curres.height > 800)
            {
                dataproovider = level.account.curres.height;
                glsscale.x = 0.8f + ((dataproovider - 600) / 1000);
                glsscale.y = glsscale.x;
            }
            else
            {
                glsscale = new Vector2(1f, 1f);
            }
            dataproovider = level.account.curres.height;
            tlkhhpvpnt = dataproovider / 3.3f;
            // Wide screens push the left and right HUD panels inward. Aspects above 1.6 use 22% of
            // the height (237.6 at 1080) and exactly 1.6 uses 13% (104 at 800). Anything narrower
            // gets no inset. The equality test only matches when width/height is exactly 1.6 as a
            // float.
            if (aspect > 1.6f)
            {
                aspectstep = 0.22f * level.account.curres.height;
            }
            else if (aspect == 1.6f)
            {
                aspectstep = 0.13f * level.account.curres.height;
            }
            else
            {
                aspectstep = 0;
            }
            // Repositions the shared windows for the same resolution, then shrinks the LevelStatus
            // text objects for full-screen use.
            shrdwnd.guicust.RescalePositions(level.account.curres.width, level.account.curres.height);
            int a = 0;
            for (; a < level.StrTxt.Length; a++)
            {
                level.StrTxt[a].transform.localScale = new Vector3(0.15f, 0.15f, 1f);
            }
        }
        else
        {
            glsscale = new Vector2(1f, 1f);
            tlkhscale = new Vector2(0.5f, 0.5f);
            tlkhhpvpnt = 181f;
            aspectstep = 0;
            crtscale = new Vector2(0.65f, 0.65f);
            shrdwnd.guicust.RescalePositions(800, 600);
            int a = 0;
            for (; a < level.StrTxt.Length; a++)
            {
                level.StrTxt[a].transform.localScale = new Vector3(0.2f, 0.23f, 1f);
            }
        }
        // The inset is also handed to the level message system so its snapshots line up with the
        // shifted HUD.
        level.lvmess.ScaleSnaps(aspectstep);
        // Waits one frame at a time while Screen.fullScreen disagrees with the account setting,
        // because a mode switch only takes effect on a later frame. Text scaling is therefore
        // based on the settled screen.
        while (!(Screen.fullScreen && level.account.tglfullscr) && !(!Screen.fullScreen && !level.account.tglfullscr))
        {
            yield return null;
        }
        level.ScaleTxts();
    }

    /// <summary>
    /// Starts the speaking animation. It cancels any gasp sequence started by name, selects the
    /// slash texture and sweeps it once, then cycles the lip textures every 0.04 seconds of scaled
    /// time indefinitely. While istlklips is true, GaspLoop stops starting new gasps.
    /// </summary>
    public virtual IEnumerator Talking()
    {
        StopCoroutine("GaspGen");
        TlkTmpSlGs = TlkSlash;
        StartCoroutine_Auto(ClrScr());
        istlklips = true;
        while (true)
        {
            int a = 0;
            for (; a < TlkHLips.Length; a++)
            {
                TalkingHeadLips = TlkHLips[a];
                yield return new WaitForSeconds(0.04f);
            }
            // Extra frame between passes over the lip textures. It also keeps the loop from
            // spinning without yielding if TlkHLips is empty.
            yield return null;
        }
    }

    /// <summary>
    /// Sweeps the current slash or gasp strip down over the head: from 20 to 180 at 200 units per
    /// second, about 0.8 seconds. istlkslh tells OnGUI to draw it only while the sweep runs.
    /// </summary>
    public virtual IEnumerator ClrScr()
    {
        istlkslh = true;
        tlkslhposy = 20;
        while (tlkslhposy < 180)
        {
            tlkslhposy += 200 * Time.deltaTime;
            yield return null;
        }
        istlkslh = false;
        yield break;
    }

    /// <summary>
    /// Background loop started by name when the communicator deploys, and stopped by name when it
    /// retracts. Every 4 to 8 seconds it plays a gasp sequence, but only while the lips are not
    /// animating. The wait uses scaled time, so it halts while the game is paused.
    /// </summary>
    public virtual IEnumerator GaspLoop()
    {
        float randdel = Random.Range(4f, 8f);
        while (true)
        {
            yield return new WaitForSeconds(randdel);
            randdel = Random.Range(4f, 8f);
            if (!istlklips)
            {
                StopCoroutine("GaspGen");
                // Restarting GaspGen by name and yielding on it makes the loop wait for the whole
                // gasp sequence before drawing the next delay.
                yield return StartCoroutine("GaspGen");
            }
            else
            {
                StopCoroutine("GaspGen");
            }
            yield return null;
        }
    }

    /// <summary>
    /// Plays 2 to 4 gasp sweeps, because integer Random.Range excludes its upper bound. Each sweep
    /// is followed by a random 0.5 to 2 second pause. It switches the strip texture to TlkGasp
    /// first, so ClrScr draws the gasp instead of the slash.
    /// </summary>
    public virtual IEnumerator GaspGen()
    {
        byte randc = (byte)Random.Range(2, 5);
        TlkTmpSlGs = TlkGasp;
        int i = 0;
        while (i < randc)
        {
            yield return StartCoroutine_Auto(ClrScr());
            yield return new WaitForSeconds(Random.Range(0.5f, 2f));
            yield return null;
            i++;
        }
        yield break;
    }

    /// <summary>
    /// Slides the talking head in or out. Deploying (dep true) shows it, starts GaspLoop, moves x
    /// from its current value to 5 at 620 units per second, then y down to 244, and only then
    /// enables the close button. Retracting disables the close button first, raises y back to 202,
    /// moves x to -600, hides the head and stops GaspLoop. Positions are clamped exactly at the
    /// ends so OnGUI never overshoots.
    /// </summary>
    public virtual IEnumerator CommunicatorDeploy(bool dep)
    {
        if (dep)
        {
            istlkhead = true;
            StartCoroutine("GaspLoop");
            while (true)
            {
                tlkhposx += 620 * Time.deltaTime;
                if (!(tlkhposx < 5))
                {
                    tlkhposx = 5;
                    break;
                }
                yield return null;
            }
            while (true)
            {
                tlkhposy += 620 * Time.deltaTime;
                if (!(tlkhposy < 244))
                {
                    tlkhposy = 244;
                    clsbten = true;
                    // The deploy path ends here, so the retract code below only runs when dep is
                    // false.
                    yield break;
                }
                yield return null;
            }
        }
        clsbten = false;
        while (true)
        {
            tlkhposy -= 620 * Time.deltaTime;
            if (!(tlkhposy > 202))
            {
                tlkhposy = 202;
                break;
            }
            yield return null;
        }
        while (true)
        {
            tlkhposx -= 620 * Time.deltaTime;
            if (!(tlkhposx > -600))
            {
                tlkhposx = -600;
                istlkhead = false;
                StopCoroutine("GaspLoop");
                yield break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Fades the scene in over 40 frames: 40 steps of 0.025 take mncolor's alpha from 1 to 0. Then
    /// isReady is set, which stops OnGUI drawing the backdrop. It counts frames, not time, so the
    /// fade length depends on frame rate.
    /// </summary>
    public virtual IEnumerator AppearScene()
    {
        int i = 40;
        int a = 0;
        for (; a < i; a++)
        {
            mncolor.a = mncolor.a - 0.025f;
            yield return null;
        }
        isReady = true;
        yield break;
    }

    /// <summary>
    /// Reverse of AppearScene. It clears isReady at once so the backdrop is drawn again, and raises
    /// its alpha by 0.025 per frame for 40 frames back to fully opaque.
    /// </summary>
    public virtual IEnumerator DissapearScene()
    {
        isReady = false;
        int i = 40;
        int a = 0;
        for (; a < i; a++)
        {
            mncolor.a = mncolor.a + 0.025f;
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Sets timeelapsed again 0.2 seconds of scaled time after being started.
    /// </summary>
    public virtual IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.2f);
        timeelapsed = true;
        yield break;
    }

    /// <summary>
    /// Escape closes the topmost open layer, one layer per key press, following a fixed priority.
    /// It is ignored while the briefing or result window is up. Any pending award window is killed
    /// and the goals and recipes windows are dropped first. Then the chain tries the shared results
    /// window (which falls back to the settings window), the settings, rw and exit windows, and
    /// opening the pause menu. Next it tries closing the pause menu, and finally it backs out of
    /// the exit, help and restart dialogs into the menu.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isbriffing && !isresult)
        {
            if (level.TmpAward)
            {
                UnityRuntimeServices.Invoke(((AwdWndMg)level.TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
            }
            isgoals = false;
            isrecipes = false;
            if (shrdwnd.reswnd)
            {
                shrdwnd.stwnd = true;
                shrdwnd.reswnd = false;
            }
            else if (shrdwnd.stwnd)
            {
                shrdwnd.stwnd = false;
            }
            else if (shrdwnd.rwwnd)
            {
                shrdwnd.rwwnd = false;
            }
            else if (shrdwnd.exwnd)
            {
                shrdwnd.exwnd = false;
            }
            else if (!ismenu && !shrdwnd.reswnd && !shrdwnd.exwnd && !shrdwnd.stwnd && !isexitmap && !isexitstarscr && !ishelp && !isrestart)
            {
                ismenu = true;
                Time.timeScale = 0;
                isGUI = true;
            }
            else if (ismenu && !shrdwnd.reswnd && !shrdwnd.exwnd && !shrdwnd.stwnd)
            {
                ismenu = false;
                level.isFoodPlace = true;
                Time.timeScale = 1;
                isGUI = false;
            }
            else if (isexitstarscr)
            {
                isexitstarscr = false;
                ismenu = true;
            }
            else if (isexitmap)
            {
                isexitmap = false;
                ismenu = true;
            }
            else if (ishelp)
            {
                ishelp = false;
                ismenu = true;
            }
            else if (isrestart)
            {
                isrestart = false;
                ismenu = true;
            }
        }
    }

    /// <summary>
    /// Hover handler for button id, which must be 0 to 9 to fit btsz. It enlarges that button's
    /// scale entry to 1.2 and records it as the hinted button.
    /// </summary>
    public virtual void Button1OnMouseEnter(int id)
    {
        btsz[id] = 1.2f;
        StrArrPosHint = id;
        isStrArrHint = true;
    }

    public virtual void Button1OnMouseExit(int id)
    {
        btsz[id] = 1f;
        isStrArrHint = false;
    }

    /// <summary>
    /// Pulses a button's scale entry up by 5 steps of 0.04 and back down by the same amount, 0.02
    /// seconds apart, so a value of 1 peaks at 1.2 and returns to 1. The boxed Array entries need
    /// runtime addition and subtraction.
    /// </summary>
    public virtual IEnumerator AddDelay(int id)
    {
        int i = 0;
        while (i < 5)
        {
            btsz[id] = RuntimeServices.InvokeBinaryOperator("op_Addition", btsz[id], 0.04f);
            yield return new WaitForSeconds(0.02f);
            i++;
        }
        i = 0;
        while (i < 5)
        {
            btsz[id] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", btsz[id], 0.04f);
            yield return new WaitForSeconds(0.02f);
            i++;
        }
        yield break;
    }

    /// <summary>
    /// Flashes the progress bar tint toward white and back. Ten steps raise (0.95, 0.8, 0.8) to
    /// (1.0, 1.0, 1.0), ten steps lower it again, and the exact starting color is then reassigned
    /// to remove float drift.
    /// </summary>
    public virtual IEnumerator BlinkColor()
    {
        int i = 0;
        while (i < 10)
        {
            tercolor.r = tercolor.r + 0.005f;
            tercolor.g = tercolor.g + 0.02f;
            tercolor.b = tercolor.b + 0.02f;
            yield return new WaitForSeconds(0.01f);
            i++;
        }
        i = 0;
        while (i < 10)
        {
            tercolor.r = tercolor.r - 0.005f;
            tercolor.g = tercolor.g - 0.02f;
            tercolor.b = tercolor.b - 0.02f;
            yield return new WaitForSeconds(0.01f);
            i++;
        }
        tercolor = new Color(0.95f, 0.8f, 0.8f, 1f);
        yield break;
    }

    /// <summary>
    /// Ping-pongs the progress-bar frame through tformingTx at 0.1 seconds per frame, forever. The
    /// last frame appears twice in a row at the turn, so it shows for 0.2 seconds. With an empty
    /// array it just yields each frame and leaves tforming unset.
    /// </summary>
    public virtual IEnumerator TformingBlink()
    {
        int i;
        while (true)
        {
            for (i = 0; i < tformingTx.Length; i++)
            {
                tforming = tformingTx[i];
                yield return new WaitForSeconds(0.1f);
            }
            for (i = tformingTx.Length - 1; i > -1; i--)
            {
                tforming = tformingTx[i];
                yield return new WaitForSeconds(0.1f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Plays the goal-complete sound and floats a check mark above goal slot id, which must be 0 to
    /// 3. Over 20 steps of 0.02 seconds it rises 40 pixels while its alpha goes from 0.5 up to 1.0
    /// and back to 0.5, and then it is hidden.
    /// </summary>
    public virtual IEnumerator FlyGoals(int id)
    {
        audio.PlayOneShot(GolCmpSnd);
        isglfly[id] = true;
        glyoffs[id] = 0;
        glcolors[id] = new Color(1f, 1f, 1f, 0.5f);
        int i = 0;
        while (i < 10)
        {
            glyoffs[id] = glyoffs[id] + 2;
            glcolors[id].a = glcolors[id].a + 0.05f;
            yield return new WaitForSeconds(0.02f);
            i++;
        }
        i = 0;
        while (i < 10)
        {
            glyoffs[id] = glyoffs[id] + 2;
            glcolors[id].a = glcolors[id].a - 0.05f;
            yield return new WaitForSeconds(0.02f);
            i++;
        }
        isglfly[id] = false;
        yield break;
    }

    /// <summary>
    /// Opens window id (0 briefing, 1 goals, 2 result, 3 recipes). It marks the window clickable
    /// and visible and sets isGUI, then fades its alpha from 0 to 1 over 20 frames. The briefing,
    /// goals and recipes windows pause the game with timeScale 0, but the result window does not.
    /// The fade uses frame yields, so it still runs while paused.
    /// </summary>
    public virtual IEnumerator AppearWnd(int id)
    {
        wndcolors[id] = new Color(1f, 1f, 1f, 0f);
        if (id == 0)
        {
            iswnd[0] = true;
            isbriffing = true;
            isGUI = true;
            Time.timeScale = 0;
        }
        else if (id == 1)
        {
            iswnd[1] = true;
            isgoals = true;
            isGUI = true;
            Time.timeScale = 0;
        }
        else if (id == 2)
        {
            audio.PlayOneShot(LvCmpSnd);
            iswnd[2] = true;
            isresult = true;
            isGUI = true;
        }
        else if (id == 3)
        {
            iswnd[3] = true;
            Time.timeScale = 0;
            isrecipes = true;
            isGUI = true;
        }
        int i = 0;
        while (i < 20)
        {
            wndcolors[id].a = wndcolors[id].a + 0.05f;
            yield return null;
            i++;
        }
        yield break;
    }

    /// <summary>
    /// Flashes the credits number for half a second: green-ish EinkomFb for income, or the
    /// not-enough-money color with a sound otherwise. It then restores ZahlFrb. Each kind has its
    /// own busy flag, so repeated calls during a flash return at once instead of stacking.
    /// </summary>
    public virtual IEnumerator CreditsBlink(bool income)
    {
        if (income)
        {
            if (iscrblinkr)
            {
                yield break;
            }
            iscrblinkr = true;
            CreditsColor = EinkomFb;
            yield return new WaitForSeconds(0.5f);
            CreditsColor = ZahlFrb;
            iscrblinkr = false;
        }
        else
        {
            if (iscrblinkg)
            {
                yield break;
            }
            audio.PlayOneShot(NotEnMnSnd);
            iscrblinkg = true;
            CreditsColor = NotEnoughtMneyClr;
            yield return new WaitForSeconds(0.5f);
            CreditsColor = ZahlFrb;
            iscrblinkg = false;
        }
        yield break;
    }

    /// <summary>
    /// Fades window id out over 20 frames and then clears its flags. For the result window it also
    /// waits for the level's door-closing coroutine to finish and then loads the comics scene or
    /// the map, depending on iscomics, which the result OK button sets before starting this.
    /// </summary>
    public virtual IEnumerator DissapearWnd(int id)
    {
        wndcolors[id] = new Color(1f, 1f, 1f, 1f);
        int i = 0;
        while (i < 20)
        {
            wndcolors[id].a = wndcolors[id].a - 0.05f;
            yield return null;
            i++;
        }
        if (id == 0)
        {
            isbriffing = false;
            isGUI = false;
        }
        else if (id == 1)
        {
            isGUI = false;
            isgoals = false;
        }
        else if (id == 2)
        {
            isGUI = false;
            isresult = false;
            yield return level.StartCoroutine_Auto(level.OpenDoors(false));
            if (!iscomics)
            {
                Application.LoadLevel("MapScreen");
            }
            else
            {
                Application.LoadLevel("Comics");
            }
        }
        else if (id == 3)
        {
            isGUI = false;
            isrecipes = false;
        }
        yield break;
    }

    /// <summary>
    /// Level clock started by name from the briefing OK button. It ticks once per second of scaled
    /// time, so it stops while the game is paused. After each tick it rebuilds timestr as MM:SS
    /// (for example 5 min 7 s gives "05:07"). From 60 minutes on, the minutes part is fixed at
    /// "60". It also advances tover when the current time target is passed.
    /// </summary>
    public virtual IEnumerator Timer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            seconds++;
            if (seconds == 60)
            {
                seconds = 0;
                minutes++;
            }
            if (minutes < 10)
            {
                timestr = RuntimeServices.op_Addition("0", minutes.ToString());
            }
            else if (minutes >= 60)
            {
                timestr = "60";
            }
            else
            {
                timestr = minutes.ToString();
            }
            if (seconds < 10)
            {
                timestr = RuntimeServices.op_Addition(timestr, RuntimeServices.op_Addition(":0", seconds.ToString()));
            }
            else
            {
                timestr = RuntimeServices.op_Addition(timestr, RuntimeServices.op_Addition(":", seconds.ToString()));
            }
            // level.times[tover] is a (minutes, seconds) target read through runtime slicing. The
            // tier advances once the clock is past it, either on the same minute with more seconds
            // or on a later minute. For example, target 3:00 moves tover from 0 to 1 at 3:01. Only
            // one tier can advance per tick. Reaching tier 2 sets overtime, which ends the checks.
            if (!overtime)
            {
                if (RuntimeServices.EqualityOperator(minutes, RuntimeServices.GetSlice(level.times[(int)tover], string.Empty, new object[]{(object)0})))
                {
                    if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", seconds, RuntimeServices.GetSlice(level.times[(int)tover], string.Empty, new object[]{(object)1}))))
                    {
                        tover = (byte)(tover + 1);
                        if (tover == 2)
                        {
                            overtime = true;
                        }
                    }
                }
                else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", minutes, RuntimeServices.GetSlice(level.times[(int)tover], string.Empty, new object[]{(object)0}))))
                {
                    tover = (byte)(tover + 1);
                    if (tover == 2)
                    {
                        overtime = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses the level bonus from the time tier: tier 0 takes goldbonus, tier 1 silverbonus, and
    /// anything higher nobonus.
    /// </summary>
    public virtual void CalcBonus()
    {
        if (tover == 0)
        {
            level.curbonus = level.goldbonus;
        }
        else if (tover == 1)
        {
            level.curbonus = level.silverbonus;
        }
        else
        {
            level.curbonus = level.nobonus;
        }
    }

    /// <summary>
    /// Shows the progress-complete banner with its sound. The banner moves up from its current
    /// offset to 0 at 60 pixels per second. Its alpha rises from 0.3 while the offset is 70 or more
    /// and falls while it is 30 or less, so from an offset of 100 it fades in for 0.5 seconds,
    /// holds, and fades out during the last 0.5 seconds.
    /// </summary>
    public virtual IEnumerator TformingMessage()
    {
        audio.PlayOneShot(TformCmpSnd);
        istfrmcmp = true;
        mescols[0].a = 0.3f;
        while (tfrmoff > 0)
        {
            if (tfrmoff >= 70 && mescols[0].a <= 1f)
            {
                mescols[0].a = mescols[0].a + Time.deltaTime * 1f;
            }
            else if (tfrmoff <= 30 && mescols[0].a >= 0f)
            {
                mescols[0].a = mescols[0].a - Time.deltaTime * 1f;
            }
            tfrmoff -= Time.deltaTime * 60f;
            yield return null;
        }
        tfrmoff = 0;
        istfrmcmp = false;
        yield break;
    }

    /// <summary>
    /// Shows the storage warning banner with one of two error sounds. Calls made while a banner is
    /// already showing are ignored. The offset is reset to 100 and counted down at 60 per second
    /// (about 1.67 seconds), with alpha rising from 0.3 during the first 30 units and falling
    /// during the last 30.
    /// </summary>
    public virtual IEnumerator StrMessage(bool storagefull)
    {
        if (isstoremsg)
        {
            yield break;
        }
        if (storagefull)
        {
            audio.PlayOneShot(ErrorSnd1);
            strartext = "Storage Full";
        }
        else
        {
            audio.PlayOneShot(ErrorSnd2);
            strartext = "Storage Item Full";
        }
        mescols[1].a = 0.3f;
        isstoremsg = true;
        stroff = 100f;
        while (stroff > 0)
        {
            if (stroff >= 70 && mescols[1].a <= 1f)
            {
                mescols[1].a = mescols[1].a + Time.deltaTime * 1f;
            }
            else if (stroff <= 30 && mescols[1].a >= 0f)
            {
                mescols[1].a = mescols[1].a - Time.deltaTime * 1f;
            }
            stroff -= Time.deltaTime * 60f;
            yield return null;
        }
        stroff = 0;
        isstoremsg = false;
        yield break;
    }

    /// <summary>
    /// Same banner animation as StrMessage for the not-enough-money message, on mescols[2] and
    /// nemnyoff. It is also ignored while already showing, which is why the shop can start it on
    /// every failed click.
    /// </summary>
    public virtual IEnumerator NenMnMessage()
    {
        if (isnenmney)
        {
            yield break;
        }
        audio.PlayOneShot(NotEnMnSnd);
        isnenmney = true;
        nemnyoff = 100f;
        mescols[2].a = 0.3f;
        while (nemnyoff > 0)
        {
            if (nemnyoff >= 70 && mescols[2].a <= 1f)
            {
                mescols[2].a = mescols[2].a + Time.deltaTime * 1f;
            }
            else if (nemnyoff <= 30 && mescols[2].a >= 0f)
            {
                mescols[2].a = mescols[2].a - Time.deltaTime * 1f;
            }
            nemnyoff -= Time.deltaTime * 60f;
            yield return null;
        }
        nemnyoff = 0;
        isnenmney = false;
        yield break;
    }

    /// <summary>
    /// Spawns the purchase effect at a screen position. The position is turned into the camera
    /// ray's origin on the near plane, its height is forced to 85, and the effect is destroyed
    /// after 2 seconds.
    /// </summary>
    public virtual void BuyShot(Vector3 vc)
    {
        Ray ray = Camera.main.ScreenPointToRay(vc);
        vc = ray.GetPoint(0);
        vc.y = 85f;
        GameObject go = (GameObject)Instantiate(prt[0], vc, prt[0].transform.rotation);
        Destroy(go, 2f);
    }

    /// <summary>
    /// Rebuilds the whole HUD on every GUI event. The order is: menu button and banners, progress
    /// bar, credits and time targets, goal column and shop row (each inside its own scale), then
    /// the recipes, result, goals and briefing windows, the talking head, the pause menu and its
    /// dialogs, help, and finally the fade backdrop on top. Because each
    /// GUIUtility.ScaleAroundPivot multiplies the current GUI matrix, every scaled section is
    /// followed by the reciprocal scale around the same pivot. A section that changes its scale
    /// without undoing it would distort everything drawn after it.
    /// </summary>
    public virtual void OnGUI()
    {
        if (isenGUI)
        {
            GUI.depth = 10;
            GUI.skin = BrefingSkin;
            // Invisible button over the bottom-left menu graphic. Clicks are refused while the
            // briefing, result or exit window is open. A click also opens the pause menu only when
            // there is no catapult or the catapult is not loaded.
            if (GUI.Button(new Rect(aspectstep, Screen.height - 52, 150, 64), string.Empty) && !isbriffing && !isresult && !shrdwnd.exwnd)
            {
                if (level.TmpAward)
                {
                    UnityRuntimeServices.Invoke(((AwdWndMg)level.TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
                }
                if (level.catapult && !level.catapult.isLoaded || !level.catapult)
                {
                    audio.PlayOneShot(ClkSnd);
                    Time.timeScale = 0;
                    level.isFoodPlace = false;
                    ismenu = true;
                    isGUI = true;
                    isgoals = false;
                    isrecipes = false;
                }
            }
            // The graphic is drawn after the button so it is visible over it. Draw order is paint
            // order in immediate-mode GUI.
            GUI.DrawTexture(new Rect(aspectstep, Screen.height - 52, 150, 64), level.account.makedTx[36], ScaleMode.StretchToFill, true, 0f);
            // The three banners share the same centered 300-pixel slot and use their animated
            // offset as y. Each sets GUI.color to its tint and resets it to white afterwards, so
            // later drawing is not tinted.
            if (isnenmney)
            {
                GUI.color = mescols[2];
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 150, nemnyoff, 300, 64), level.account.makedTx[23], ScaleMode.StretchToFill, true, 0f);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            if (isstoremsg)
            {
                GUI.color = mescols[1];
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 150, stroff, 300, 64), level.account.makedTx[25], ScaleMode.StretchToFill, true, 0f);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            if (istfrmcmp)
            {
                GUI.color = mescols[0];
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 150, tfrmoff, 300, 64), level.account.makedTx[24], ScaleMode.StretchToFill, true, 0f);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 215, tfrmoff, 64, 64), res.Resourcetx[27], ScaleMode.StretchToFill, true, 0f);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            GUI.skin = GzSkin;
            GUI.skin.button = VoidBt;
            GUI.color = tercolor;
            // Progress bar width is 184 pixels times tforminglv1 / tforminglv1max, multiplied
            // before dividing. For example, 50 of 100 gives 92 pixels. It is drawn under the
            // animated frame, which is 230 pixels wide and centered on the same point.
            GUI.DrawTexture(new Rect(Screen.width / 2 - 92, 19, 184 * level.tforminglv1 / level.tforminglv1max, 16), statustx, ScaleMode.StretchToFill, true, 0);
            GUI.color = new Color(1f, 1f, 1f, 1f);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 115, 10, 230, 35), tforming, ScaleMode.StretchToFill, true, 0);
            // The extra icon next to the bar only fits on full-screen layouts wider than 900
            // pixels.
            if (level.account.tglfullscr && Screen.width > 900)
            {
                GUI.DrawTexture(new Rect(Screen.width / 2 - 189, 5, 64, 64), res.Resourcetx[27], ScaleMode.StretchToFill, true, 0);
            }
            GUI.DrawTexture(new Rect(0 + aspectstep, 0, 252, 86), CreditsTx, ScaleMode.StretchToFill, true, 0f);
            // Credits are drawn as digit glyphs, 16x32 each, between the panel texture and the
            // glass overlay, and tinted by CreditsColor so CreditsBlink can flash them.
            Zeichnungsnummer(new Rect(50 + aspectstep, 8, 200, 40), RuntimeServices.op_Addition(string.Empty, level.credits), new Vector2(16, 32), CreditsColor);
            GUI.DrawTexture(new Rect(67 + aspectstep, 7, 177, 39), Creditsglass, ScaleMode.StretchToFill, true, 0);
            // The elapsed time and current target are shown only when istbeladen is set. The gold
            // panel shows times[0] while in tier 0 and the silver panel shows times[1] in tier 1.
            // Nothing is shown in tier 2. Single-digit parts are padded, so a 3:5 target renders
            // as "03:05".
            if (istbeladen)
            {
                Zeichnungsnummer(new Rect(48 + aspectstep, 50, 90, 30), RuntimeServices.op_Addition(string.Empty, timestr), new Vector2(16, 32), ZahlFrb);
                if (tover == 0)
                {
                    GUI.DrawTexture(new Rect(135 + aspectstep, 41, 120, 50), Creditsgold, ScaleMode.StretchToFill, true, 0);
                    tmptm1 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[0], string.Empty, new object[]{(object)0})), typeof(string));
                    tmptm2 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[0], string.Empty, new object[]{(object)1})), typeof(string));
                    if (tmptm1.Length == 1)
                    {
                        tmptm1 = RuntimeServices.op_Addition("0", tmptm1);
                    }
                    if (tmptm2.Length == 1)
                    {
                        tmptm2 = RuntimeServices.op_Addition("0", tmptm2);
                    }
                    Zeichnungsnummer(new Rect(149 + aspectstep, 50, 90, 30), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, tmptm1), ":"), tmptm2), new Vector2(16, 32), ZahlFrb);
                }
                else if (tover == 1)
                {
                    GUI.DrawTexture(new Rect(135 + aspectstep, 41, 120, 50), Creditssilv, ScaleMode.StretchToFill, true, 0);
                    tmptm1 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[1], string.Empty, new object[]{(object)0})), typeof(string));
                    tmptm2 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[1], string.Empty, new object[]{(object)1})), typeof(string));
                    if (tmptm1.Length == 1)
                    {
                        tmptm1 = RuntimeServices.op_Addition("0", tmptm1);
                    }
                    if (tmptm2.Length == 1)
                    {
                        tmptm2 = RuntimeServices.op_Addition("0", tmptm2);
                    }
                    Zeichnungsnummer(new Rect(149 + aspectstep, 50, 90, 30), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, tmptm1), ":"), tmptm2), new Vector2(16, 32), ZahlFrb);
                }
            }
            // Everything until the reciprocal call below is scaled by glsscale around the
            // bottom-right corner inset by aspectstep, so the goal column grows toward the screen
            // center on tall resolutions.
            GUIUtility.ScaleAroundPivot(new Vector2(glsscale.x, glsscale.y), new Vector2(Camera.main.pixelWidth - aspectstep, Camera.main.pixelHeight));
            // The whole 72x256 goal strip is a button that opens the goals window. It is refused
            // while the exit or result window is open or any modal GUI is up.
            if (GUI.Button(new Rect(Screen.width - 72 - aspectstep, Screen.height - 256, 72, 256), GoalsTx) && !shrdwnd.exwnd && !isresult && !isGUI)
            {
                if (level.TmpAward)
                {
                    UnityRuntimeServices.Invoke(((AwdWndMg)level.TmpAward.GetComponent(typeof(AwdWndMg))), "Kill", new object[0], typeof(MonoBehaviour));
                }
                audio.PlayOneShot(ClkSnd);
                StartCoroutine_Auto(AppearWnd(1));
            }
            // Goal slot 1 of up to 4, stacked in the strip. Each slot shows the goal's icon and,
            // until the goal is completed, a progress label. Goal id 28 shows only its target
            // quantity, goal id 27 shows tforminglv1/tforminglv1max as a whole percent, and any
            // other id shows "have/need" from ResCount. The label characters must exist in the
            // glyph set of Zeichnungsnummer. A completed goal shows a check mark instead, and a
            // flying check is drawn while FlyGoals animates this slot.
            if (level.goalsCount >= 1)
            {
                GUI.DrawTexture(new Rect(Screen.width - 60 - aspectstep, Screen.height - 256, 50, 50), res.Resourcetx[level.goalsID[0]], ScaleMode.StretchToFill, true, 0);
                if (!level.goalsCmp[0])
                {
                    if (level.goalsID[0] == 28)
                    {
                        tempstr = level.goalsQuant[0].ToString();
                    }
                    else if (level.goalsID[0] == 27)
                    {
                        tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                    }
                    else
                    {
                        tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[0]], "/"), level.goalsQuant[0].ToString());
                    }
                    Zeichnungsnummer(new Rect(Screen.width - 68 - aspectstep, Screen.height - 214, 68, 30), tempstr, new Vector2(12, 24), ZahlFrb);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - 53 - aspectstep, Screen.height - 214, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                }
                if (isglfly[0])
                {
                    GUI.color = glcolors[0];
                    GUI.DrawTexture(new Rect(Screen.width - 100 - aspectstep, Screen.height - 214 - glyoffs[0], 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    GUI.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            // Goal slot 2, drawn 63 pixels lower than slot 1 with the same rules.
            if (level.goalsCount >= 2)
            {
                GUI.DrawTexture(new Rect(Screen.width - 60 - aspectstep, Screen.height - 193, 50, 50), res.Resourcetx[level.goalsID[1]], ScaleMode.StretchToFill, true, 0);
                if (!level.goalsCmp[1])
                {
                    if (level.goalsID[1] == 28)
                    {
                        tempstr = level.goalsQuant[1].ToString();
                    }
                    else if (level.goalsID[1] == 27)
                    {
                        tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                    }
                    else
                    {
                        tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[1]], "/"), level.goalsQuant[1].ToString());
                    }
                    Zeichnungsnummer(new Rect(Screen.width - 68 - aspectstep, Screen.height - 152, 68, 30), tempstr, new Vector2(12, 24), ZahlFrb);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - 53 - aspectstep, Screen.height - 152, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                }
                if (isglfly[1])
                {
                    GUI.color = glcolors[1];
                    GUI.DrawTexture(new Rect(Screen.width - 100 - aspectstep, Screen.height - 152 - glyoffs[1], 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    GUI.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            // Goal slot 3 with the same rules, label row at height - 90.
            if (level.goalsCount >= 3)
            {
                GUI.DrawTexture(new Rect(Screen.width - 60 - aspectstep, Screen.height - 127, 50, 50), res.Resourcetx[level.goalsID[2]], ScaleMode.StretchToFill, true, 0);
                if (!level.goalsCmp[2])
                {
                    if (level.goalsID[2] == 28)
                    {
                        tempstr = level.goalsQuant[2].ToString();
                    }
                    else if (level.goalsID[2] == 27)
                    {
                        tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                    }
                    else
                    {
                        tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[2]], "/"), level.goalsQuant[2].ToString());
                    }
                    Zeichnungsnummer(new Rect(Screen.width - 68 - aspectstep, Screen.height - 90, 68, 30), tempstr, new Vector2(12, 24), ZahlFrb);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - 53 - aspectstep, Screen.height - 90, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                }
                if (isglfly[2])
                {
                    GUI.color = glcolors[2];
                    GUI.DrawTexture(new Rect(Screen.width - 100 - aspectstep, Screen.height - 90 - glyoffs[2], 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    GUI.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            // Goal slot 4 with the same rules, at the bottom of the strip.
            if (level.goalsCount >= 4)
            {
                GUI.DrawTexture(new Rect(Screen.width - 60 - aspectstep, Screen.height - 67, 50, 50), res.Resourcetx[level.goalsID[3]], ScaleMode.StretchToFill, true, 0);
                if (!level.goalsCmp[3])
                {
                    if (level.goalsID[3] == 28)
                    {
                        tempstr = level.goalsQuant[3].ToString();
                    }
                    else if (level.goalsID[3] == 27)
                    {
                        tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                    }
                    else
                    {
                        tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[3]], "/"), level.goalsQuant[3].ToString());
                    }
                    Zeichnungsnummer(new Rect(Screen.width - 68 - aspectstep, Screen.height - 29, 68, 30), tempstr, new Vector2(12, 24), ZahlFrb);
                }
                else
                {
                    GUI.DrawTexture(new Rect(Screen.width - 53 - aspectstep, Screen.height - 29, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                }
                if (isglfly[3])
                {
                    GUI.color = glcolors[3];
                    GUI.DrawTexture(new Rect(Screen.width - 100 - aspectstep, Screen.height - 29 - glyoffs[3], 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    GUI.color = new Color(1f, 1f, 1f, 1f);
                }
            }
            // Undoes the goal column scale around the same pivot before the shop row applies its
            // own.
            GUIUtility.ScaleAroundPivot(new Vector2(1 / glsscale.x, 1 / glsscale.y), new Vector2(Camera.main.pixelWidth - aspectstep, Camera.main.pixelHeight));
            GUI.skin.button = CreatBt;
            // The shop row is drawn only when the level allows purchases. It is scaled by crtscale
            // around the top-right corner inset by aspectstep.
            if (level.isCreatAvail)
            {
                GUIUtility.ScaleAroundPivot(crtscale, new Vector2(Camera.main.pixelWidth - aspectstep, 0f));
                int r = 1;
                for (; r < 5; r++)
                {
                    // Four background plates for the first row only, at x = width - 98*r -
                    // aspectstep - 30 for r = 1 to 4.
                    GUI.DrawTexture(new Rect(Screen.width - 98 * r - aspectstep - 30, 4f, 128, 128), CreatAvTx, ScaleMode.StretchToFill, true, 0f);
                }
                // Layout of the shop entries: entries 0 to 3 fill the top row (y 4) from the
                // right, and entry 4 onward restarts at the right on a second row (y 128). Entries
                // past 8 keep extending that second row leftward. For example, on a 1024 wide
                // screen with no inset, slot 1 is at x 896 and slot 2 at 798.
                cols = 0;
                rows = 4;
                r = 0;
                for (; r < level.CreatAvail.Length; r++)
                {
                    if (r == 4)
                    {
                        rows = 128;
                        cols = 0;
                    }
                    cols = (byte)(cols + 1);
                    // Each CreatAvail code selects an item. Codes 0, 1, 2, 3, 8, 9, 10 and 11 are
                    // creature prefabs priced by CreatPrice at the same index. Codes 20 and 21 use
                    // res1price and res2price. Codes 30 to 45 and 65 to 68 are ranged resource and
                    // egg items. Any other code draws nothing but still takes a slot.
                    if (level.CreatAvail[r] == 0)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        // Purchases are refused while a modal GUI or the exit window is up. A
                        // purchase needs enough credits and an existing conveyor. It spawns the
                        // prefab just left of the conveyor at height 33, stuns its AI so it waits
                        // on the belt, and hands it to ConvairMoveLeft. Then it deducts the price,
                        // starts the salute effect, plays the burst at the mouse and refreshes
                        // goals. A refused purchase flashes the credits red and shows the money
                        // banner.
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[1]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[0] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[0], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[0].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[0];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        // The price label is colored every frame, in normal color if affordable
                        // and red otherwise, so players see availability before clicking.
                        if (level.credits >= level.CreatPrice[0])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[0]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 1)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[2]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[1] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[1], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[1].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[1];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[1])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[1]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 20)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[50]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.res1price && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                {
                                    object resClone = Instantiate(level.ResPrefab[20], new Vector3(randomx, 33f, -100), level.ResPrefab[20].transform.rotation);
                                    RuntimeServices.SetProperty(resClone, "tag", "Null");
                                    RuntimeServices.SetProperty(RuntimeServices.Invoke(resClone, "GetComponent", new object[]{typeof(ObjectStatus)}), "isDrag", true);
                                    level.ResCount[50]++;
                                    level.UpdateRes();
                                    level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft((GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(resClone, typeof(GameObject))));
                                    level.credits = level.credits - level.res1price;
                                    level.StartCoroutine_Auto(level.SalutesStart(3));
                                    BuyShot(Input.mousePosition);
                                    level.UpdateGoals();
                                }
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.res1price)
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.res1price), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 21)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[51]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.res2price && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                {
                                    object resClone = Instantiate(level.ResPrefab[21], new Vector3(randomx, 33f, -100), level.ResPrefab[21].transform.rotation);
                                    RuntimeServices.SetProperty(resClone, "tag", "Null");
                                    RuntimeServices.SetProperty(RuntimeServices.Invoke(resClone, "GetComponent", new object[]{typeof(ObjectStatus)}), "isDrag", true);
                                    level.ResCount[51]++;
                                    level.UpdateRes();
                                    level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft((GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(resClone, typeof(GameObject))));
                                    level.credits = level.credits - level.res2price;
                                    level.StartCoroutine_Auto(level.SalutesStart(3));
                                    BuyShot(Input.mousePosition);
                                    level.UpdateGoals();
                                }
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.res2price)
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.res2price), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 10)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[7]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[10] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[10], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[10].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[10];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[10])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[10]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 2)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[3]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[2] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[2], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[2].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[2];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[2])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[2]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 3)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[4]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[3] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[3], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[3].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[3];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[3])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[3]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 8)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[10]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[8] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[8], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[8].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[8];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[8])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[8]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 11)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[9]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[11] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                randomx = Random.Range(-100, -105);
                                CreatClone = (GameObject)Instantiate(level.CreatPrefab[11], new Vector3(randomx, 33f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[11].GetComponent(typeof(Transform)), "rotation"));
                                RuntimeServices.SetProperty(CreatClone.GetComponent(typeof(AI5)), "isStuned", true);
                                level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft(CreatClone));
                                level.credits = level.credits - level.CreatPrice[11];
                                level.StartCoroutine_Auto(level.SalutesStart(3));
                                BuyShot(Input.mousePosition);
                                level.UpdateGoals();
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[11])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[11]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] == 9)
                    {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[13]) && !isGUI && !shrdwnd.exwnd)
                        {
                            if (level.credits >= level.CreatPrice[9] && level.convair)
                            {
                                audio.PlayOneShot(ClkSnd);
                                Instantiate(level.CreatPrefab[9], new Vector3(Random.Range(-80, 80), 1.5f, -100), (Quaternion)UnityRuntimeServices.GetProperty(level.CreatPrefab[9].GetComponent(typeof(Transform)), "rotation"));
                                level.credits = level.credits - level.CreatPrice[9];
                                BuyShot(Input.mousePosition);
                            }
                            else
                            {
                                StartCoroutine_Auto(CreditsBlink(false));
                                StartCoroutine_Auto(NenMnMessage());
                            }
                        }
                        if (level.credits >= level.CreatPrice[9])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.CreatPrice[9]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] >= 30 && level.CreatAvail[r] <= 45)
                    {
                        int id = level.CreatAvail[r];
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[id]))
                        {
                            if (!isGUI && !shrdwnd.exwnd)
                            {
                                if (level.credits >= level.ResPrice[((int)(id - 30))] && level.convair)
                                {
                                    audio.PlayOneShot(ClkSnd);
                                    level.credits = level.credits - level.ResPrice[id - 30];
                                    randomx = Random.Range(-100, -105);
                                    {
                                        object resClone = Instantiate(level.ResPrefab[id - 30], new Vector3(randomx, 33f, -100), level.ResPrefab[id - 30].transform.rotation);
                                        RuntimeServices.SetProperty(resClone, "tag", "Null");
                                        RuntimeServices.SetProperty(RuntimeServices.Invoke(resClone, "GetComponent", new object[]{typeof(ObjectStatus)}), "isDrag", true);
                                        BuyShot(Input.mousePosition);
                                        level.StartCoroutine_Auto(level.SalutesStart(3));
                                        level.ResCount[id]++;
                                        level.UpdateRes();
                                        level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft((GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(resClone, typeof(GameObject))));
                                        level.UpdateGoals();
                                    }
                                }
                                else
                                {
                                    StartCoroutine_Auto(CreditsBlink(false));
                                    StartCoroutine_Auto(NenMnMessage());
                                }
                            }
                        }
                        if (level.credits >= level.ResPrice[((int)(id - 30))])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.ResPrice[((int)(id - 30))]), new Vector2(14f, 28f), VorFrb);
                    }
                    else if (level.CreatAvail[r] >= 65 && level.CreatAvail[r] <= 68)
                    {
                        int id = level.CreatAvail[r];
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                        if (GUI.Button(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)rows, 128, 128), res.Resourcetx[id]))
                        {
                            if (!isGUI && !shrdwnd.exwnd)
                            {
                                if (level.credits >= level.EggsPrice[((int)(id - 65))] && level.convair)
                                {
                                    audio.PlayOneShot(ClkSnd);
                                    level.credits = level.credits - level.EggsPrice[id - 65];
                                    randomx = Random.Range(-100, -105);
                                    {
                                        object eggClone = Instantiate(level.EggsPrefab[id - 65], new Vector3(10f, 40f, 220f), level.EggsPrefab[id - 65].transform.rotation);
                                        RuntimeServices.SetProperty(eggClone, "tag", "Null");
                                        RuntimeServices.SetProperty(RuntimeServices.Invoke(eggClone, "GetComponent", new object[]{typeof(ObjectStatus)}), "isDrag", true);
                                        level.StartCoroutine_Auto(level.SalutesStart(3));
                                        BuyShot(Input.mousePosition);
                                        level.ResCount[id]++;
                                        level.UpdateRes();
                                        level.UpdateGoals();
                                        level.convair.StartCoroutine_Auto(level.convair.ConvairMoveLeft((GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(eggClone, typeof(GameObject))));
                                    }
                                }
                                else
                                {
                                    StartCoroutine_Auto(CreditsBlink(false));
                                    StartCoroutine_Auto(NenMnMessage());
                                }
                            }
                        }
                        if (level.credits >= level.EggsPrice[((int)(id - 65))])
                        {
                            VorFrb = ZahlFrb;
                        }
                        else
                        {
                            VorFrb = NotEnoughtMneyClr;
                        }
                        Zeichnungsnummer(new Rect(Screen.width - 98 * cols - aspectstep - 30, (float)(rows + 19), 128, 128), RuntimeServices.op_Addition(string.Empty, level.EggsPrice[((int)(id - 65))]), new Vector2(14f, 28f), VorFrb);
                    }
                }
                GUI.color = new Color(1f, 1f, 1f, 1f);
                // Restores white tint and undoes the shop scale, leaving GUI.matrix as it was
                // before the shop row.
                GUIUtility.ScaleAroundPivot(new Vector2(1 / crtscale.x, 1 / crtscale.y), new Vector2(Camera.main.pixelWidth - aspectstep, 0f));
            }
            GUI.skin = BrefingSkin;
            // Recipes window, faded by wndcolors[3]. The ten recipe slots are laid out two per row
            // in five rows. Each one is covered by a lock texture while the matching MixAvail
            // entry is false.
            if (isrecipes)
            {
                GUI.color = wndcolors[3];
                GUI.DrawTexture(new Rect(Screen.width / 2 - 249, Screen.height / 2 - 256, 498, 512), Recipes, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 250, 300, 40), level.account.makedTx[21], ScaleMode.StretchToFill, true, 0);
                if (!level.MixAvail[0])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 218, Screen.height / 2 - 174, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[1])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 16, Screen.height / 2 - 174, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[2])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 218, Screen.height / 2 - 105, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[3])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 16, Screen.height / 2 - 105, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[4])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 218, Screen.height / 2 - 34, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[5])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 16, Screen.height / 2 - 34, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[6])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 218, Screen.height / 2 + 38, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[7])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 16, Screen.height / 2 + 38, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[8])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 218, Screen.height / 2 + 108, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                if (!level.MixAvail[9])
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 16, Screen.height / 2 + 108, 204, 59), RecipesLock, ScaleMode.StretchToFill, true, 0);
                }
                // The close button works only while iswnd[3] is still set. It clears the flag
                // first so that a second click during the fade-out cannot restart the fade, then
                // resumes time and fades the window out.
                if (GUI.Button(new Rect(Screen.width / 2 - 99, Screen.height / 2 + 175, 190, 75), string.Empty) && iswnd[3] && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    iswnd[3] = false;
                    Time.timeScale = 1f;
                    StartCoroutine_Auto(DissapearWnd(3));
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - 99, Screen.height / 2 + 175, 190, 75), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            // Result window, faded by wndcolors[2]. It shows the final credits, the elapsed time,
            // the bonus chosen by CalcBonus, the best time, and the gold or silver award for tier
            // 0 or 1.
            if (isresult)
            {
                GUI.color = wndcolors[2];
                GUI.DrawTexture(new Rect(Screen.width / 2 - 276, Screen.height / 2 - 226, 552, 452), ResultTx, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 138, Screen.height / 2 - 214, 300, 40), level.account.makedTx[22], ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 + 35, Screen.height / 2 - 120, 100, 30), level.account.makedTx[33], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 + 125, Screen.height / 2 - 120, 110, 30), RuntimeServices.op_Addition(string.Empty, level.credits), new Vector2(15, 30), ZahlFrb);
                GUI.DrawTexture(new Rect(Screen.width / 2 + 35, Screen.height / 2 - 60, 100, 30), level.account.makedTx[34], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 + 135, Screen.height / 2 - 60, 80, 30), timestr, new Vector2(15, 30), ZahlFrb);
                GUI.DrawTexture(new Rect(Screen.width / 2 + 35, Screen.height / 2 - 5, 100, 30), level.account.makedTx[35], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 + 125, Screen.height / 2 - 5, 110, 30), RuntimeServices.op_Addition(string.Empty, level.curbonus), new Vector2(15, 30), ZahlFrb);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 10, Screen.height / 2 + 57, 220, 30), level.account.makedTx[32], ScaleMode.StretchToFill, true, 0);
                // A new record is stored back into level.besttime as zero-padded strings. It is
                // also copied into the account's per-level best-time table together with the
                // account name, and saved. chk marks that this record save has already happened.
                if (minutes < System.Convert.ToInt32(level.besttime[0]) || minutes == System.Convert.ToInt32(level.besttime[0]) && seconds < System.Convert.ToInt32(level.besttime[1]) && !chk)
                {
                    chk = true;
                    level.besttime[0] = RuntimeServices.op_Addition(string.Empty, minutes);
                    level.besttime[1] = RuntimeServices.op_Addition(string.Empty, seconds);
                    if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(level.besttime[0], "length"), 1))
                    {
                        level.besttime[0] = RuntimeServices.InvokeBinaryOperator("op_Addition", "0", level.besttime[0]);
                    }
                    if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(level.besttime[1], "length"), 1))
                    {
                        level.besttime[1] = RuntimeServices.InvokeBinaryOperator("op_Addition", "0", level.besttime[1]);
                    }
                    level.account.HS.BstTime[(int)level.lvinfo.LevelId].times[0] = minutes;
                    level.account.HS.BstTime[(int)level.lvinfo.LevelId].times[1] = seconds;
                    level.account.HS.BstTime[(int)level.lvinfo.LevelId].name = level.account.lastaccount;
                    level.account.HS.SaveBstTm("vdt");
                }
                Zeichnungsnummer(new Rect(Screen.width / 2 + 45, Screen.height / 2 + 82, 100, 30), (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, level.besttime[0]), ":"), level.besttime[1]), typeof(string)), new Vector2(15, 30), ZahlFrb);
                if (tover == 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 230, Screen.height / 2 - 80, 128, 128), ResultAwardgold, ScaleMode.StretchToFill, true, 0);
                }
                else if (tover == 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 230, Screen.height / 2 - 80, 128, 128), ResultAwardsilver, ScaleMode.StretchToFill, true, 0);
                }
                // Confirming the result commits progress once, guarded by iswnd[2]. It adds the
                // bonus to the account, updates the level rating and unlock state, saves the
                // account, turns the HUD off, and fades the window, which then loads the next
                // scene.
                if (GUI.Button(new Rect(Screen.width / 2 - 91, Screen.height / 2 + 128, 200, 80), string.Empty) && iswnd[2] && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    iswnd[2] = false;
                    level.account.Bonus = level.account.Bonus + level.curbonus;
                    level.account.pass = true;
                    level.account.passcount = level.curbonus;
                    // A LevelAv value of 1 means the level is completed for the first time. That
                    // sets the change flags, and for levels 4, 5 and 51 it routes the exit to the
                    // comics scene. These checks use lastlevel before it is advanced below.
                    if (level.account.Acc1.LevelAv[(int)level.account.lastlevel] == 1)
                    {
                        level.account.ischange = true;
                        if (level.account.lastlevel <= 51)
                        {
                            level.account.ischangess = true;
                        }
                        if (level.account.lastlevel == 4 || level.account.lastlevel == 5 || level.account.lastlevel == 51)
                        {
                            iscomics = true;
                        }
                    }
                    // The rating only rises, never falls: tier 0 sets 4, tier 1 sets 3 and tier 2
                    // sets 2, each only if the stored value is lower. For example, a level rated 3
                    // and replayed in tier 0 becomes 4, while a tier-2 replay leaves it at 3.
                    if (tover == 0 && level.account.Acc1.LevelAv[(int)level.account.lastlevel] < 4)
                    {
                        level.account.Acc1.LevelAv[(int)level.account.lastlevel] = 4;
                    }
                    else if (tover == 1 && level.account.Acc1.LevelAv[(int)level.account.lastlevel] < 3)
                    {
                        level.account.Acc1.LevelAv[(int)level.account.lastlevel] = 3;
                    }
                    else if (tover == 2 && level.account.Acc1.LevelAv[(int)level.account.lastlevel] < 2)
                    {
                        level.account.Acc1.LevelAv[(int)level.account.lastlevel] = 2;
                    }
                    // Levels 51, 55, 58, 62 and 66 set deadlock instead of advancing. Any other
                    // level advances lastlevel and unlocks the next level to 1 if it was still 0.
                    if (level.account.lastlevel == 51 || level.account.lastlevel == 55 || level.account.lastlevel == 58 || level.account.lastlevel == 62 || level.account.lastlevel == 66)
                    {
                        level.account.deadlock = true;
                    }
                    else
                    {
                        level.account.lastlevel = (byte)(level.account.lastlevel + 1);
                        if (level.account.Acc1.LevelAv[(int)level.account.lastlevel] == 0)
                        {
                            level.account.Acc1.LevelAv[(int)level.account.lastlevel] = 1;
                        }
                    }
                    level.account.SaveAccount(level.account.lastaccount, level.account.accountsel);
                    // Disabling OnGUI and the camera's GUILayer, plus the listed renderers, clears
                    // the HUD before the door transition runs.
                    isenGUI = false;
                    RuntimeServices.SetProperty(((GUILayer)Camera.main.GetComponent(typeof(GUILayer))), "enabled", false);
                    if (level.mixer)
                    {
                        level.mixer.zobj[0].renderer.enabled = false;
                        level.mixer.zobj[1].renderer.enabled = false;
                    }
                    if (level.cook)
                    {
                        level.cook.zobj[0].renderer.enabled = false;
                        level.cook.zobj[1].renderer.enabled = false;
                    }
                    zobj[0].renderer.enabled = false;
                    zobj[1].renderer.enabled = false;
                    StartCoroutine_Auto(DissapearWnd(2));
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - 91, Screen.height / 2 + 128, 200, 80), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            // Goals window, faded by wndcolors[1]. It shows the level number (LvID + 1) and the
            // same per-goal labels as the side column, two goals per row, using the same 27 and 28
            // special cases.
            if (isgoals)
            {
                GUI.color = wndcolors[1];
                GUI.DrawTexture(new Rect(Screen.width / 2 - 276, Screen.height / 2 - 150, 552, 300), GoalsBoxTx, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 138, 300, 40), level.account.makedTx[20], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 138, 100, 40), RuntimeServices.op_Addition(string.Empty, level.LvID + 1), new Vector2(16, 32), ZahlFrb);
                if (level.goalsCount >= 1)
                {
                    if (!level.goalsCmp[0])
                    {
                        if (level.goalsID[0] == 28)
                        {
                            tempstr = level.goalsQuant[0].ToString();
                        }
                        else if (level.goalsID[0] == 27)
                        {
                            tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                        }
                        else
                        {
                            tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[0]], "/"), level.goalsQuant[0].ToString());
                        }
                        Zeichnungsnummer(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 65, 100, 40), tempstr, new Vector2(16, 32), ZahlFrb);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 65, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 245, Screen.height / 2 - 70, 50, 50), res.Resourcetx[level.goalsID[0]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 2)
                {
                    if (!level.goalsCmp[1])
                    {
                        if (level.goalsID[1] == 28)
                        {
                            tempstr = level.goalsQuant[1].ToString();
                        }
                        else if (level.goalsID[1] == 27)
                        {
                            tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                        }
                        else
                        {
                            tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[1]], "/"), level.goalsQuant[1].ToString());
                        }
                        Zeichnungsnummer(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 65, 100, 40), tempstr, new Vector2(16, 32), ZahlFrb);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 + 175, Screen.height / 2 - 65, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 45, Screen.height / 2 - 70, 50, 50), res.Resourcetx[level.goalsID[1]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 3)
                {
                    if (!level.goalsCmp[2])
                    {
                        if (level.goalsID[2] == 28)
                        {
                            tempstr = level.goalsQuant[2].ToString();
                        }
                        else if (level.goalsID[2] == 27)
                        {
                            tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                        }
                        else
                        {
                            tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[2]], "/"), level.goalsQuant[2].ToString());
                        }
                        Zeichnungsnummer(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 8, 100, 40), tempstr, new Vector2(16, 32), ZahlFrb);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 - 115, Screen.height / 2 + 8, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 245, Screen.height / 2 + 3, 50, 50), res.Resourcetx[level.goalsID[2]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 4)
                {
                    if (!level.goalsCmp[3])
                    {
                        if (level.goalsID[3] == 28)
                        {
                            tempstr = level.goalsQuant[3].ToString();
                        }
                        else if (level.goalsID[3] == 27)
                        {
                            tempstr = RuntimeServices.op_Addition((level.tforminglv1 / level.tforminglv1max * 100).ToString("f0"), "%");
                        }
                        else
                        {
                            tempstr = RuntimeServices.op_Addition(RuntimeServices.op_Addition(level.ResCount[level.goalsID[3]], "/"), level.goalsQuant[3].ToString());
                        }
                        Zeichnungsnummer(new Rect(Screen.width / 2 + 140, Screen.height / 2 + 8, 100, 40), tempstr, new Vector2(16, 32), ZahlFrb);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(Screen.width / 2 + 175, Screen.height / 2 + 8, 32, 32), GoalChkTx, ScaleMode.StretchToFill, true, 0);
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 45, Screen.height / 2 + 3, 50, 50), res.Resourcetx[level.goalsID[3]], ScaleMode.StretchToFill, true, 0);
                }
                // Closing the goals window resumes time. Unlike the other windows, this button
                // does not check for the exit window.
                if (GUI.Button(new Rect(Screen.width / 2 - 96.5f, Screen.height / 2 + 62, 200, 80), string.Empty) && iswnd[1])
                {
                    audio.PlayOneShot(ClkSnd);
                    iswnd[1] = false;
                    Time.timeScale = 1f;
                    StartCoroutine_Auto(DissapearWnd(1));
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - 96.5f, Screen.height / 2 + 62, 200, 80), level.account.makedTx[8], ScaleMode.StretchToFill, true, 0);
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            // Briefing window, faded by wndcolors[0]. Its OK button resumes time and starts the
            // level, then for story levels (leveltype 0) starts the message script chosen by
            // lastlevel. Several levels share MessagesLv15 or MessagesLv47, and levels without a
            // case get no script. Finally it starts Timer by name, so the clock only runs after
            // the briefing is dismissed.
            if (isbriffing)
            {
                GUI.color = wndcolors[0];
                GUI.Box(new Rect(Screen.width / 2 - 276, Screen.height / 2 - 288, 552, 576), string.Empty);
                if (GUI.Button(new Rect(Screen.width / 2 - 97.5f, Screen.height / 2 + 204, 200, 80), string.Empty) && iswnd[0] && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    iswnd[0] = false;
                    Time.timeScale = 1f;
                    StartCoroutine_Auto(DissapearWnd(0));
                    level.StartLevel();
                    if (level.account.leveltype == 0)
                    {
                        if (level.account.lastlevel == 0)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv1());
                        }
                        else if (level.account.lastlevel == 1)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv2());
                        }
                        else if (level.account.lastlevel == 2)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv3());
                        }
                        else if (level.account.lastlevel == 3)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv4());
                        }
                        else if (level.account.lastlevel == 4)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv5());
                        }
                        else if (level.account.lastlevel == 5)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv6());
                        }
                        else if (level.account.lastlevel == 6)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv7());
                        }
                        else if (level.account.lastlevel == 7)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv8());
                        }
                        else if (level.account.lastlevel == 8)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv9());
                        }
                        else if (level.account.lastlevel == 9)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv10());
                        }
                        else if (level.account.lastlevel == 14)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 11)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv47());
                        }
                        else if (level.account.lastlevel == 20)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 24)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv25());
                        }
                        else if (level.account.lastlevel == 29)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 31)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 37)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 41)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 45)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv15());
                        }
                        else if (level.account.lastlevel == 46)
                        {
                            level.lvmess.StartCoroutine_Auto(level.lvmess.MessagesLv47());
                        }
                    }
                    StartCoroutine("Timer");
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - 97.5f, Screen.height / 2 + 204, 200, 80), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 275, 300, 40), level.account.makedTx[20], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 275, 100, 40), RuntimeServices.op_Addition(string.Empty, level.LvID + 1), new Vector2(16, 32), ZahlFrb);
                GUI.DrawTexture(new Rect(Screen.width / 2 + 120, Screen.height / 2 - 35, 128, 128), ResultAwardgold, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 64, Screen.height / 2 - 35, 128, 128), ResultAwardsilver, ScaleMode.StretchToFill, true, 0);
                // Lists each goal's target quantity and icon, two per row, up to four goals.
                if (level.goalsCount >= 1)
                {
                    Zeichnungsnummer(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 200, 100, 40), RuntimeServices.op_Addition(string.Empty, level.goalsQuant[0]), new Vector2(16, 32), ZahlFrb);
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 245, Screen.height / 2 - 210, 50, 50), res.Resourcetx[level.goalsID[0]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 2)
                {
                    Zeichnungsnummer(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 200, 100, 40), RuntimeServices.op_Addition(string.Empty, level.goalsQuant[1]), new Vector2(16, 32), ZahlFrb);
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 45, Screen.height / 2 - 210, 50, 50), res.Resourcetx[level.goalsID[1]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 3)
                {
                    Zeichnungsnummer(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 135, 100, 40), RuntimeServices.op_Addition(string.Empty, level.goalsQuant[2]), new Vector2(16, 32), ZahlFrb);
                    GUI.DrawTexture(new Rect(Screen.width / 2 - 245, Screen.height / 2 - 140, 50, 50), res.Resourcetx[level.goalsID[2]], ScaleMode.StretchToFill, true, 0);
                }
                if (level.goalsCount >= 4)
                {
                    Zeichnungsnummer(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 135, 100, 40), RuntimeServices.op_Addition(string.Empty, level.goalsQuant[3]), new Vector2(16, 32), ZahlFrb);
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 45, Screen.height / 2 - 140, 50, 50), res.Resourcetx[level.goalsID[3]], ScaleMode.StretchToFill, true, 0);
                }
                // Bonus column: no-bonus amount, then silver time times[1] with its bonus, then
                // gold time times[0] with its bonus. Each time is zero-padded to MM:SS.
                Zeichnungsnummer(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 65, 100, 40), RuntimeServices.op_Addition("+", level.nobonus), new Vector2(16, 32), ZahlFrb);
                tmptm1 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[1], string.Empty, new object[]{(object)0})), typeof(string));
                tmptm2 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[1], string.Empty, new object[]{(object)1})), typeof(string));
                if (tmptm1.Length == 1)
                {
                    tmptm1 = RuntimeServices.op_Addition("0", tmptm1);
                }
                if (tmptm2.Length == 1)
                {
                    tmptm2 = RuntimeServices.op_Addition("0", tmptm2);
                }
                Zeichnungsnummer(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 55, 100, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, tmptm1), ":"), tmptm2), new Vector2(16, 32), ZahlFrb);
                Zeichnungsnummer(new Rect(Screen.width / 2 - 25, Screen.height / 2 + 65, 100, 40), RuntimeServices.op_Addition("+", level.silverbonus), new Vector2(16, 32), ZahlFrb);
                tmptm1 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[0], string.Empty, new object[]{(object)0})), typeof(string));
                tmptm2 = (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(level.times[0], string.Empty, new object[]{(object)1})), typeof(string));
                if (tmptm1.Length == 1)
                {
                    tmptm1 = RuntimeServices.op_Addition("0", tmptm1);
                }
                if (tmptm2.Length == 1)
                {
                    tmptm2 = RuntimeServices.op_Addition("0", tmptm2);
                }
                Zeichnungsnummer(new Rect(Screen.width / 2 + 135, Screen.height / 2 - 55, 100, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, tmptm1), ":"), tmptm2), new Vector2(16, 32), ZahlFrb);
                Zeichnungsnummer(new Rect(Screen.width / 2 + 160, Screen.height / 2 + 65, 100, 40), RuntimeServices.op_Addition("+", level.goldbonus), new Vector2(16, 32), ZahlFrb);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 265, Screen.height / 2 + 152, 220, 30), level.account.makedTx[32], ScaleMode.StretchToFill, true, 0);
                Zeichnungsnummer(new Rect(Screen.width / 2 - 65, Screen.height / 2 + 152, 100, 30), (string)Boo.Lang.Runtime.RuntimeServices.Coerce((object)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, level.besttime[0]), ":"), level.besttime[1]), typeof(string)), new Vector2(16, 32), ZahlFrb);
                // The best-time holder's name is drawn twice: first in dark grey, offset by 2
                // pixels, as a shadow, then in the number color on top. The current alpha is kept
                // so the window fade still applies.
                GUI.color = new Color(0.2f, 0.2f, 0.2f, GUI.color.a);
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(Screen.width / 2 + 67, Screen.height / 2 + 152, 150, 30), level.besttime[2]}, typeof(MonoBehaviour));
                GUI.color = new Color(ZahlFrb.r, ZahlFrb.g, ZahlFrb.b, GUI.color.a);
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(Screen.width / 2 + 65, Screen.height / 2 + 150, 150, 30), level.besttime[2]}, typeof(MonoBehaviour));
                GUI.color = new Color(1f, 1f, 1f, 1f);
            }
            // Talking head, scaled by tlkhscale around its own top-left corner so it shrinks in
            // place while CommunicatorDeploy slides it. The Next and Close buttons only raise
            // ready flags for other scripts to read. When a button is disabled, the disabled
            // texture is drawn in its place.
            if (istlkhead)
            {
                GUI.skin = TlkHdSk;
                GUIUtility.ScaleAroundPivot(tlkhscale, new Vector2(tlkhposx, tlkhhpvpnt));
                GUI.DrawTexture(new Rect(tlkhposx + 100, tlkhhpvpnt + tlkhposy, 312, 52), TalkingHeadDevice, ScaleMode.StretchToFill, true, 0);
                GUI.skin.button = NextBtStl;
                if (nextbten)
                {
                    if (GUI.Button(new Rect(tlkhposx + 171, tlkhhpvpnt + tlkhposy, 170, 48), string.Empty) && !nxtbtrdy && !shrdwnd.exwnd)
                    {
                        audio.PlayOneShot(ClkSnd);
                        nxtbtrdy = true;
                    }
                }
                else
                {
                    GUI.DrawTexture(new Rect(tlkhposx + 171, tlkhhpvpnt + tlkhposy, 170, 48), nxtdstx, ScaleMode.StretchToFill, true, 0);
                }
                GUI.skin.button = ClsBtStl;
                if (clsbten)
                {
                    if (GUI.Button(new Rect(tlkhposx + 101, tlkhhpvpnt + tlkhposy, 52, 48), string.Empty) && !clsbtrdy && !shrdwnd.exwnd)
                    {
                        audio.PlayOneShot(ClkSnd);
                        clsbtrdy = true;
                    }
                }
                GUI.DrawTexture(new Rect(tlkhposx, tlkhhpvpnt, 512, 256), TalkingHead, ScaleMode.StretchToFill, true, 0);
                // While not speaking, the lips rest on TlkHLips[16], so the lip array must hold at
                // least 17 textures.
                if (istlklips)
                {
                    GUI.DrawTexture(new Rect(tlkhposx + 96, tlkhhpvpnt + 124, 32, 16), TalkingHeadLips, ScaleMode.StretchToFill, true, 0f);
                }
                else
                {
                    GUI.DrawTexture(new Rect(tlkhposx + 96, tlkhhpvpnt + 124, 32, 16), TlkHLips[16], ScaleMode.StretchToFill, true, 0f);
                }
                // Dialogue text from level.tempstr is drawn with a shadow: the label color is
                // swapped to the shadow color for a copy offset by 2 pixels, then restored for the
                // main text. The skin's color is therefore unchanged for the next frame.
                textshdclrs[0] = GUI.skin.label.normal.textColor;
                GUI.skin.label.normal.textColor = textshdclrs[1];
                GUI.Label(new Rect(tlkhposx + 180 + 2, tlkhhpvpnt - 20 + 2, 240, 268), level.tempstr);
                GUI.skin.label.normal.textColor = textshdclrs[0];
                GUI.Label(new Rect(tlkhposx + 180, tlkhhpvpnt - 20, 240, 268), level.tempstr);
                if (istlkslh)
                {
                    GUI.DrawTexture(new Rect(tlkhposx + 50, tlkhhpvpnt + tlkslhposy, 400, 32), TlkTmpSlGs, ScaleMode.StretchToFill, true, 0);
                }
                // Undoes the head scale around the same pivot.
                GUIUtility.ScaleAroundPivot(new Vector2(1 / tlkhscale.x, 1 / tlkhscale.y), new Vector2(tlkhposx, tlkhhpvpnt));
            }
            GUI.skin = BrefingSkin;
            // Pause menu, hidden while any shared window is open. It has six buttons: resume, exit
            // to start screen, exit to map, settings, restart and help. Most of them swap ismenu
            // for a confirmation or help flag, so Escape in Update can back out to the menu.
            if (ismenu && !shrdwnd.stwnd && !shrdwnd.exwnd && !shrdwnd.reswnd)
            {
                // Opening the menu marks a visible customer that is in its own menu state as dead.
                if (level.customer && level.customer.ismenu && !level.customer.isHide)
                {
                    level.customer.isDead = true;
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - 194, Screen.height / 2 - 264, 388, 528), Menu, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 275, 200, 80), level.account.makedTx[36], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 120, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ismenu = false;
                    isexitstarscr = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 120, 200, 80), level.account.makedTx[10], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 48, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ismenu = false;
                    isexitmap = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 48, 200, 80), level.account.makedTx[13], ScaleMode.StretchToFill, true, 0);
                // Resume mirrors the Escape path. It clears the menu, restores time, clears isGUI
                // and sets isFoodPlace again.
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 191, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ismenu = false;
                    level.isFoodPlace = true;
                    Time.timeScale = 1f;
                    isGUI = false;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 - 191, 200, 80), level.account.makedTx[4], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 168, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ismenu = false;
                    ishelp = true;
                    hpages = 0;
                    tmpHelpTx = HelpTx[(int)hpages];
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 168, 200, 80), level.account.makedTx[16], ScaleMode.StretchToFill, true, 0);
                // Settings keeps the menu flag set, but the menu stays hidden because
                // shrdwnd.stwnd is now open. Closing settings with Escape therefore shows the menu
                // again.
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 24, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    shrdwnd.stwnd = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 24, 200, 80), level.account.makedTx[14], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 96, 200, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ismenu = false;
                    isrestart = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 101, Screen.height / 2 + 96, 200, 80), level.account.makedTx[15], ScaleMode.StretchToFill, true, 0);
            }
            // Exit-to-map confirmation. Yes loads MapScreen directly and No returns to the menu.
            if (isexitmap && !shrdwnd.exwnd)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 201, Screen.height * 0.5f - 119, 402, 238), ExitTx, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 201, Screen.height * 0.5f - 119, 402, 60), level.account.makedTx[28], ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 180, Screen.height * 0.5f - 30, 350, 40), level.account.makedTx[29], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    Application.LoadLevel("MapScreen");
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    isexitmap = false;
                    ismenu = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[3], ScaleMode.StretchToFill, true, 0);
            }
            // Exit-to-start-screen confirmation. It is the same dialog layout as the map exit,
            // with a different title, and loads StartScreen.
            if (isexitstarscr && !shrdwnd.exwnd)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 201, Screen.height * 0.5f - 119, 402, 238), ExitTx, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 201, Screen.height * 0.5f - 119, 402, 60), level.account.makedTx[27], ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 180, Screen.height * 0.5f - 30, 350, 40), level.account.makedTx[29], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    Application.LoadLevel("StartScreen");
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    isexitstarscr = false;
                    ismenu = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[3], ScaleMode.StretchToFill, true, 0);
            }
            // Restart confirmation. Yes restores timeScale to 1, because the menu paused it,
            // before reloading the Level1 scene.
            if (isrestart && !shrdwnd.exwnd)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 201, Screen.height * 0.5f - 119, 402, 238), ExitTx, ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 100, Screen.height * 0.5f - 129, 200, 80), level.account.makedTx[15], ScaleMode.StretchToFill, true, 0);
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 180, Screen.height * 0.5f - 30, 350, 40), level.account.makedTx[29], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    Time.timeScale = 1f;
                    Application.LoadLevel("Level1");
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 190, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[1], ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    isrestart = false;
                    ismenu = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f, Screen.height * 0.5f + 34, 180, 80), level.account.makedTx[3], ScaleMode.StretchToFill, true, 0);
            }
            // Help viewer. It shows HelpTx[hpages] with a back button that returns to the menu.
            // The left arrow appears only after the first page and the right arrow only before the
            // last, which keeps hpages within the array.
            if (ishelp)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.5f - 400, Screen.height * 0.5f - 300, 800, 600), tmpHelpTx, ScaleMode.StretchToFill, true, 0);
                if (GUI.Button(new Rect(Screen.width * 0.5f + 135, Screen.height * 0.5f + 220, 200, 60), string.Empty) && !shrdwnd.exwnd)
                {
                    audio.PlayOneShot(ClkSnd);
                    ishelp = false;
                    ismenu = true;
                }
                GUI.DrawTexture(new Rect(Screen.width * 0.5f + 135, Screen.height * 0.5f + 213, 200, 80), level.account.makedTx[8], ScaleMode.StretchToFill, true, 0);
                GUI.skin.button = BrefingSkin.customStyles[1];
                if (hpages > 0)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.5f + 80, Screen.height * 0.5f + 220, 60, 60), string.Empty) && !shrdwnd.exwnd)
                    {
                        audio.PlayOneShot(ClkSnd);
                        hpages = (byte)(hpages - 1);
                        tmpHelpTx = HelpTx[(int)hpages];
                    }
                    GUI.DrawTexture(new Rect(Screen.width * 0.5f + 94, Screen.height * 0.5f + 234, 32, 32), HlpArrTxL, ScaleMode.StretchToFill, true, 0f);
                }
                if (hpages < HelpTx.Length - 1)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.5f + 330, Screen.height * 0.5f + 220, 60, 60), string.Empty) && !shrdwnd.exwnd)
                    {
                        audio.PlayOneShot(ClkSnd);
                        hpages = (byte)(hpages + 1);
                        tmpHelpTx = HelpTx[(int)hpages];
                    }
                    GUI.DrawTexture(new Rect(Screen.width * 0.5f + 344, Screen.height * 0.5f + 234, 32, 32), HlpArrTxR, ScaleMode.StretchToFill, true, 0f);
                }
            }
            GUI.skin.button = BrefingSkin.customStyles[0];
            // Drawn last so the fade backdrop covers the whole HUD until AppearScene has finished.
            if (!isReady)
            {
                GUI.color = mncolor;
                GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), backdrop, ScaleMode.StretchToFill, true, 0f);
            }
        }
    }

    /// <summary>
    /// Draws text as a row of glyph textures from level.account.dgtstx, tinted by color. Each
    /// character is looked up by its position in "0123456789:/%+$", each glyph is glyph.x wide, and
    /// only area.x and area.y are used. For example, "12:05" draws glyphs 1, 2, 10, 0, 5 left to
    /// right. The text must contain only those characters, because IndexOf returns -1 for anything
    /// else. The caller's GUI.color is restored afterwards.
    /// </summary>
    public virtual void Zeichnungsnummer(Rect area, string text, Vector2 glyph, Color color)
    {
        Color tmpclr = GUI.color;
        GUI.color = color;
        for (int i = 0; i < text.Length; i++)
            GUI.DrawTexture(new Rect(area.x + i * glyph.x, area.y, glyph.x, glyph.y), level.account.dgtstx["0123456789:/%+$".IndexOf(text[i])], ScaleMode.StretchToFill, true, 0f);
        GUI.color = tmpclr;
    }
}
