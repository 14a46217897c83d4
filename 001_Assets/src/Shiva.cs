/*
 * Loops a 4x4 sprite-sheet animation forever and chooses the texture for the next pass after each
 * full sheet.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shiva : MonoBehaviour
{
    private float offsetX;
    private float offsetY;

    public Texture2D[] Tx;

    // Use this for initialization
    public virtual void Awake()
    {
        StartCoroutine_Auto(AnimationLoop());
    }

    public virtual IEnumerator AnimationLoop()
    {
        byte randtx = 0;
        while (true)
        {
            // Rows run from offset y 0.75 down to 0 and columns from x 0 to 0.75, one frame every
            // 0.07 s, 16 frames per sheet.
            int i = 3;
            while (i > -1)
            {
                offsetY = i * 0.25f;//одна 4-я
                int j = 0;
                while (j < 4)
                {
                    yield return new WaitForSeconds(0.07f);
                    offsetX = j * 0.25f; //одна 4-я
                    renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
                    j++;
                }
                i--;
            }
            // Range(0, 10) excludes 10, so Tx[0] is chosen with a 1 in 10 chance.
            randtx = (byte)Random.Range(0, 10);
            if (randtx == 0) renderer.material.mainTexture = Tx[0];
            else renderer.material.mainTexture = Tx[1];
            yield return null;
        }
    }
}
