/*
 * Plays scripted message sequences on level.gui for levels 10, 15, 25 and 47 and for a demo
 * ending, one string per step. Each sequence waits a second, clears level.tempstr and awaits
 * CommunicatorDeploy(true). For each step it then sets tempstr, starts the gui's Talking coroutine
 * and waits on the gui flags nxtbtrdy and clsbtrdy before moving on. A true clsbtrdy at any wait
 * ends the sequence after awaiting CommunicatorDeploy(false); otherwise the last step also ends by
 * awaiting it. The fields jmp and accum drive per-step timing and are shared by every sequence, so
 * two of these running at once on one instance would overwrite each other's counters.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class LevelMessages : MonoBehaviour
{
    /// <summary>
    /// Five steps from messages10[0] to messages10[4], so messages10 needs at least five entries
    /// and HintArrowPos at least sixteen. The fourth step differs from the rest: it places hint
    /// arrow 0 and waits for a shop1 slot to hold a particular object instead of waiting on
    /// nxtbtrdy.
    /// </summary>
    public virtual IEnumerator MessagesLv10()
    {
        // The one-second delay runs before anything is shown, so the communicator opens one second
        // after the coroutine is started.
        yield return new WaitForSeconds(1f);

        // tempstr is emptied before the deploy so the communicator opens with no text instead of
        // whatever string an earlier sequence left in it.
        level.tempstr = string.Empty;

        // Yielding the nested coroutine suspends this one until CommunicatorDeploy(true) has
        // finished, so the first message never starts while the deploy is still running.
        yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));

        level.tempstr = messages10[0];
        // Talking is started by name on level.gui, which is what lets the later
        // StopCoroutine("Talking") on the same object halt it; in Unity a coroutine started by
        // name can only be stopped by name on the object running it.
        this.level.gui.StartCoroutine("Talking");

        // jmp records whether nxtbtrdy cut the timed wait short, and accum sums the seconds of
        // that timed wait; both are reset here because every step and sequence reuses the same
        // fields.
        this.jmp = false;
        this.accum = 0f;
        // No flag is checked during this tmdel pause, so neither nxtbtrdy nor clsbtrdy can end the
        // step until it has passed.
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        // Clearing nxtbtrdy after nextbten is set discards any true left over from before, so only
        // a value set after this point advances the step.
        this.level.gui.nxtbtrdy = false;
        // Timed wait: each frame checks clsbtrdy, then nxtbtrdy, then the two-second limit. With a
        // tmdel of 1, Talking runs about three seconds (1 + 2) unless nxtbtrdy turns true sooner.
        while (true)
        {
            // clsbtrdy is tested before nxtbtrdy, so if both are true in the same frame the
            // sequence closes instead of advancing.
            if (this.level.gui.clsbtrdy)
            {
                // nextbten is set false before the retraction is awaited, so it is already false
                // while CommunicatorDeploy(false) runs.
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                // jmp marks that nxtbtrdy already confirmed this step, which makes the untimed
                // wait below be skipped.
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            // accum is tested before it is incremented, so the loop leaves on the first frame
            // where the summed Time.deltaTime has reached 2; at a steady 60 fps that is after 120
            // frames.
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        // Reached both by nxtbtrdy and by the timeout; in either case Talking is halted and
        // istlklips is set false before deciding whether to wait further.
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        // After a timeout (jmp false) the step waits with no limit for nxtbtrdy or clsbtrdy;
        // nextbten is still true here because the timeout path leaves it set. After an early
        // nxtbtrdy the step moves straight on.
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    // Both flags are cleared, so the next step starts with nextbten false until
                    // its own tmdel pause ends.
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        level.tempstr = messages10[1];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        level.tempstr = messages10[2];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        // Fourth step: it never sets nextbten and has neither the timed nor the nxtbtrdy wait; it
        // ends only on clsbtrdy or on the shop check below.
        this.level.tempstr = this.messages10[3];
        this.level.gui.StartCoroutine("Talking");

        // HintArrowPos[15] packs a placement into a Vector3: x becomes the arrow's world x, y
        // becomes its world z, and z its y rotation in degrees, while its height is kept. Position
        // is a struct value, so each change is made on a copy and written back, and the second
        // read picks up the x just written.
        Vector3 arrowPos = this.HintArrows[0].position;
        arrowPos.x = this.HintArrowPos[15].x;
        this.HintArrows[0].position = arrowPos;
        arrowPos = this.HintArrows[0].position;
        arrowPos.z = this.HintArrowPos[15].y;
        this.HintArrows[0].position = arrowPos;
        // eulerAngles is read, changed only in y and written back, so the arrow's x and z rotation
        // stay as they were.
        Vector3 arrowRot = this.HintArrows[0].eulerAngles;
        arrowRot.y = this.HintArrowPos[15].z;
        this.HintArrows[0].eulerAngles = arrowRot;
        // ArrowHint is started by name with 0, the same index later passed to ResetArrow.
        this.StartCoroutine("ArrowHint", 0);

        // The message plays for a fixed two seconds whatever the input; clsbtrdy is only looked at
        // once this has passed.
        yield return new UnityEngine.WaitForSeconds(2f);
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        // Polls every frame with no timeout.
        while (true)
        {
            // ResetArrow(0) is called on both exits from this loop, on closing and on completing
            // alike.
            if (this.level.gui.clsbtrdy)
            {
                this.ResetArrow(0);
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            // Each slot is tested for presence with Unity's object truth check before GetComponent
            // is called, and && short-circuits so an empty slot is skipped. ObjectID is compared
            // with 37 through Boo's RuntimeServices.EqualityOperator, and a match in any one of
            // slot, slot2 or slot3 is enough.
            if ((this.level.shop1.slot && RuntimeServices.EqualityOperator(((ObjectStatus) this.level.shop1.slot.GetComponent(typeof (ObjectStatus))).ObjectID, 37)) || (this.level.shop1.slot2 && RuntimeServices.EqualityOperator(((ObjectStatus) this.level.shop1.slot2.GetComponent(typeof (ObjectStatus))).ObjectID, 37)) || (this.level.shop1.slot3 && RuntimeServices.EqualityOperator(((ObjectStatus) this.level.shop1.slot3.GetComponent(typeof (ObjectStatus))).ObjectID, 37)))
            {
                this.ResetArrow(0);
                break;
            }
            yield return null;
        }

        // Fifth step returns to the normal timed pattern with messages10[4].
        level.tempstr = messages10[4];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }
        // Reached only when no clsbtrdy ended the sequence earlier; each close path above awaits
        // the same retraction and then stops.
        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
    }

    /// <summary>
    /// A single step showing messages15[0], then the communicator is retracted.
    /// </summary>
    public virtual IEnumerator MessagesLv15()
    {
        yield return new WaitForSeconds(1f);

        level.tempstr = string.Empty;

        yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));

        level.tempstr = messages15[0];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
    }

    /// <summary>
    /// Two steps reading messages15[0] and messages15[1], the same array MessagesLv15 reads, so
    /// messages15 needs at least two entries when this runs.
    /// </summary>
    public virtual IEnumerator MessagesLv25()
    {
        yield return new WaitForSeconds(1f);

        level.tempstr = string.Empty;

        yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));

        level.tempstr = messages15[0];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        level.tempstr = messages15[1];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
    }

    /// <summary>
    /// Three steps reading messages15[0] through messages15[2], so messages15 needs at least three
    /// entries for this sequence to reach its end.
    /// </summary>
    public virtual IEnumerator MessagesLv47()
    {
        yield return new WaitForSeconds(1f);


        this.level.tempstr = string.Empty;

        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(true));

        this.level.tempstr = this.messages15[0];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        this.level.tempstr = this.messages15[1];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        this.level.tempstr = this.messages15[2];
        this.level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }
        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
    }

    /// <summary>
    /// Shows two fixed English strings instead of array entries and retracts the communicator. It
    /// then stays alive polling the keyboard so the whole sequence can be replayed.
    /// </summary>
    public virtual IEnumerator DemoMessage()
    {
        yield return new WaitForSeconds(1f);

        level.tempstr = string.Empty;

        yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));

        level.tempstr = "Demo version levels are completed.";
        level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        // Both demo steps use the same tmdel pause and two-second limit as the level sequences.
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        level.tempstr = string.Empty;
        level.tempstr = "This level is made just for familiarization with creatures and other content that is currently done.";
        level.gui.StartCoroutine("Talking");

        this.jmp = false;
        this.accum = 0f;
        yield return new UnityEngine.WaitForSeconds(this.tmdel);
        this.level.gui.nextbten = true;
        this.level.gui.nxtbtrdy = false;
        while (true)
        {
            if (this.level.gui.clsbtrdy)
            {
                this.level.gui.nextbten = false;
                yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                yield break;
            }
            if (this.level.gui.nxtbtrdy)
            {
                this.jmp = true;
                this.level.gui.nextbten = false;
                this.level.gui.nxtbtrdy = false;
                break;
            }
            if (this.accum >= 2f)
                break;
            this.accum += Time.deltaTime;
            yield return null;
        }
        this.level.gui.StopCoroutine("Talking");
        this.level.gui.istlklips = false;
        if (!this.jmp)
        {
            while (true)
            {
                if (this.level.gui.clsbtrdy)
                {
                    this.level.gui.nextbten = false;
                    yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));
                    yield break;
                }
                if (this.level.gui.nxtbtrdy)
                {
                    this.level.gui.nextbten = false;
                    this.level.gui.nxtbtrdy = false;
                    break;
                }
                yield return null;
            }
        }

        // Unlike the other sequences, this one does not end after the retraction.
        yield return this.level.gui.StartCoroutine_Auto(this.level.gui.CommunicatorDeploy(false));

        // Runs once per frame for as long as the coroutine lives; Input.GetKey reports keys
        // currently held, so End and F5 must both be down in the same frame.
        while (true)
        {
            if (UnityEngine.Input.GetKey(KeyCode.End) && UnityEngine.Input.GetKey(KeyCode.F5))
            {
                // A fresh DemoMessage is started by name on this component and this run ends, so
                // only one polling loop remains; the new run starts again with the one-second wait
                // and CommunicatorDeploy(true).
                this.StartCoroutine("DemoMessage");
                yield break;
            }
            yield return null;
        }
    }


    /// <summary>
    /// Main has an empty body and is not called by any method here.
    /// </summary>
    public virtual void Main()
    {
    }
}
