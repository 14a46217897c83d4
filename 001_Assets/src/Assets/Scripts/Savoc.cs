/*
 * Runs a scene that leaves for StartScreen when Escape, Space or Return is pressed, or its bottom
 * button is clicked. On Awake it finds the persistent SharedWindows and TTrdg objects, reapplies
 * audio volumes, recenters the cursor, sets SysWrapper.lvld to 0 and pre-runs the particle
 * emitters. Input is ignored for the first 0.3 seconds. Holding X and pressing P loads MiniGame1.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Savoc : MonoBehaviour
{
    /// <summary>
    /// Starts true so input is blocked until Start's delay ends; it is set true again when leaving,
    /// so held keys cannot load twice.
    /// </summary>
    private bool isint = true;
    private TTrdg account;
    private SharedWindows shrdwnd;
    public ParticleEmitter[] prt;
    public GUISkin gSkin;
    public virtual void Awake()
    {
        shrdwnd = (SharedWindows)UnityEngine.Object.FindObjectOfType(typeof(SharedWindows));
        this.account = (TTrdg)UnityEngine.Object.FindObjectOfType(typeof(TTrdg));
        shrdwnd.GatherAudioSource();
        shrdwnd.ResetCursor();
        checked
        {
            SysWrapper.lvld = 0;
            for (var i = 0; i < Extensions.get_length(prt); i++)
            {
                // Advances each emitter by 12 seconds, so particles appear already in motion
                // instead of starting from an empty emitter.
                prt[i].Simulate(12f);
            }
        }
    }
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.3f);

        isint = false;
    }
    public virtual void Update()
    {
        // GetKey reports held keys every frame, so isint is set before loading to make the load
        // happen once.
        if ((Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Return)) && !isint && !SysInter.iswndmdtgl)
        {
            isint = true;
            Application.LoadLevel("StartScreen");
        }
        // Needs X held and P pressed on this exact frame; isint does not gate it.
        if (Input.GetKey(KeyCode.X) && Input.GetKeyDown(KeyCode.P))
        {
            Application.LoadLevel("MiniGame1");
        }
    }
    public virtual void OnGUI()
    {
        GUI.skin = gSkin;
        checked
        {
            // The empty-label button catches clicks and the texture is then drawn over the same
            // rect; at width 800 it sits at x 299, 101 px above the bottom.
            if (GUI.Button(new Rect((float)Screen.width * 0.5f - 101f, (float)(Screen.height - 101), 200f, 80f), string.Empty))
            {
                if (!shrdwnd.exwnd && !isint)
                {
                    audio.PlayOneShot(shrdwnd.ClkSnd);
                    Application.LoadLevel("StartScreen");
                }
            }
            GUI.DrawTexture(new Rect((float)Screen.width * 0.5f - 101f, (float)(Screen.height - 101), 200f, 80f), account.makedTx[4], ScaleMode.StretchToFill, true, 0f);
        }
    }
}
