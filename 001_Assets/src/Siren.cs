/*
 * Drives a siren's sound, particles and on-screen count. Start emits from spawnprt for three
 * seconds. SetAlarm shows a count for five seconds while AudioPunkt beeps. StartSiren and
 * StopSiren switch a looping clip and particles on and off.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Siren : MonoBehaviour
{
    public AudioClip SirenLoop;

    public AudioClip SirenOnce;

    public ParticleEmitter SirenParticle;

    public Transform spawnprt;

    public Transform[] zobj;

    public LevelStatus level;

    public Siren()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        this.audio.volume = level.account.sndvol;
        spawnprt.particleEmitter.emit = true;
        yield return new WaitForSeconds(3f);
        spawnprt.particleEmitter.emit = false;
    }

    public virtual System.Collections.IEnumerator SetAlarm(int cnt)
    {
        zobj[0].renderer.enabled = true;
        // The text is set by property name, so zobj[1] must carry a TextMesh; cnt 3 shows "3".
        RuntimeServices.SetProperty(zobj[1].GetComponent(typeof(TextMesh)), "text", string.Empty + cnt);
        zobj[1].renderer.enabled = true;
        // It is started by name so that StopCoroutine("AudioPunkt") can end the endless loop after
        // five seconds.
        StartCoroutine("AudioPunkt");
        SirenParticle.emit = true;
        yield return new WaitForSeconds(5f);
        SirenParticle.emit = false;
        StopCoroutine("AudioPunkt");
        zobj[0].renderer.enabled = false;
        zobj[1].renderer.enabled = false;
    }

    public virtual System.Collections.IEnumerator AudioPunkt()
    {
        for (; ; )
        {
            this.audio.PlayOneShot(SirenOnce);
            // Each beep takes the clip's length plus 0.5 s, so a 1 s clip repeats every 1.5 s.
            yield return new WaitForSeconds(SirenOnce.length);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public virtual void StopSiren()
    {
        this.audio.Stop();
        SirenParticle.emit = false;
    }

    public virtual void StartSiren()
    {
        this.audio.clip = SirenLoop;
        this.audio.loop = true;
        this.audio.Play();
        SirenParticle.emit = true;
    }
}
