/*
 * Holds scene asset references and, on start, sets the audio volume from the level's account
 * before cycling the soundtrack clips forever.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ResourceRes : MonoBehaviour
{
    public AudioClip[] Strack;

    public AudioClip crPckUp;

    public AudioClip rsPckUp;

    public AudioClip dropSnd;

    public Texture2D helpcloudres;

    public Texture2D[] tabletx;

    public Material AMat;

    public Material Trash;

    public Texture2D[] Resourcetx;

    public Texture2D[] EggsTx;

    public Texture2D Bankbreak;

    public Texture2D Bankidle;

    public Texture2D Eggbreak;

    public GameObject terra;

    public GameObject grass;

    public GameObject tree01;

    public GameObject tree02;

    public Transform grada;

    public LevelStatus level;

    public ResourceRes()
    {
    }

    public virtual void Start()
    {
        this.audio.volume = this.level.account.mskvol;
        this.StartCoroutine(this.MusikLoop());
    }

    public virtual IEnumerator MusikLoop()
    {
        // The integer Range overload excludes its upper bound, so the start index is 0 to 3 and
        // Strack must hold at least four clips.
        byte idm = (byte)UnityEngine.Random.Range(0, 4);
        this.audio.clip = this.Strack[idm];
        this.audio.Play();
        do
        {
            // Waits exactly the current clip's length, then plays the next clip.
            yield return new WaitForSeconds(this.Strack[idm].length);
            idm = (byte)(idm + 1);
            // Wraps past the fourth clip, so starting at 2 plays 2, 3, 0, 1, 2 and onward.
            if (idm >= 4)
            {
                idm = 0;
            }
            this.audio.clip = this.Strack[idm];
            this.audio.Play();
        }
        while (true);
    }
}
