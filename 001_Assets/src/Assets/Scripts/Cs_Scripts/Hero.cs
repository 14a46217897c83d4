/*
 * Plays the material as a sprite sheet from a coroutine started in Awake. It steps the texture
 * offset across a rows-by-cols grid every spd seconds and now and then swaps Tx[0] for Tx[1].
 */
using UnityEngine;
[System.Serializable]
public class Hero : MonoBehaviour
{
  public float spd = 0.02f;
  float frameoffsety = 0.125f;
  float frameoffsetx = 0.125f;
  float offsetX;
  float offsetY;
  public int cols;
  public int rows;
  public Texture2D[] Tx;
  byte randomtx;
  byte counter;

  public Hero()
  {
  }

  public virtual void Awake()
  {
    frameoffsety = rows;
    frameoffsetx = cols;
    // This turns the counts into UV cell sizes; for example, rows 4 and cols 8 give 0.25 and
    // 0.125.
    frameoffsety = 1 / frameoffsety;
    frameoffsetx = 1 / frameoffsetx;
    StartCoroutine(AnimationLoop(spd));
  }

  public virtual System.Collections.IEnumerator AnimationLoop(float speed)
  {
    while (true)
    {
      if (counter <= 0)
      {
        // The integer Random.Range excludes its maximum, so 0 comes up one time in nine. Tx[1]
        // then stays for 3 or 4 passes while counter counts down.
        randomtx = (byte)Random.Range(0, 9);
        if (randomtx == 0)
        {
          GetComponent<Renderer>().material.mainTexture = Tx[1];
          counter = (byte)Random.Range(3, 5);
        }
        else GetComponent<Renderer>().material.mainTexture = Tx[0];
      }
      int i;
      for (i = rows - 1; i > -1; i--)
      {
        offsetY = i * frameoffsety;
        int j;
        for (j = 0; j < cols; j++)
        {
          yield return new WaitForSeconds(speed);
          offsetX = j * frameoffsetx;
          GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }
      }
      if (counter != 0) counter -= 1;
      yield return null;
    }
  }

  public virtual void Main()
  {
  }
}
