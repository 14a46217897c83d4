/*
 * Arrow button. Hovering swaps in the highlight texture and plays its sound, and leaving restores
 * both. Hovering while ctrl allows it asks ctrl to move one way or the other, depending on dir.
 */
using UnityEngine;
[System.Serializable]
public class ArrowRollAwd : MonoBehaviour
{
  TAward Twd;
  public bool dir;
  public StartScreen ctrl;
  public Texture2D[] txArr;

  public ArrowRollAwd()
  {
  }

  public virtual void Start()
  {
    GetComponent<AudioSource>().volume = ctrl.accinfo.sndvol;
  }

  public virtual void OnMouseOver()
  {
    if (GetComponent<Renderer>().enabled && ctrl.isawbkbt && TAward.Inactive && TAward.isDeployed)
    {
      // The shared TAward.Inactive flag is cleared first, so repeated OnMouseOver frames trigger
      // only one MoveTo until it is set again.
      TAward.Inactive = false;
      if (dir) ctrl.MoveTo((byte)3);
      else ctrl.MoveTo((byte)5);
    }
  }

  public virtual void OnMouseEnter()
  {
    if (ctrl.isawbkbt)
    {
      GetComponent<Renderer>().material.mainTexture = txArr[1];
      GetComponent<AudioSource>().Play();
    }
  }

  public virtual void OnMouseExit()
  {
    GetComponent<Renderer>().material.mainTexture = txArr[0];
    GetComponent<AudioSource>().Stop();
  }

  public virtual void Main()
  {
  }
}
