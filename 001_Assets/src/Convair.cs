/*
 * Runs a conveyor belt that carries objects forward along z and sorts each one when it reaches the
 * end. Awake caches the smoke child, the GUIGroup and the LevelStatus, then starts Roll, which
 * animates the belt texture. ConvairMoveLeft is started once per carried object and moves it each
 * frame until its z reaches 115. At that point the object's ObjectID decides what happens: it is
 * sent back to its AI, dropped beside the belt, or counted into the level's storage. The
 * ObjectStatus.isConvair flag stops a second ride on the same object and lets other code end a
 * ride by clearing it.
 */
using UnityEngine;

using System;
using Boo.Lang;
[Serializable]
public class Convair : MonoBehaviour
{
    public Texture2D[] ResTx;
    public AudioClip UpStoreSnd;
    public Transform dsmoke;
    private float stop = 115f;
    /// <summary>
    /// Speed in units per second along z; scaled by Time.deltaTime, so at 50 fps each frame adds 1
    /// unit.
    /// </summary>
    private float ridespeed = 50f;
    /// <summary>
    /// Set when an existing storage entry already handled the arriving object, whether it was
    /// counted or turned away as full, so the new-slot branches below skip it. The field is shared
    /// by every running ride and is reset when an object reaches the end.
    /// </summary>
    private bool Added;

    /// <summary>
    /// Pair of ObjectID and count that gets appended to level.StrArr; a fresh array is made for
    /// each new entry so earlier entries keep their values.
    /// </summary>
    private UnityScript.Lang.Array Elem = new UnityScript.Lang.Array(2);
    private LevelStatus level;
    private GUIGroup gui;
    
    public virtual void Awake()
    {
        dsmoke = transform.Find("Particle Building Smoke");
        gui = (GUIGroup) FindObjectOfType(typeof (GUIGroup));
        level = (LevelStatus) FindObjectOfType(typeof (LevelStatus));
        if (!level) print("No Link to Level");
        StartCoroutine(Roll());
    }
    
    public virtual System.Collections.IEnumerator ConvairMoveLeft(GameObject go)
    {
        // An object already riding is ignored, so a second call cannot start a parallel ride that
        // moves it twice as fast.
        if (go.GetComponent<ObjectStatus>().isConvair) yield break;
        else go.GetComponent<ObjectStatus>().isConvair = true;

        // Objects with ID 44 or 45 are unblocked as soon as they are placed on the belt.
        if ((go.GetComponent<ObjectStatus>().ObjectID == 44) || (go.GetComponent<ObjectStatus>().ObjectID == 45)) go.GetComponent<ObjectStatus>().isBlocked = false;
        while (true)
        {
            // The object can be destroyed elsewhere mid-ride, and the check is repeated every
            // frame after each yield.
            if (!go) yield break;
            if (!go.GetComponent<ObjectStatus>().isConvair) yield break;

            // Being picked up ends the ride and also clears the object's stored state.
            if (go.GetComponent<ObjectStatus>().isPicked)
            {
                go.GetComponent<ObjectStatus>().isStored = false;
                yield break;
            }


            if (go.GetComponent<ObjectStatus>().isBFly) yield break;
            if (!go.GetComponent<ObjectStatus>().isRiding && go.GetComponent<ObjectStatus>().FollowObj) Destroy(go.GetComponent<ObjectStatus>().FollowObj.gameObject);
            // End of the belt: the object is sorted here and then the ride ends.
            if (go.transform.position.z >= 115)
            {
                Added = false;
                Vector3 pos;
                // IDs below 30 are moved 40 units along x to floor height, un-stunned and handed
                // back to their AI.
                if (go.GetComponent<ObjectStatus>().ObjectID < 30)
                {
                    go.GetComponent<ObjectStatus>().isStored = false;
                    pos = go.transform.position;
                    pos.x += 40;
                    go.transform.position = pos;
                    pos = go.transform.position;
                    pos.y = 1;
                    go.transform.position = pos;
                    go.GetComponent<AI5>().isStuned = false;
                    
                    go.GetComponent<AI5>().Switch();
                    yield break;
                }
                else if ((go.GetComponent<ObjectStatus>().ObjectID > 59) && (go.GetComponent<ObjectStatus>().ObjectID < 79))
                {
                    // IDs 60 to 78 are dropped beside the belt; the integer Random.Range excludes
                    // its max, so z lands on 100 through 104.
                    pos = go.transform.position;
                    pos.x += 40;
                    go.transform.position = pos;
                    pos = go.transform.position;
                    pos.y = 1;
                    go.transform.position = pos;
                    pos = go.transform.position;
                    pos.z = UnityEngine.Random.Range(100, 105);
                    go.transform.position = pos;
                    yield break;
                }
                else
                {
                    // Looks for a storage entry whose first slot matches this ID, and stops at the
                    // first match.
                    for (int i = 0; i < level.StrArr.length; i++)
                    {
                        UnityScript.Lang.Array entry = (UnityScript.Lang.Array) level.StrArr[i];
                        if (go.GetComponent<ObjectStatus>().ObjectID == Convert.ToInt32(entry[0]))
                        {
                            // Each slot holds at most 99; for example, a count of 98 becomes 99,
                            // and the next arrival of that ID takes the else branch.
                            if (Convert.ToInt32(entry[1]) < 99)
                            {
                                audio.PlayOneShot(UpStoreSnd);
                                entry[1] = Convert.ToInt32(entry[1]) + 1;
                                level.StrTxt[i].text = entry[1].ToString();
                                Added = true;
                                gui.StartCoroutine(gui.AddDelay(i));
                                Destroy(go);
                            }
                            else
                            {
                                // The slot is full, so the object becomes a Resource with a timed
                                // death and is dropped beside the belt.
                                level.gui.StartCoroutine(level.gui.StrMessage(false));
                                    
                                Added = true;
                                go.tag = "Resource";
                                level.UpdateRes();
                                go.GetComponent<Resource>().StartCoroutine("TimedDeath2");
                                pos = go.transform.position;
                                pos.x += 40;
                                go.transform.position = pos;
                                pos = go.transform.position;
                                pos.y = 1;
                                go.transform.position = pos;
                                pos = go.transform.position;
                                pos.z = UnityEngine.Random.Range(100, 105);
                                go.transform.position = pos;
                            }
                            break;
                        }
                    }
                }
                // No entry matched and the slot count has reached gdsmax, so the object is dropped
                // as a Resource instead of being stored.
                if (!Added && (level.StrArr.length >= level.gdsmax))
                {
                    level.gui.StartCoroutine(level.gui.StrMessage(true));
                    go.tag = "Resource";
                    level.UpdateRes();
                    pos = go.transform.position;
                    pos.y = 1;
                    go.transform.position = pos;
                    pos = go.transform.position;
                    pos.x += 40;
                    go.transform.position = pos;
                    pos = go.transform.position;
                    pos.z = UnityEngine.Random.Range(100, 105);
                    go.transform.position = pos;
                }
                else if (!Added && (level.StrArr.length < level.gdsmax))
                {
                    // Opens a new slot whose index is the new length minus one; with two entries
                    // already present, index 2 gets its label enabled and set to "1".
                    audio.PlayOneShot(UpStoreSnd);
                    Elem = new UnityScript.Lang.Array(2);
                    Elem[0] = go.GetComponent<ObjectStatus>().ObjectID;
                    Elem[1] = 1;
                    level.StrArr.Add(Elem);
                    level.StrTxt[level.StrArr.length-1].enabled = true;
                    level.StrTxt[level.StrArr.length-1].text = "1";
                    level.StorageUP(go.GetComponent<ObjectStatus>().ObjectID, (byte)(level.StrArr.length-1), false);
                    Destroy(go);
                }
                // Clearing the flag lets the object ride again if it is put back on a belt.
                go.GetComponent<ObjectStatus>().isConvair = false;
                yield break;
            }
            // Advances the object along z by one frame's distance, then waits for the next frame.
            Vector3 ridePos = go.transform.position;
            ridePos.z += ridespeed * Time.deltaTime;
            go.transform.position = ridePos;
            yield return null;
        }

    }
    
    public virtual System.Collections.IEnumerator Roll()
    {
        while (true)
        {
            for (int i = 0; i < 4; i++)
            {
                // Cycles ResTx[0] to ResTx[3], 0.05 s each, plus one extra frame per cycle, so
                // ResTx needs at least four textures.
                renderer.material.mainTexture = ResTx[i];
                yield return new WaitForSeconds(0.05f);
            }
            yield return null;
        }
    }
    
    public virtual void Main()
    {
    }
}
