/*
 * A collectible sprite that pops in, leaps sideways and then drifts and pulses until it is clicked
 * or its time runs out. Start chains the stages: Growth runs alongside Jump, and once Jump ends,
 * the swim, blink and 12‑second expiry coroutines start together. A click while isReady is set
 * cancels Jump, Swim and Crap and runs FlyUp, which credits the bonus and destroys the object.
 * Swim, Blink, Crap and Jump are started by name so they can be stopped by name from other
 * coroutines.
 */
using UnityEngine;

using System.Collections;
using ExtensionMethods;

[System.Serializable]
public class DNA : MonoBehaviour
{
    /// <summary>
    /// Start point of the jump, which Jump also uses as the origin for the arc height.
    /// </summary>
    Vector3 shootp;
    Vector3 dest;
    /// <summary>
    /// Gates clicks in OnMouseOver; Dissapear clears it so a fading object cannot be collected.
    /// </summary>
    bool isReady = true;
    float flyspeed = 10;
    /// <summary>
    /// Its sign is flipped at random in Jump, so the jump can go either way along z.
    /// </summary>
    float lengthjump = 35; //20-40
    float hightjumpcoeff = 1;//1-2
    float oldx;
    float scoeff;
    /// <summary>
    /// Amount added to the account bonus when the object is collected.
    /// </summary>
    int Dnacount = 1;
    byte dirjump;
    public LevelStatus level;
    void Awake()
    {
        // Takes the level's sounds, effect prefabs and account from the scene's LevelStatus
        // object.
        level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
        Vector3 pos = transform.position;
        pos.y = 60f;
        transform.position = pos;
    }
    IEnumerator Start()
    {
        StartCoroutine(Growth());

        audio.volume = level.account.sndvol;
        audio.PlayOneShot(level.DnaAppSnd);

        yield return StartCoroutine("Jump");

        StartCoroutine(SMelt());
        StartCoroutine("Swim");
        StartCoroutine("Crap");
        StartCoroutine("Blink");
    }



    //der appering
    public IEnumerator Growth()
    {
        // Shrinks to a tenth, grows at 20 tenths per second to 12 tenths (about 0.55 s), eases
        // back at 10 per second (0.2 s), then snaps to the exact original scale.
        Vector3 ss = transform.localScale / 10;
        transform.localScale = ss;
        while (transform.localScale.x < ss.x * 12)
        {
            transform.localScale += ss * 20 * Time.deltaTime;
            yield return null;
        }
        while (transform.localScale.x > ss.x * 10)
        {
            transform.localScale -= ss * 10 * Time.deltaTime;
            yield return null;
        }
        transform.localScale = ss * 10;
    }


    //после появления небольшое увел и уменьше до обычного размера
    public IEnumerator SMelt()
    {
        // A quick 20% pulse of the current scale, then a snap back to it.
        Vector3 ss = transform.localScale / 10;
        while (transform.localScale.x < ss.x * 12)
        {
            transform.localScale += ss * 40 * Time.deltaTime;
            yield return null;
        }
        transform.localScale = ss * 12;
        while (transform.localScale.x > ss.x * 10)
        {
            transform.localScale -= ss * 40 * Time.deltaTime;
            yield return null;
        }
        transform.localScale = ss * 10;
    }

    IEnumerator Swim()
    {
        oldx = transform.position.x;
        // A random phase so that several objects do not sway in step; x swings ±1.7 around the
        // starting x with a period of about 4.2 s.
        scoeff = Random.Range(0f, 90f);
        while (true)
        {
            transform.position = transform.position
                        .WithX(oldx + Mathf.Sin(Time.time * 1.5f + scoeff) * 1.7f);
            yield return null;
        }
    }


    IEnumerator Blink()
    {
        while (true)
        {
            // The loop tests only red, but all three channels move by the same 0.35 per second, so
            // they stay equal, cycling between 0.9 and 1.15 in about 0.7 s each way.
            while (renderer.material.color.r < 1.15f)
            {
                renderer.material.color = renderer.material.color
                                        .WithR(renderer.material.color.r + Time.deltaTime * 0.35f);
                renderer.material.color = renderer.material.color
                                        .WithG(renderer.material.color.g + Time.deltaTime * 0.35f);
                renderer.material.color = renderer.material.color
                                        .WithB(renderer.material.color.b + Time.deltaTime * 0.35f);
                yield return null;
            }
            renderer.material.color = renderer.material.color.WithR(1.15f);
            renderer.material.color = renderer.material.color.WithG(1.15f);
            renderer.material.color = renderer.material.color.WithB(1.15f);
            while (renderer.material.color.r > 0.9f)
            {
                renderer.material.color = renderer.material.color
                                        .WithR(renderer.material.color.r - Time.deltaTime * 0.35f);
                renderer.material.color = renderer.material.color
                                        .WithG(renderer.material.color.g - Time.deltaTime * 0.35f);
                renderer.material.color = renderer.material.color
                                        .WithB(renderer.material.color.b - Time.deltaTime * 0.35f);
                yield return null;
            }
            renderer.material.color = renderer.material.color.WithR(0.9f);
            renderer.material.color = renderer.material.color.WithG(0.9f);
            renderer.material.color = renderer.material.color.WithB(0.9f);
            yield return null;
        }

    }

    IEnumerator Dissapear()
    {
        Vector3 sstep = transform.localScale / 10;
        isReady = false;
        // Alpha drops at 0.7 per second, so a full fade from 1 takes about 1.3 s; shrinking starts
        // only once alpha is below 0.5.
        while (renderer.material.color.a > 0.1f)
        {
            if (renderer.material.color.a < 0.5f)
                if (transform.localScale.x > 0.01f)
                    transform.localScale -= sstep * Time.deltaTime * 10;
            renderer.material.color = renderer.material.color
                                    .WithA(renderer.material.color.a - Time.deltaTime * 0.7f);
            yield return null;
        }
    }

    //Выполняет подготовку – после чего запускает корутину - уничтожения 
    IEnumerator Crap()
    {
        yield return new WaitForSeconds(12f);
        yield return StartCoroutine(Dissapear());
        // Swim and Blink loop forever, so they are stopped before the object is destroyed.
        StopCoroutine("Swim");
        StopCoroutine("Blink");
        Destroy(gameObject);
    }
    //Подпрыгивание
    IEnumerator Jump()
    {
        dirjump = (byte)Random.Range(0, 2);
        if (dirjump == 0) lengthjump = -lengthjump;
        shootp = transform.position;
        dest = shootp + new Vector3(0, 0, lengthjump);
        float hcoeff = 0;
        Vector3 lowv = new Vector3(0, 0, 0);
        float highv = 0;
        Vector3 dir = dest - shootp;
        lowv = shootp;
        dir.Normalize();
        Vector3 testdir = new Vector3();
        // With distance L and factor h this gives 4h/L, so the parabola peak at L/2, which is
        // L²/4, becomes an offset of h·L, e.g. 35 for L=35 and h=1.
        hcoeff = Vector3.Distance(shootp, dest) * hightjumpcoeff /
        Mathf.Pow(Vector3.Distance(shootp, dest) * 0.5f, 2);
        while (true)
        {
            testdir = dest - lowv;
            testdir.Normalize();
            // Once lowv passes dest, testdir points the opposite way, so a z component goes from 1
            // to -1 and the difference of 2 exceeds 1, which ends the jump.
            if (
                Mathf.Abs(dir.x - testdir.x) > 1f ||
                Mathf.Abs(dir.z - testdir.z) > 1f
                )
            {
                Instantiate(level.PSPckFallField,
                transform.position + new Vector3(-10f, 0, 0)
                , level.PSPckFallField.rotation);
                break;
            }
            lowv += dir * flyspeed * Time.deltaTime * 5;
            transform.position = lowv;
            // Parabola d·(|L|−d), zero at both ends; Abs keeps it positive for a negative jump
            // length.
            highv = -(Vector3.Distance(shootp, lowv) * Vector3.Distance(shootp, lowv)) +
            (Vector3.Distance(shootp, lowv) * Mathf.Abs(lengthjump));
            transform.position = transform.position
                                .WithX(transform.position.x + highv * hcoeff);
            yield return null;
        }

        isReady = true;
    }

    // Взлетает наверх, добавляет очки и прочие расходы после - начисляет их.
    IEnumerator FlyUp()
    {
        Transform tmp = null;
        Instantiate(level.DnaSalutes, transform.position, level.DnaSalutes.rotation);
        tmp = (Transform)Instantiate(level.DnaStarsFly, transform.position, level.DnaStarsFly.rotation);
        tmp.parent = transform;
        StopCoroutine("Swim");
        StopCoroutine("Crap");
        // Heads toward the point (350, y, 120) at 390 units per second while spinning 100° per
        // second, and stops once x reaches 350.
        Vector3 dir = new Vector3(350, transform.position.y, 120) - transform.position;
        dir.Normalize();
        while (transform.position.x < 350)
        {
            transform.Rotate(0f, Time.deltaTime * 100, 0f);
            transform.position = transform.position + dir * 390 * Time.deltaTime;
            yield return null;
        }
        level.account.Bonus += Dnacount;
        audio.PlayOneShot(level.DnaCollectSnd);
        // Waits for the whole sound to play, because destroying the object would cut it off.
        yield return new WaitForSeconds(level.DnaCollectSnd.length);
        Destroy(gameObject);
    }

    public void OnMouseOver()
    {
        // Clicks count only while the button went down this frame and the object is ready, so it
        // cannot be collected twice or while fading.
        if (Input.GetButtonDown("Fire1") && isReady)
        {
            audio.PlayOneShot(level.DnaClickSnd);
            isReady = false;
            StopCoroutine("Jump");
            StartCoroutine(FlyUp());
        }
    }
}
