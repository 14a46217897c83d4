/*
 * Manages settings, exit, rewards and resolution windows that persist across scene loads and are
 * opened by setting the public flags stwnd, exwnd, rwwnd and reswnd. OnGUI draws whichever windows
 * are flagged. The settings window writes volumes and toggles straight into the shared TTrdg
 * account. It compares them with cached last values, so changes are applied and saved only when a
 * value differs. Closing the application is cancelled and turns into the exit window. Confirming
 * exit runs QuitSound, which leaves fullscreen, sets isexitinter so the next quit passes, then
 * calls ExitMyErt. Focus and pause changes mute or unmute the audio listener and update
 * SysWrapper.isact.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SharedWindows : MonoBehaviour
{
    private int btwidth;
    private int btheight;
    private int stepheight;
    private int stepwidth;
    private int rwwndwidth;
    private int rwwndheight;
    private int stwndwidth;
    private int stwndheight;
    private int exwndwidth;
    private int exwndheight;
    /// <summary>
    /// Count of available resolutions, used to size the scroll content in ResWnd.
    /// </summary>
    private int rsct;
    private float wndhp;
    private bool enble;
    private Vector2 scrollViewVector;
    /// <summary>
    /// The last-applied values; StWnd acts only when the account value differs from these.
    /// </summary>
    private bool lastfs;
    private bool lastcr;
    private Resolution[] resolutions;
    private AudioSource[] ASarr;
    private GameObject Tmpmsk;
    public GUISkin gSkin;
    public GUISkin sSkin;
    public GUIStyle StWndSt;
    public GUIStyle ExWndSt;
    public bool stwnd;
    public bool exwnd;
    public bool rwwnd;
    public bool isexit;
    public bool reswnd;
    public AudioClip ClkSnd;
    public AudioClip QuitSnd;
    private float lstmskvol;
    private float lstsndvol;
    public TTrdg account;
    private StartScreen startscr;
    public InitCustomerGUI guicust;
    public bool isexitinter;
    public static bool isfocus = true;
    public static bool isallowquit = false;
    /// <summary>
    /// Pixel sizes of the windows and the rewards button; windows are centred by subtracting half
    /// their size from half the screen.
    /// </summary>
    public SharedWindows()
    {
        btwidth = 130;
        btheight = 50;
        stepheight = 20;
        stepwidth = 30;
        rwwndwidth = 640;
        rwwndheight = 480;
        stwndwidth = 326;
        stwndheight = 454;
        exwndwidth = 402;
        exwndheight = 238;
        enble = true;
        scrollViewVector = new Vector2(0f, 0f);
    }
    public virtual void Awake()
    {
        // Keeps this object alive across scene loads, so scene scripts such as Savoc can find it
        // with FindObjectOfType.
        UnityEngine.Object.DontDestroyOnLoad(this);
        checked
        {
            resolutions = Screen.resolutions;
            rsct = Extensions.get_length(resolutions);
            startscr = (StartScreen)UnityEngine.Object.FindObjectOfType(typeof(StartScreen));
            this.account = (TTrdg)UnityEngine.Object.FindObjectOfType(typeof(TTrdg));
            if (!this.account)
            {
                print("noconnection to account");
            }
            // Seeding the caches from the saved account means the first StWnd frame sees no change
            // and does not save or reset the resolution.
            audio.volume = this.account.sndvol;
            lastfs = this.account.tglfullscr;
            lstmskvol = this.account.mskvol;
            lstsndvol = this.account.sndvol;
            lastfs = this.account.tglfullscr;
            lastcr = this.account.tglcursor;
        }
    }
    public virtual void GatherAudioSource()
    {
        checked
        {
            // Only sources present when called are found, so scene scripts call this again after a
            // load. Every source gets sndvol first; if the "Res"-tagged object's source was among
            // them, the later mskvol assignment wins.
            ASarr = (AudioSource[])UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
            for (var i = 0; i < Extensions.get_length(ASarr); i++)
            {
                ASarr[i].volume = this.account.sndvol;
            }
            audio.volume = this.account.sndvol;
            Tmpmsk = GameObject.FindWithTag("Res");
            if (Tmpmsk)
            {
                Tmpmsk.audio.volume = this.account.mskvol;
            }
        }
    }
    public virtual void OnGUI()
    {
        GUI.skin = gSkin;
        checked
        {
            // Once isexit is set, the settings and exit windows stop drawing while the quit
            // sequence runs.
            if (stwnd && !isexit)
            {
                GUI.skin.window = StWndSt;
                // Centred with integer division; on 1024x768 the window is placed at 512-163=349,
                // 384-227=157.
                GUI.Window(0, new Rect((float)(Screen.width / 2 - stwndwidth / 2), (float)(Screen.height / 2 - stwndheight / 2), (float)stwndwidth, (float)stwndheight), new GUI.WindowFunction(this.StWnd), string.Empty);
            }
            if (exwnd && !isexit)
            {
                GUI.skin.window = ExWndSt;
                GUI.Window(2, new Rect((float)(Screen.width / 2 - exwndwidth / 2), (float)(Screen.height / 2 - exwndheight / 2), (float)exwndwidth, (float)exwndheight), new GUI.WindowFunction(this.ExWnd), string.Empty);
            }
            if (rwwnd)
            {
                GUI.Window(0, new Rect((float)(Screen.width / 2 - rwwndwidth / 2), (float)(Screen.height / 2 - rwwndheight / 2), (float)rwwndwidth, (float)rwwndheight), new GUI.WindowFunction(this.RwWnd), "Rewards");
            }
            if (reswnd)
            {
                GUI.skin.window = StWndSt;
                // Same 326x454 size as the settings window, with the half sizes 163 and 227
                // written directly; it is forced in front of the other windows.
                GUI.Window(1, new Rect((float)(Screen.width / 2 - 163), (float)(Screen.height / 2 - 227), 326f, 454f), new GUI.WindowFunction(this.ResWnd), string.Empty);
                GUI.BringWindowToFront(1);
            }
        }
    }
    public virtual void StWnd(int windowID)
    {
        checked
        {
            // The empty buttons are clicked through the textures drawn afterwards on the same
            // rects.
            if (GUI.Button(new Rect(63f, 354f, 200f, 80f), string.Empty))
            {
                audio.PlayOneShot(ClkSnd);
                stwnd = false;
            }
            GUI.DrawTexture(new Rect(63f, 354f, 200f, 80f), account.makedTx[4], ScaleMode.StretchToFill, true, 0f);
            GUI.DrawTexture(new Rect(65f, -10f, 200f, 80f), account.makedTx[14], ScaleMode.StretchToFill, true, 0f);
            GUI.skin = sSkin;
            GUI.DrawTexture(new Rect(36f, 75f, 250f, 40f), account.makedTx[30], ScaleMode.StretchToFill, true, 0f);
            // The sliders write directly into the account; changes are noticed by comparing with
            // the cached values further down.
            account.mskvol = GUI.HorizontalSlider(new Rect(20f, 105f, (float)(stwndwidth - 40), 30f), account.mskvol, 0f, 1f);
            GUI.DrawTexture(new Rect(36f, 125f, 250f, 40f), account.makedTx[31], ScaleMode.StretchToFill, true, 0f);
            account.sndvol = GUI.HorizontalSlider(new Rect(20f, 165f, (float)(stwndwidth - 40), 30f), account.sndvol, 0f, 1f);
            GUI.DrawTexture(new Rect(63f, 195f, 200f, 30f), account.makedTx[12], ScaleMode.StretchToFill, true, 0f);
            account.tglfullscr = GUI.Toggle(new Rect(63f, 195f, 200f, 30f), account.tglfullscr, string.Empty);
            GUI.DrawTexture(new Rect(83f, 230f, 200f, 30f), account.makedTx[38], ScaleMode.StretchToFill, true, 0f);
            account.tglcursor = GUI.Toggle(new Rect(63f, 230f, 200f, 30f), account.tglcursor, string.Empty);
            if (GUI.Button(new Rect(63f, 265f, 200f, 80f), string.Empty))
            {
                audio.PlayOneShot(ClkSnd);
                stwnd = false;
                reswnd = true;
            }
            GUI.DrawTexture(new Rect(63f, 265f, 200f, 80f), account.makedTx[37], ScaleMode.StretchToFill, true, 0f);
            // Both branches call ResetResolution, which itself picks the fullscreen resolution or
            // 800x600 from account.tglfullscr.
            if (account.tglfullscr != lastfs)
            {
                if (account.tglfullscr)
                {
                    ResetResolution();
                    lastfs = account.tglfullscr;
                }
                else
                {
                    ResetResolution();
                    lastfs = account.tglfullscr;
                }
                account.SaveAccount(this.account.lastaccount, this.account.accountsel);
            }
            if (account.tglcursor != lastcr)
            {
                if (account.tglcursor)
                {
                    // A true tglcursor hides the system cursor.
                    Screen.showCursor = false;
                }
                else
                {
                    Screen.showCursor = true;
                }
                account.SaveAccount(this.account.lastaccount, this.account.accountsel);
                lastcr = account.tglcursor;
            }
            // Dragging a slider changes the value on many frames, so every such frame reapplies
            // volumes to all sources and saves the account.
            if (account.sndvol != lstsndvol || account.mskvol != lstmskvol)
            {
                GatherAudioSource();
                lstsndvol = account.sndvol;
                lstmskvol = account.mskvol;
                account.SaveAccount(this.account.lastaccount, this.account.accountsel);
            }
        }
    }
    public virtual void ExWnd(int windowID)
    {
        checked
        {
            GUI.DrawTexture(new Rect(100f, 12f, 200f, 40f), account.makedTx[18], ScaleMode.StretchToFill, true, 0f);
            GUI.DrawTexture(new Rect(30f, 90f, 350f, 40f), account.makedTx[29], ScaleMode.StretchToFill, true, 0f);
            // GUI.Button is evaluated before the isexit test, so the button is still drawn but
            // does nothing once exiting has begun.
            if (GUI.Button(new Rect(10f, 153f, 180f, 80f), string.Empty) && !isexit)
            {
                isexit = true;
                StartCoroutine(QuitSound());
                audio.PlayOneShot(ClkSnd);
            }
            GUI.DrawTexture(new Rect(10f, 153f, 180f, 80f), account.makedTx[1], ScaleMode.StretchToFill, true, 0f);
            if (GUI.Button(new Rect(200f, 153f, 180f, 80f), string.Empty) && !isexit)
            {
                audio.PlayOneShot(ClkSnd);
                exwnd = false;
                // When cancelling the exit in level 1, the cursor is hidden again;
                // OnApplicationQuit shows it when opening this window there.
                if (SysWrapper.lvld == 1)
                {
                    Screen.showCursor = false;
                }
            }
            GUI.DrawTexture(new Rect(200f, 153f, 180f, 80f), account.makedTx[3], ScaleMode.StretchToFill, true, 0f);
        }
    }
    public virtual void RwWnd(int windowID)
    {
        checked
        {
            // Centred near the bottom of the 640x480 window: x = 320-65 = 255, y = 480-(50+20) =
            // 410.
            if (GUI.Button(new Rect((float)(rwwndwidth / 2 - btwidth / 2), (float)(rwwndheight - (btheight + stepheight)), (float)btwidth, (float)btheight), "Back"))
            {
                audio.PlayOneShot(ClkSnd);
                rwwnd = false;
            }
        }
    }
    public virtual void ResWnd(int windowID)
    {
        checked
        {
            GUI.Label(new Rect(36f, 10f, 250f, 40f), "Resolutions");
            // Content height is 37 px per resolution; for 10 resolutions it is 370 px in a 260 px
            // view, so it scrolls.
            scrollViewVector = GUI.BeginScrollView(new Rect(35f, 75f, 265f, 260f), scrollViewVector, new Rect(0f, 10f, 238f, (float)(rsct * 37)));
            for (var i = 0; i < Extensions.get_length(resolutions); i++)
            {
                // A click only acts while fullscreen is on; in windowed mode the list is shown but
                // ignored.
                if (GUI.Button(new Rect(0f, (float)(i * 37), 248f, 56f), RuntimeServices.op_Addition(RuntimeServices.op_Addition(resolutions[i].width.ToString(), "x"), resolutions[i].height.ToString())) && account.tglfullscr)
                {
                    // Applies only when the chosen mode differs in width, height or refresh rate,
                    // or when the screen's fullscreen state no longer matches the setting.
                    if (account.curres.width != resolutions[i].width || account.curres.height != resolutions[i].height || account.curres.refreshRate != resolutions[i].refreshRate || account.tglfullscr != Screen.fullScreen)
                    {
                        account.curres.width = resolutions[i].width;
                        account.curres.height = resolutions[i].height;
                        account.curres.refreshRate = resolutions[i].refreshRate;
                        Screen.SetResolution(resolutions[i].width, resolutions[i].height, account.tglfullscr, resolutions[i].refreshRate);
                        // Rescales the customer GUI to the new size and, if a GUIGroup exists in
                        // the scene, restarts its head positioning.
                        guicust.RescalePositions(resolutions[i].width, resolutions[i].height);
                        var tmpgui = (GUIGroup)UnityEngine.Object.FindObjectOfType(typeof(GUIGroup));
                        if (tmpgui)
                        {
                            tmpgui.StartCoroutine(tmpgui.SetHeadPos());
                        }
                    }
                    // Returns to the settings window whether or not the resolution changed.
                    stwnd = true;
                    reswnd = false;
                }
            }
            GUI.EndScrollView();
            if (GUI.Button(new Rect(63f, 355f, 200f, 80f), "Back"))
            {
                audio.PlayOneShot(ClkSnd);
                stwnd = true;
                reswnd = false;
            }
        }
    }
    public virtual void OnApplicationQuit()
    {
        // In level 1 the cursor is shown so it can be used on the exit window.
        if(SysWrapper.lvld == 1)
            Screen.showCursor = true;
        // Set only by QuitSound, so every other quit request is cancelled and the exit window is
        // shown instead.
        if (isexitinter)
        {
            return;
        }
        if (!exwnd)
        {
            exwnd = true;
        }
        Application.CancelQuit();
    }
    /// <summary>
    /// Fullscreen uses the saved account.curres; windowed always uses 800x600. After saving, only
    /// the first of GUIGroup, MapScreen or ComicsScreen found is repositioned, in that order.
    /// </summary>
    public virtual void ResetResolution()
    {
        var tmpgui = (GUIGroup)UnityEngine.Object.FindObjectOfType(typeof(GUIGroup));
        var tmpms = (MapScreen)UnityEngine.Object.FindObjectOfType(typeof(MapScreen));
        checked
        {
            var tmpcm = (ComicsScreen)UnityEngine.Object.FindObjectOfType(typeof(ComicsScreen));
            if (account.tglfullscr)
            {
                Screen.SetResolution(account.curres.width, account.curres.height, account.tglfullscr);
                guicust.RescalePositions(account.curres.width, account.curres.height);
            }
            else
            {
                Screen.SetResolution(800, 600, account.tglfullscr);
                guicust.RescalePositions(800, 600);
            }
            account.SaveAccount(this.account.lastaccount, this.account.accountsel);
            if (tmpgui)
            {
                tmpgui.StartCoroutine(tmpgui.SetHeadPos());
            }
            else if (tmpms)
            {
                tmpms.StartCoroutine(tmpms.DNABind());
            }
            else if (tmpcm)
            {
                tmpcm.ComixPos();
            }
        }
    }
    /// <summary>
    /// Switches to an 800x600 window without changing account.tglfullscr, so the saved setting is
    /// kept. It waits frame by frame until Screen.fullScreen reports false, because the mode change
    /// takes effect later, then repositions scene GUI as ResetResolution does.
    /// </summary>
    public virtual IEnumerator ToNotFS()
    {
        if (account.tglfullscr)
        {
            var tmpgui = (GUIGroup)UnityEngine.Object.FindObjectOfType(typeof(GUIGroup));
            var tmpms = (MapScreen)UnityEngine.Object.FindObjectOfType(typeof(MapScreen));
            var tmpcm = (ComicsScreen)UnityEngine.Object.FindObjectOfType(typeof(ComicsScreen));
            checked
            {
                Screen.SetResolution(800, 600, false);
                guicust.RescalePositions(800, 600);
                while (true)
                {
                    if (!Screen.fullScreen)
                    {
                        break;
                    }
                    yield return null;
                }
                if (tmpgui)
                {
                    tmpgui.StartCoroutine(tmpgui.SetHeadPos());
                }
                else if (tmpms)
                {
                    tmpms.StartCoroutine(tmpms.DNABind());
                }
                else if (tmpcm)
                {
                    tmpcm.ComixPos();
                }
            }
        }
    }
    public virtual void OnApplicationFocus(bool hasFocus)
    {
        // Focus changes are ignored once the quit sequence has started.
        if (!isexit)
        {
            Correction(hasFocus);
        }
    }
    public virtual void OnApplicationPause(bool pauseStatus)
    {
        // Only the pause event is handled, and it is treated as a loss of focus; resuming relies
        // on OnApplicationFocus.
        if (pauseStatus && !isexit)
        {
            Correction(!pauseStatus);
        }
    }
    public virtual void ResetCursor()
    {
        checked
        {
            // Passes the centre of the saved resolution; for 1280x720 that is (640, 360).
            SysInter.SetCursorPos((int)(account.curres.width * 0.5f), (int)(account.curres.height * 0.5f));
        }
    }
    public virtual void Correction(bool hasFocus)
    {
        if (hasFocus)
        {
            if (SysInter.ismin)
            {
                SysInter.ismin = !SysInter.ismin;
            }
            SysWrapper.isact = true;
            AudioListener.volume = 1f;
        }
        else
        {
            SysWrapper.isact = false;
            // Mutes all audio while the application is unfocused; regaining focus restores volume
            // 1.
            AudioListener.volume = 0;
        }
        if (account.tglcursor)
        {
            SysInter.ShowCursor(false);
            SysInter.ShowCursor(true);
            Screen.showCursor = false;
        }
    }
    public virtual IEnumerator QuitSound()
    {
        checked
        {
            SysInter.UnHookAll();
            audio.PlayOneShot(QuitSnd);
            // WaitForSeconds runs on scaled time, so with timeScale 0 it would never finish; in
            // that case only one frame is waited.
            if (Time.timeScale == 1f)
            {
                yield return new WaitForSeconds(QuitSnd.length);
            }
            else
            {
                yield return null;
            }
            // Lets the remaining steps keep running even if the window loses focus during the
            // quit.
            Application.runInBackground = true;
            // Waits until the windowed switch has taken effect before exiting.
            yield return StartCoroutine(ToNotFS());
            // Set before ExitMyErt so that a quit request reaching OnApplicationQuit afterwards is
            // no longer cancelled.
            isexitinter = true;
            ((ExitMy)gameObject.GetComponent("ExitMy")).ExitMyErt();
        }
    }
}
