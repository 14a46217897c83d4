/*
 * Runs the scripted communicator dialogue for levels 4 to 6 as Unity coroutines. Each message is
 * written into level.tempstr, the GUI's "Talking" coroutine is started by name, and GUI flags are
 * then polled frame by frame until the player advances, closes the panel, or completes an in-game
 * action. Most messages follow one pattern: wait tmdel, enable the next button, let the talk run
 * for about two seconds unless next is pressed first, stop the talk, and if it was not skipped,
 * wait for next or close. The fields jmp and accum are scratch state reset before every message,
 * so two of these coroutines running together would overwrite each other's values. Hint arrows are
 * placed from HintArrowPos entries before ArrowHint or SnapArrowHint is started by name, and each
 * way out of a hinted wait calls ResetArrow on the arrows it started.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class LevelMessages : MonoBehaviour
{
    /// <summary>
    /// Level 4 script. It shows two plain messages, then a message once ResCount[31] becomes
    /// positive that points an arrow until level.cook is occupied, then a message after
    /// ResCount[38] becomes positive, and finally a clone of level.Flea with a message that waits
    /// for fleafrag. messages4 must hold at least five entries.
    /// </summary>
    public virtual IEnumerator MessagesLv4()
    {
        // Waits one second of scaled game time before opening the communicator.
        yield return new WaitForSeconds(1f); 
        // The text is cleared before the deploy, and the first message is assigned only after the
        // deploy coroutine has finished.
        level.tempstr = string.Empty;
        // Yielding the Coroutine returned by StartCoroutine suspends this coroutine until
        // CommunicatorDeploy(true) has run to its end.
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.tempstr = messages4[0];
        // Started by string name so that the StopCoroutine("Talking") calls below can stop it;
        // Unity's string overload only stops coroutines started with that string on the same
        // MonoBehaviour, here level.gui.
        level.gui.StartCoroutine("Talking");
        // jmp records whether the player skipped with the next button, and accum counts seconds in
        // the talk window. Both are fields reused by every message, so they are reset here.
        jmp = false;
        accum = 0f;
        // During this tmdel wait neither close nor next is polled.
        yield return new WaitForSeconds(tmdel);
        // nxtbtrdy is cleared after the button is enabled, so a press left over from an earlier
        // message does not skip this one at once.
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        // Talk window: close aborts the whole script, next sets jmp and skips the later wait, and
        // otherwise the loop ends once accum reaches 2. The check runs before the increment, so at
        // 60 frames per second (deltaTime about 0.0167) accum passes 2 after roughly 120 frames
        // and the exit comes on the following frame.
        while (true)
        {
            // Close path: the next button is disabled and the hide is started but not awaited,
            // because yield break ends this coroutine immediately.
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            // The press is consumed by clearing nxtbtrdy, and jmp = true lets the code after the
            // loop go straight on to the next message.
            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            // A timer exit leaves jmp false, so the wait-for-input loop below runs.
            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        // Both exits of the talk window stop Talking and set istlklips to false before anything
        // else happens.
        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        // After a timer exit the next button is still enabled, and the script blocks here until
        // next or close is pressed; this wait has no timeout.
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // The second message reuses the open communicator: after one second the text is swapped
        // without another deploy.
        yield return new WaitForSeconds(1f);
        level.tempstr = string.Empty;
        level.tempstr = messages4[1];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // Here the hide is awaited, because the script continues; the panel is fully hidden before
        // the resource wait starts.
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));

        // Waits with the communicator hidden until ResCount[31] is positive. This loop does not
        // poll clsbtrdy.
        while (true)
        {
            if (level.ResCount[31] > 0)
            {
                break;
            }

            yield return null;
        }

        level.tempstr = string.Empty;
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.tempstr = messages4[2];
        level.gui.StartCoroutine("Talking");
        // The arrow is placed in three steps, each rebuilding a Vector3. HintArrowPos[8].x becomes
        // world x, .y becomes world z, and .z becomes the yaw (euler y); height and the other two
        // angles are kept. For example, an entry of (4, -2, 90) moves the arrow to x 4, z -2 and
        // turns it to 90 degrees about y.
        HintArrows[0].position =
            new Vector3(HintArrowPos[8].x, HintArrows[0].position.y, HintArrows[0].position.z);
        HintArrows[0].position =
            new Vector3(HintArrows[0].position.x, HintArrows[0].position.y, HintArrowPos[8].y);
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[8].z,
                HintArrows[0].eulerAngles.z);
        // ArrowHint is started by name with argument 0, the HintArrows index; ResetArrow(0) is
        // called on each way out of the waits below.
        StartCoroutine("ArrowHint", 0);
        // This message has no next button: the talk runs for a fixed two seconds, during which
        // close is not polled, and is then stopped.
        yield return new WaitForSeconds(2f);
        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;

        // Declared null here and assigned by the Instantiate further down; the close paths after
        // that point destroy it.
        Transform tmpfl = null;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            // The hint ends when level.cook.isOccupied turns true; the panel stays open with
            // messages4[2] still in tempstr.
            if (level.cook.isOccupied)
            {
                ResetArrow(0);
                break;
            }

            yield return null;
        }

        // Second resource wait, for ResCount[38]; like the first, it does not poll close.
        while (true)
        {
            if (level.ResCount[38] > 0)
            {
                break;
            }

            yield return null;
        }

        // The panel is still open from the cook hint, so the text is swapped without a deploy.
        level.tempstr = string.Empty;
        level.tempstr = messages4[3];
        level.gui.StartCoroutine("Talking");

        // Same x, z and yaw placement as above, taken from HintArrowPos[12].
        HintArrows[0].position = new Vector3(HintArrowPos[12].x, HintArrows[0].position.y,
            HintArrows[0].position.z);
        HintArrows[0].position =
            new Vector3(HintArrows[0].position.x, HintArrows[0].position.y,
                HintArrowPos[12].y);
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[12].z,
                HintArrows[0].eulerAngles.z);
        StartCoroutine("ArrowHint", 0);
        jmp = false;
        accum = 0f;

        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    ResetArrow(0);
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                // The wait also ends when level.StrArr is non-empty and either has two or more
                // elements or, through Boo's runtime, position 0 of StrArr[0] equals 38. The
                // length test short-circuits, so the dynamic comparison runs only for a single
                // element.
                if (level.StrArr.length > 0 && (level.StrArr.length >= 2 ||
                                                RuntimeServices.EqualityOperator(
                                                    RuntimeServices.GetSlice(level.StrArr[0], string.Empty, new object[] { 0 }),
                                                    38)))
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // Reached after a skip, after next or after the StrArr condition. The arrow is reset and
        // the hide is awaited before the three-second pause.
        ResetArrow(0);
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
        yield return new WaitForSeconds(3f);
        // Sets isfrag on the FleaAI component of level.Flea through RuntimeServices.SetProperty,
        // which resolves the member by name at run time, so a wrong name fails only when this line
        // runs.
        RuntimeServices.SetProperty(level.Flea.GetComponent(typeof(FleaAI)), "isfrag", true);

        // Clones level.Flea at its current position and rotation and keeps the clone in tmpfl, so
        // a close during the final message can destroy it.
        tmpfl = (Transform)Instantiate(level.Flea, level.Flea.position, level.Flea.rotation);
        yield return new WaitForSeconds(1f);
        HintArrows[0].position = new Vector3(HintArrowPos[17].x, HintArrows[0].position.y,
            HintArrows[0].position.z);
        HintArrows[0].position =
            new Vector3(HintArrows[0].position.x, HintArrows[0].position.y,
                HintArrowPos[17].y);
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[17].z,
                HintArrows[0].eulerAngles.z);
        StartCoroutine("ArrowHint", 0);
        // Unlike the earlier openings, the text is assigned before the deploy is awaited.
        level.tempstr = string.Empty;
        level.tempstr = messages4[4];
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;

        yield return new WaitForSeconds(tmdel);
        // This message leaves the next button disabled and nothing sets jmp, so after the
        // two-second window the script always falls into the fleafrag wait.
        level.gui.nextbten = false;
        level.gui.nxtbtrdy = false;

        // Only close or the timer can end this loop; close also destroys the flea clone.
        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                Destroy(tmpfl.gameObject);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    ResetArrow(0);
                    Destroy(tmpfl.gameObject);
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                // fleafrag is polled every frame, and this coroutine never resets it; once it is
                // true the arrow is reset and the final hide is awaited.
                if (fleafrag)
                {
                    ResetArrow(0);
                    break;
                }

                yield return null;
            }
        }

        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
    }


    /// <summary>
    /// Level 5 script. It shows two plain messages, a message with a snap-arrow hint, and a message
    /// whose arrow stays until level.isCtpld is true. After fifteen seconds with the panel hidden,
    /// it shows two more plain messages. messages5 must hold at least six entries.
    /// </summary>
    public virtual IEnumerator MessagesLv5()
    {
        yield return new WaitForSeconds(1f);
        level.tempstr = string.Empty;
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.tempstr = messages5[0];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // The panel stays open from message 0, so message 1 only swaps the text; unlike
        // MessagesLv4 there is no one-second pause before it.
        level.tempstr = messages5[1];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // Only the yaw of HintArrows[0] is taken from HintArrowPos[11]; its position is not set
        // here.
        level.tempstr = messages5[2];
        level.gui.StartCoroutine("Talking");
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[11].z,
                HintArrows[0].eulerAngles.z);
        // crsnp is assigned immediately before SnapArrowHint is started by name; it is 3 here and
        // at the first hint in MessagesLv6, and 2 at that method's last hint.
        crsnp = 3;
        StartCoroutine("SnapArrowHint", 0);
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    // On this close path ResetArrow runs after the hide is started, still in the
                    // same frame before yield break.
                    ResetArrow(0);
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // Arrow 0 is reset and then repositioned from HintArrowPos[13] for a regular ArrowHint.
        ResetArrow(0);
        level.tempstr = messages5[3];
        level.gui.StartCoroutine("Talking");

        HintArrows[0].position =
            new Vector3(HintArrowPos[13].x, HintArrows[0].position.y,
                HintArrows[0].position.z);
        HintArrows[0].position =
            new Vector3(HintArrows[0].position.x, HintArrows[0].position.y,
                HintArrowPos[13].y);
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[13].z,
                HintArrows[0].eulerAngles.z);
        StartCoroutine("ArrowHint", 0);
        accum = 0f;
        jmp = false;

        // No next button is enabled here. Each frame checks level.isCtpld first, then a one-second
        // timer, then close; the first two exits stop Talking inside the loop, and only isCtpld
        // sets jmp so that the wait below is skipped.
        while (true)
        {
            if (level.isCtpld)
            {
                jmp = true;
                level.gui.StopCoroutine("Talking");
                level.gui.istlklips = false;
                break;
            }

            // The timer is one second here, half the usual window, so at 60 frames per second
            // about 60 frames.
            if (!(accum < 1f))
            {
                level.gui.StopCoroutine("Talking");
                level.gui.istlklips = false;
                break;
            }

            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        // If isCtpld did not become true during the timer, the script blocks until it does or
        // close is pressed; the text stays but the talk has stopped.
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    ResetArrow(0);
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.isCtpld)
                {
                    break;
                }

                yield return null;
            }
        }

        ResetArrow(0);
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
        // Fifteen seconds of scaled game time with the communicator hidden; nothing is polled
        // before it reopens.
        yield return new WaitForSeconds(15f);
        level.tempstr = string.Empty;
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.tempstr = messages5[4];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        level.tempstr = messages5[5];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
    }

    /// <summary>
    /// Level 6 script. It shows one plain message, then a message with two arrows that waits for
    /// ResCount[8] to be positive, then a plain message, and finally a message with a snap-arrow
    /// hint before the hide. messages6 needs four entries and HintArrows two.
    /// </summary>
    public virtual IEnumerator MessagesLv6()
    {
        yield return new WaitForSeconds(1f);
        level.tempstr = string.Empty;
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
        level.tempstr = messages6[0];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        level.tempstr = messages6[1];
        level.gui.StartCoroutine("Talking");
        // As in MessagesLv5, HintArrows[0] gets only its yaw from HintArrowPos[11] and crsnp is
        // set to 3 before SnapArrowHint.
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[11].z,
                HintArrows[0].eulerAngles.z);
        crsnp = 3;
        StartCoroutine("SnapArrowHint", 0);

        // HintArrows[1] is fully placed from HintArrowPos[10] for a regular ArrowHint, so two hint
        // coroutines run at once.
        HintArrows[1].position = new Vector3(HintArrowPos[10].x, HintArrows[1].position.y,
            HintArrows[1].position.z);
        HintArrows[1].position =
            new Vector3(HintArrows[1].position.x, HintArrows[1].position.y,
                HintArrowPos[10].y);
        HintArrows[1].eulerAngles =
            new Vector3(HintArrows[1].eulerAngles.x, HintArrowPos[10].z,
                HintArrows[1].eulerAngles.z);
        StartCoroutine("ArrowHint", 1);

        // Fixed two-second talk with no next button; after it the panel and both arrows stay up.
        yield return new WaitForSeconds(2f);
        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                ResetArrow(1);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            // Both arrows are reset when ResCount[8] becomes positive and on close; the panel
            // stays open for messages6[2].
            if (level.ResCount[8] > 0)
            {
                ResetArrow(0);
                ResetArrow(1);
                break;
            }

            yield return null;
        }

        level.tempstr = messages6[2];
        level.gui.StartCoroutine("Talking");
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        level.tempstr = messages6[3];
        level.gui.StartCoroutine("Talking");
        // Final hint: yaw comes from HintArrowPos[6], and crsnp is 2 instead of 3.
        HintArrows[0].eulerAngles =
            new Vector3(HintArrows[0].eulerAngles.x, HintArrowPos[6].z,
                HintArrows[0].eulerAngles.z);
        crsnp = 2;
        StartCoroutine("SnapArrowHint", 0);
        jmp = false;
        accum = 0f;
        yield return new WaitForSeconds(tmdel);
        level.gui.nextbten = true;
        level.gui.nxtbtrdy = false;

        while (true)
        {
            if (level.gui.clsbtrdy)
            {
                ResetArrow(0);
                level.gui.nextbten = false;
                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                yield break;
            }

            if (level.gui.nxtbtrdy)
            {
                jmp = true;
                level.gui.nextbten = false;
                level.gui.nxtbtrdy = false;
                break;
            }

            if (accum >= 2f)
            {
                break;
            }

            accum += Time.deltaTime;
            yield return null;
        }

        level.gui.StopCoroutine("Talking");
        level.gui.istlklips = false;
        if (!jmp)
        {
            while (true)
            {
                if (level.gui.clsbtrdy)
                {
                    ResetArrow(0);
                    level.gui.nextbten = false;
                    level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
                    yield break;
                }

                if (level.gui.nxtbtrdy)
                {
                    level.gui.nextbten = false;
                    level.gui.nxtbtrdy = false;
                    break;
                }

                yield return null;
            }
        }

        // On both the skip path and the wait-for-next path, the script ends with an arrow reset
        // and an awaited hide.
        ResetArrow(0);
        yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
    }
}
