/*
 * Runs one clickable 3D button on the start screen. Hovering swaps its texture, and a click plays
 * a sound and then acts by id: 0 opens the exit window, 1 opens rewards, and 2 loads a scene.
 * Every handler ignores input while any window or state flag on the shared StartScreen is set.
 * Only the id 1 button also bobs along z and steps through a 4x4 sprite sheet, using two endless
 * coroutines started in Awake.
 */
using UnityEngine;
[System.Serializable]
public class ExitButton : MonoBehaviour
{
  public Texture2D[] Tx;
  public StartScreen sscr;
  public int id;
  float offsetX;
  float offsetY;
  float frameoffset = 0.25f;
  float framespeed = 0.09f;
  int tcols = 4;
  int trows = 4;
  float oldz;
  float coeff;

  public ExitButton()
  {
  }

  public virtual void Awake()
  {
    // If the inspector left this unset, it falls back to the first StartScreen in the scene,
    // because Start and every mouse handler dereference sscr without a null check.
    if (!sscr) sscr = (StartScreen)FindObjectOfType(typeof(StartScreen));
    if (id == 1)
    {
      StartCoroutine(Swim());
      StartCoroutine(BlinkCmp());
    }
  }

  public virtual void Start()
  {
    // Start runs after Awake, so sscr has already been resolved here.
    GetComponent<AudioSource>().volume = sscr.accinfo.sndvol;
  }

  public virtual void OnMouseEnter()
  {
    // This guard is repeated in all three mouse handlers, so a new StartScreen flag has to be
    // added to each copy or the handlers will disagree.
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      // ismvav is false while the pointer is over the button and set back to true on exit.
      sscr.ismvav = false;
      GetComponent<Renderer>().material.mainTexture = Tx[1];
    }
  }

  public virtual void OnMouseExit()
  {
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      sscr.ismvav = true;
      GetComponent<Renderer>().material.mainTexture = Tx[0];
    }
  }

  public virtual void OnMouseOver()
  {
    if (!sscr.acwnd && !sscr.shrdwnd.stwnd && !sscr.shrdwnd.rwwnd && !sscr.crwnd && !sscr.shrdwnd.exwnd && !sscr.shrdwnd.reswnd && !sscr.enteracc && !sscr.rwwnd && !sscr.iscrash && !sscr.isaccexist && !sscr.shrdwnd.isexit)
    {
      if (Input.GetButtonDown("Fire1"))
      {
        GetComponent<AudioSource>().PlayOneShot(sscr.ClkSnd);
        // The id 1 button never shows the pressed texture Tx[2].
        if (id != 1) GetComponent<Renderer>().material.mainTexture = Tx[2];
        if (id == 0) sscr.shrdwnd.exwnd = true;
        else if (id == 1)
        {
          sscr.rwwnd = true;
          // The coroutine runs on StartScreen, so its lifetime follows that object rather than
          // this button.
          sscr.StartCoroutine(sscr.ShowAwards(true));
        }
        else if (id == 2) Application.LoadLevel("Savoc");
      }
      else if (Input.GetButtonUp("Fire1")) GetComponent<Renderer>().material.mainTexture = Tx[1];
    }
    else GetComponent<Renderer>().material.mainTexture = Tx[0];
  }

  public virtual System.Collections.IEnumerator Swim()
  {
    oldz = transform.position.z;
    // A random phase from 0 to 90 keeps several buttons from bobbing in step.
    coeff = UnityEngine.Random.Range(0f, 90f);
    while (true)
    {
      Vector3 pos = transform.position;
      // z swings between oldz-1.6 and oldz+1.6, and x and y are copied back unchanged each frame.
      pos.z = oldz + Mathf.Sin(Time.time + coeff) * 1.6f;
      transform.position = pos;
      yield return null;
    }
  }

  public virtual System.Collections.IEnumerator BlinkCmp()
  {
    while (true)
    {
      int i;
      // Rows go from 3 down to 0 (offsetY 0.75 to 0) and columns from 0 to 3 (offsetX 0 to 0.75),
      // because frameoffset 0.25 is one cell of the 4x4 sheet. The 16 frames at 0.09 s make a loop
      // of about 1.44 s.
      for (i = trows - 1; i > -1; i--)
      {
        offsetY = i * frameoffset;
        int j;
        for (j = 0; j < tcols; j++)
        {
          // The wait comes before each offset is applied, so the first frame appears after 0.09 s.
          yield return new WaitForSeconds(framespeed);
          offsetX = j * frameoffset;
          GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }
      }
    }
  }

  public virtual void Main()
  {
  }
}
