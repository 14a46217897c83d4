/*
 * Loops music at the account's volume, starting on a random one of the first four clips and
 * playing them in turn.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SorterMgMusic : MonoBehaviour
{
    public AudioClip[] Strack;
    public SorterMgLevel level;
    public void Start()
    {
        this.audio.volume = level.account.mskvol;
        StartCoroutine_Auto(MusikLoop());
    }
    public IEnumerator MusikLoop()
    {
        byte idm = (byte)UnityEngine.Random.Range(0, 4);
        this.audio.clip = Strack[idm];
        this.audio.Play();
        while (true)
        {
            // Waits out the current clip's length, then advances; the index wraps from 3 back to
            // 0.
            yield return new WaitForSeconds(Strack[idm].length);
            idm++;
            if (idm >= 4) idm = 0;
            this.audio.clip = Strack[idm];
            this.audio.Play();
        }
    }
}
