/*
 * Scripted message sequences for levels 7, 8 and 9, each a Unity coroutine that opens the
 * communicator, shows a series of texts by writing level.tempstr and starting the gui's Talking
 * coroutine, and retracts the communicator at the end. Most message steps follow one pattern: wait
 * tmdel seconds, enable the next button, poll every frame for the close flag, the next flag or two
 * seconds of accumulated time, stop Talking, and, if time ran out, wait with no limit for next or
 * close. A close press seen by one of these polling loops retracts the communicator and ends the
 * coroutine early. The steps share the fields jmp and accum, which are reset at the start of every
 * step. Some steps also place hint arrows, add entries to level storage, or wait on the mixer or
 * on level.ResCount before going on.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class LevelMessages : MonoBehaviour
{
	/// <summary>
	/// Runs five messages from messages7 in order. The third and fourth also turn hint arrow 0 and
	/// start SnapArrowHint. The final yield waits for the communicator to retract, so a caller that
	/// yields on this coroutine resumes only after the dialog is fully closed.
	/// </summary>
	public virtual IEnumerator MessagesLv7()
	{
	    // before level start
		yield return new WaitForSeconds(1.0F);
		// tempstr is emptied before the deploy. The first message is written only after
		// CommunicatorDeploy(true) has finished, because that deploy is yielded on rather than
		// just started.
		level.tempstr="";
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
		level.tempstr=messages7[0];
		// Talking is started by its string name so that StopCoroutine("Talking") below can stop
		// it; Unity stops by name only the coroutines started through the string overload.
		level.gui.StartCoroutine("Talking");
		// wait for next or close button pressed or time elapsed
		jmp=false;
		// accum is zeroed before the tmdel wait, so the two-second window below begins only after
		// that wait. The text therefore talks for tmdel plus up to 2 seconds unless next is
		// pressed.
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		// Clearing nxtbtrdy right after enabling the button discards any next press left over from
		// an earlier step, so only a press made now advances.
		level.gui.nxtbtrdy=false;
	    // Polls once per frame, and close wins over next when both are set in the same frame. At
	    // 60 frames per second Time.deltaTime is about 0.0167, so accum reaches 2.0 after about
	    // 120 frames.
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            // The retract is started but not awaited, so the coroutine ends at once while the
	            // communicator closes, and the later messages are never shown.
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            // jmp records that the player pressed next, which lets the step go straight to the
	            // following message instead of waiting again below.
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		// The talking animation is stopped and istlklips is cleared whether time ran out or next
		// was pressed.
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		// The step waits here only when the 2 seconds ran out and jmp is still false. There is no
		// time limit, and nextbten is still true from above, so the button stays usable.
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
	    
	    
		
		level.tempstr=messages7[1];
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		
		
		level.tempstr=messages7[2];
		level.gui.StartCoroutine("Talking");
		// Transform.eulerAngles returns a copy, so the angles are read, the yaw is changed and the
		// result is written back. HintArrowPos entries hold the x position in .x, the z position
		// in .y and the yaw in .z, as the later steps that also move an arrow show. Here only the
		// yaw of entry 6 is used.
		Vector3 arrowAngles=HintArrows[0].eulerAngles;
		arrowAngles.y=HintArrowPos[6].z;
		HintArrows[0].eulerAngles=arrowAngles;
		// crsnp is set to 2 before SnapArrowHint is started for arrow 0; the fourth message sets
		// it to 3.
		crsnp=2;
		StartCoroutine("SnapArrowHint", 0);

		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            // The arrow is reset on this close path as well as after the step, so
	            // ResetArrow(0) runs whichever way the step ends.
	            ResetArrow(0);
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            ResetArrow(0);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		// Reached after next or after the untimed wait; arrow 0 is reset before the fourth message
		// turns it again.
		ResetArrow(0);
		
		
		
		level.tempstr=messages7[3];
		level.gui.StartCoroutine("Talking");
		arrowAngles=HintArrows[0].eulerAngles;
		// Same arrow, now turned to the yaw stored in entry 11, with crsnp set to 3.
		arrowAngles.y=HintArrowPos[11].z;
		HintArrows[0].eulerAngles=arrowAngles;
		crsnp=3;
		StartCoroutine("SnapArrowHint", 0);
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            ResetArrow(0);
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            ResetArrow(0);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		ResetArrow(0);
		
		level.tempstr=messages7[4];
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		// Awaited, unlike the close paths, so the coroutine finishes only once the communicator
		// has retracted.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	}
	
	
	/// <summary>
	/// Level 8 runs five messages. A close during any of the first three adds two entries to
	/// level.StrArr and calls StorageUP for them. After the third message the same block runs on
	/// the way to the fourth, which then waits for the mixer rather than for a button.
	/// </summary>
	public virtual IEnumerator MessagesLv8()
	{
	    // before level start
		yield return new WaitForSeconds(1.0F);
		level.tempstr="";
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
		level.tempstr=messages8[0];
		level.gui.StartCoroutine("Talking");
		// wait for next or close button pressed or time elapsed
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            // Each entry is a two-element UnityScript array, here 42 and 15. If StrArr is
	            // empty beforehand, this becomes entry 0 and StorageUP receives 42, index 0 and
	            // false; the next block adds 45 and 15 as entry 1 and passes 45 with index 1.
	            // StorageUP is fed the first element of StrArr[0] and StrArr[1], not of Elems, so
	            // its arguments depend on what StrArr already holds.
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=42;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=45;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
	            
	            
	            
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		                // Same storage block as above, so the two entries are added whether the
		                // player closes during the timed window or while waiting here.
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=42;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=45;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
		            
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
	    
	    
		
		level.tempstr=messages8[1];
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=42;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=45;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=42;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=45;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
	    
		
		level.tempstr=messages8[2];
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=42;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
	            Elems= new UnityScript.Lang.Array(2);
	            Elems[0]=45;
	            Elems[1]=15;
	            level.StrArr.Add(Elems);
	            level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=42;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
		                Elems= new UnityScript.Lang.Array(2);
		                Elems[0]=45;
		                Elems[1]=15;
		                level.StrArr.Add(Elems);
		                level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		// Reached only when the player went through all three messages. It adds the same two
		// entries the close paths would have added, so they are added both when the player closes
		// early and when the dialog continues.
		Elems= new UnityScript.Lang.Array(2);
        Elems[0]=42;
        Elems[1]=15;
        level.StrArr.Add(Elems);
        level.StorageUP((int)((IList)level.StrArr[0])[0], 0, false);
        Elems= new UnityScript.Lang.Array(2);
        Elems[0]=45;
        Elems[1]=15;
        level.StrArr.Add(Elems);
        level.StorageUP((int)((IList)level.StrArr[1])[0], 1, false);
        
		level.tempstr=messages8[3];
		level.gui.StartCoroutine("Talking");
		// Arrow 0 is turned to entry 11's yaw and snapped with crsnp 3. Arrow 1 is moved and
		// turned to entry 14 and started with ArrowHint rather than SnapArrowHint.
		Vector3 arrowAngles=HintArrows[0].eulerAngles;
		arrowAngles.y=HintArrowPos[11].z;
		HintArrows[0].eulerAngles=arrowAngles;
		crsnp=3;
		StartCoroutine("SnapArrowHint", 0);
		
		// position is a copied struct, so x and z are written back one at a time and the arrow's y
		// position is kept.
		Vector3 arrowPos=HintArrows[1].position;
		arrowPos.x=HintArrowPos[14].x;
		HintArrows[1].position=arrowPos;
		arrowPos=HintArrows[1].position;
		arrowPos.z=HintArrowPos[14].y;
		HintArrows[1].position=arrowPos;
		arrowAngles=HintArrows[1].eulerAngles;
		arrowAngles.y=HintArrowPos[14].z;
		HintArrows[1].eulerAngles=arrowAngles;
		StartCoroutine("ArrowHint", 1);

        // This message has no next button: Talking runs a fixed 2 seconds and then the step waits
        // on the mixer. Every non-close exit of the third step set nextbten to false, so only
        // close can end this step early.
        yield return new WaitForSeconds(2.0F);

		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
	    // Polls each frame until both mixer slots are filled, their ObjectStatus IDs are 42 and 45
	    // in either order, and the mixer reports isMixing. The slot checks use Unity's
	    // object-to-bool conversion, so an empty slot stops the test before GetComponent is called
	    // on it.
	    for(;;)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            ResetArrow(0);
	            ResetArrow(1);
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.mixer.slot1 && level.mixer.slot2 && (((level.mixer.slot1.GetComponent(typeof(ObjectStatus)) as ObjectStatus).ObjectID==42 && (level.mixer.slot2.GetComponent(typeof(ObjectStatus)) as ObjectStatus).ObjectID==45) ||((level.mixer.slot2.GetComponent(typeof(ObjectStatus)) as ObjectStatus).ObjectID==42 && (level.mixer.slot1.GetComponent(typeof(ObjectStatus)) as ObjectStatus).ObjectID==45)))
	        {
	            // While the right pair is placed but mixing has not started, the loop keeps
	            // waiting; starting the mix is what moves the dialog on.
	            if(level.mixer.isMixing)
	            {
	                ResetArrow(0);
	                ResetArrow(1);
	                break;
	            }
	            else
	                yield return null;
	        }
	        else{
	            yield return null;}
	    }
	    
	    // 4 seconds pass after mixing starts before the last message appears, and the communicator
	    // stays open the whole time.
	    yield return new WaitForSeconds(4.0F);
		level.tempstr=messages8[4];
		level.gui.StartCoroutine("Talking");
		// Arrow 0 is moved as well as turned this time, to entry 16, and is started with
		// ArrowHint.
		arrowPos=HintArrows[0].position;
		arrowPos.x=HintArrowPos[16].x;
		HintArrows[0].position=arrowPos;
		arrowPos=HintArrows[0].position;
		arrowPos.z=HintArrowPos[16].y;
		HintArrows[0].position=arrowPos;
		arrowAngles=HintArrows[0].eulerAngles;
		arrowAngles.y=HintArrowPos[16].z;
		HintArrows[0].eulerAngles=arrowAngles;
		StartCoroutine("ArrowHint", 0);
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            ResetArrow(0);
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		// Same untimed wait as the earlier steps; arrow 0 is reset on close here and again after
		// the loop.
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            ResetArrow(0);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		ResetArrow(0);
		
		// Awaited, so the coroutine completes only after the communicator has retracted.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	}
	
	
	/// <summary>
	/// Level 9 runs four messages. After the third it hides the communicator and waits for
	/// level.ResCount[30] to become positive, then reopens the communicator for the last message.
	/// </summary>
	public virtual IEnumerator MessagesLv9()
	{
	    // before level start
		yield return new WaitForSeconds(1.0F);
		level.tempstr="";
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
		level.tempstr=messages9[0];
		level.gui.StartCoroutine("Talking");
		// wait for next or close button pressed or time elapsed
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
	    
	    
		
		level.tempstr=messages9[1];
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    while(true)
	    {
	        if(level.gui.clsbtrdy)
	        {
	            level.gui.nextbten=false;
	            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	            yield break;
	        }
	        else if(level.gui.nxtbtrdy)
	        {
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
        
        
		
		level.tempstr=messages9[2];
		level.gui.StartCoroutine("Talking");
		// Moves and turns arrow 0 to entry 8, then starts ArrowHint.
		Vector3 arrowPos=HintArrows[0].position;
		arrowPos.x=HintArrowPos[8].x;
		HintArrows[0].position=arrowPos;
		arrowPos=HintArrows[0].position;
		arrowPos.z=HintArrowPos[8].y;
		HintArrows[0].position=arrowPos;
		Vector3 arrowAngles=HintArrows[0].eulerAngles;
		arrowAngles.y=HintArrowPos[8].z;
		HintArrows[0].eulerAngles=arrowAngles;
		StartCoroutine("ArrowHint", 0);
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    // In this loop close is checked only in a frame where next is also set. A close press
	    // alone leaves the loop running until accum reaches 2, and then the loop below, which
	    // checks close first, ends the coroutine.
	    while(true)
	    {
	        if(level.gui.nxtbtrdy)
	        {
	            if(level.gui.clsbtrdy)
	            {
	                ResetArrow(0);
	                level.gui.nextbten=false;
	                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	                yield break;
	            }
	            // A next press resets the arrow here. On the timed path, the loop below resets it
	            // instead.
	            ResetArrow(0);
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            ResetArrow(0);
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            ResetArrow(0);
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		
		// The retract is started without waiting for it, and the loop below begins at once.
		level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		// Polls every frame with no time limit and no close check, so the dialog stays hidden
		// until ResCount[30] rises above zero.
		for(;;)
		{
		    if(level.ResCount[30]>0)
		        break;
		    else
		        yield return null;
		}
		
		// The message is set before the deploy, and Talking starts while the communicator is still
		// opening, because neither call is awaited, unlike the opening of the level.
		level.tempstr=messages9[3];
		level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));
		level.gui.StartCoroutine("Talking");
		jmp=false;
		accum=0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten=true;
		level.gui.nxtbtrdy=false;
	    // Same next-then-close ordering as the arrow step: a close alone is only acted on after
	    // the 2-second window, by the loop below.
	    while(true)
	    {
	        if(level.gui.nxtbtrdy)
	        {
	            if(level.gui.clsbtrdy)
	            {
	                level.gui.nextbten=false;
	                level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	                yield break;
	            }
	            
	            jmp=true;
	            level.gui.nextbten=false;
	            level.gui.nxtbtrdy=false;
	            break;
	        }
	        else if(accum >= 2.0F)
	            break;
	        else{
	            accum+=Time.deltaTime;
	            yield return null;}
	    }
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips=false;
		if(!jmp)
		    for(;;)
		    {
		        if(level.gui.clsbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
		            yield break;
		        }
		        else if(level.gui.nxtbtrdy)
		        {
		            level.gui.nextbten=false;
		            level.gui.nxtbtrdy=false;
		            break;
		        }
		        else{
		            yield return null;}
		    }
		
		// Awaited, so a caller yielding on MessagesLv9 resumes after the communicator has
		// retracted.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));

	}
}
