/*
 * Animates a belt by swapping the renderer's main texture between two frames, starting at Awake.
 */
using UnityEngine;
using System.Collections;

using System;
using Boo.Lang;
[Serializable]
public class ConvairLent : MonoBehaviour
{
    public Texture2D[] ResTx;
    
    public virtual void Awake()
    {
        StartCoroutine(Roll());
    }
    
    public virtual System.Collections.IEnumerator Roll()
    {
        while (true)
        {
            // Shows ResTx[0] and ResTx[1] for 0.1 s each, plus one extra frame per loop.
            for (int i = 0; i < 2; i++)
            {
                renderer.material.mainTexture = ResTx[i];
                yield return new WaitForSeconds(0.1f);
            }
            yield return null;
        }
    }
    
    public virtual void Main()
    {
    }
}
