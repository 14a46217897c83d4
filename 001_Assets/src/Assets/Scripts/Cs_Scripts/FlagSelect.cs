/*
 * Makes a plane a clickable flag on the StartScreen. Hovering brightens pln and clears
 * sscr.ismvav, leaving restores both, and pressing Fire1 opens acwnd with a click sound. Each
 * handler acts only while none of StartScreen's window or state flags is set.
 */
using UnityEngine;
[System.Serializable]
public class FlagSelect : MonoBehaviour
{
  public StartScreen sscr;
  public Transform pln;

  public FlagSelect()
  {
  }

  public virtual void Awake()
  {
    // This is found in Awake so sscr is ready before Start reads its volume.
    sscr = (StartScreen)FindObjectOfType(typeof(StartScreen));
  }

  public virtual void Start()
  {
    GetComponent<AudioSource>().volume = sscr.accinfo.sndvol;
  }

  public virtual void OnMouseEnter()
  {
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      sscr.ismvav = false;
      // Color components above 1 brighten the material beyond its normal tint.
      pln.GetComponent<Renderer>().material.color = new Color(1.2f, 1.2f, 1.2f, 1f);
    }
  }

  public virtual void OnMouseExit()
  {
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      sscr.ismvav = true;
      pln.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
  }

  public virtual void OnMouseOver()
  {
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      if (Input.GetButtonDown("Fire1"))
      {
        // Once acwnd is set, the guard fails on later frames, so hovers and clicks are ignored and
        // the plane resets to plain white.
        sscr.acwnd = true;
        GetComponent<AudioSource>().PlayOneShot(sscr.ClkSnd);
      }
      else if (Input.GetButtonUp("Fire1")) pln.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
    }
    else pln.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
  }

  public virtual void Main()
  {
  }
}
