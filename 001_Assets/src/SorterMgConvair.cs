/*
 * Runs one conveyor lane of a sorting game, sharing quotas through the static level object that
 * Awake finds once for every lane. ConvairSpawn calls SetUP, then calls CreateRes every 2 to 3
 * seconds. Each CreateRes starts its own ConvairMoveLeft coroutine, which slides the item left
 * until it is picked or reaches Endp. A matching item that reaches the end lowers this lane's
 * count in level.WantedCounts. Roll animates the belt texture independently, and Start needs level
 * already set because it reads the sound volume from it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SorterMgConvair : MonoBehaviour
{
    /// <summary>
    /// Index of this lane into level.WantedItems and level.WantedCounts.
    /// </summary>
    public int ID;
    public Transform Stp;
    public Transform Endp;
    public Transform PSalut;
    public Renderer BackWnd;
    public Renderer ResWnd;
    public Transform TxtPos;
    public GUIText gtext;
    public Transform txt;
    public Texture2D[] ResTx;
    public AudioClip CrtStoreSnd;
    public AudioClip UpStoreSnd;
    /// <summary>
    /// Set once this lane's count reaches zero; after that, arriving items are destroyed without
    /// being counted.
    /// </summary>
    private bool iscmp;
    /// <summary>
    /// Distance per second that items move left.
    /// </summary>
    public float ridespeed;
    public int[] SpawnItems;
    public static SorterMgLevel level;
    public SorterMgConvair()
    {
        ridespeed = 50.0F;
    }
    public void Awake()
    {
        if (!level) level = (SorterMgLevel)UnityEngine.Object.FindObjectOfType(typeof(SorterMgLevel));
        StartCoroutine_Auto(Roll());
    }
    public void Start()
    {
        this.audio.volume = level.account.sndvol;
    }
    public IEnumerator ConvairMoveLeft(GameObject go)
    {
        while (true)
        {
            if (!go) yield break;
            if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(go.GetComponent(typeof(SorterPckUp)), "isPicked"))) yield break;
            // The end is reached when x is at or left of Endp.x, and the item is destroyed whether
            // or not it matched.
            if (!(go.transform.position.x > Endp.position.x))
            {
                if (!iscmp)
                {
                    if (RuntimeServices.EqualityOperator(level.WantedItems[ID], UnityRuntimeServices.GetProperty(go.GetComponent(typeof(SorterPckUp)), "ID")))
                    {
                        // With a count of 2 the count drops to 1; with a count of 1 it becomes 0
                        // and the lane completes, starting the SalutSt fireworks.
                        if (level.WantedCounts[ID] > 1)
                        {
                            level.WantedCounts[ID] = level.WantedCounts[ID] - 1;
                        }
                        else
                        {
                            level.WantedCounts[ID] = 0;
                            level.RecalcItems();
                            txt.renderer.enabled = false;
                            ResWnd.material.mainTexture = level.CmpTx;
                            iscmp = true;
                            StartCoroutine_Auto(SalutSt());
                        }
                        UnityEngine.Object.Instantiate(PSalut, Endp.position + new Vector3(-20.0F, 30.0F, 0.0F), PSalut.rotation);
                        this.audio.PlayOneShot(UpStoreSnd);
                    }
                    // Refreshes the counter for every arriving item while the lane is open,
                    // matched or not.
                    RuntimeServices.SetProperty(txt.GetComponent(typeof(TextMesh)), "text", RuntimeServices.op_Addition(String.Empty, level.WantedCounts[ID]));
                }
                UnityEngine.Object.Destroy(go);
                yield break;
            }
            Vector3 pos = go.transform.position;
            pos.x = go.transform.position.x - ridespeed * Time.deltaTime;
            go.transform.position = pos;
            yield return null;
        }
    }
    public void CreateRes(int id)
    {
        Transform obj = null;
        byte pick = 0;
        byte side = 0;
        obj = (Transform)UnityEngine.Object.Instantiate(level.Objs[id], Stp.position, level.Objs[id].rotation);
        // The component is added by name, so its ID and SetUP are reached through runtime property
        // and method calls below.
        obj.gameObject.AddComponent("SorterPckUp");
        pick = (byte)UnityEngine.Random.Range(0, SpawnItems.Length);
        // If the picked entry equals the wanted item, a different index is drawn, since the int
        // Range excludes its maximum. For example, with 5 entries and pick 2, side 0 gives 0 or 1,
        // and side 1 gives 3 or 4.
        if (SpawnItems[pick] == level.WantedItems[ID]) if (pick == 0) pick = (byte)UnityEngine.Random.Range(1, SpawnItems.Length); else if (pick == SpawnItems.Length - 1) pick = (byte)UnityEngine.Random.Range(0, SpawnItems.Length - 1); else
        {
            side = (byte)UnityEngine.Random.Range(0, 2);
            if (side == 0) pick = (byte)UnityEngine.Random.Range(0, pick); else pick = (byte)UnityEngine.Random.Range(pick + 1, SpawnItems.Length);
        }
        RuntimeServices.SetProperty(obj.gameObject.GetComponent(typeof(SorterPckUp)), "ID", SpawnItems[pick]);
        UnityScript.Lang.UnityRuntimeServices.Invoke(obj.gameObject.GetComponent(typeof(SorterPckUp)), "SetUP", new object[]{}, typeof(MonoBehaviour));
        obj.Rotate(10.0F, (-90.0F), 10.0F);
        StartCoroutine_Auto(ConvairMoveLeft(obj.gameObject));
    }
    public IEnumerator ConvairSpawn()
    {
        SetUP();
        while (true)
        {
            CreateRes(0);
            yield return new WaitForSeconds(UnityEngine.Random.Range(2.0F, 3.0F));
        }
    }
    public void SetUP()
    {
        BackWnd.enabled = true;
        ResWnd.material.mainTexture = level.ObjTx[level.WantedItems[ID]];
        ResWnd.enabled = true;
        txt.renderer.enabled = true;
        RuntimeServices.SetProperty(txt.GetComponent(typeof(TextMesh)), "text", RuntimeServices.op_Addition(String.Empty, level.WantedCounts[ID]));
    }
    public Vector3 ToGUITxt(Vector3 ps)
    {
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(ps);
        // Dividing by screen size turns pixels into 0 to 1 fractions while z is left unchanged;
        // for example, x = 400 on an 800-wide screen gives 0.5.
        screenPoint.x /= Screen.width;
        screenPoint.y /= Screen.height;
        return screenPoint;
    }
    public IEnumerator Roll()
    {
        while (true)
        {
            // Cycles through the first four ResTx textures at 0.05 s each, so ResTx needs at least
            // four entries.
            for (int i = 0; i < 4; i++)
            {
                this.renderer.material.mainTexture = ResTx[i];
                yield return new WaitForSeconds(0.05F);
            }
            yield return null;
        }
    }
    public IEnumerator SalutSt()
    {
        // Spawns six fireworks around Endp, with random offsets and random gaps of 0.2 to 0.8 s.
        for (int i = 0; i < 6; i++)
        {
            UnityEngine.Object.Instantiate(PSalut, Endp.position + new Vector3(UnityEngine.Random.Range(-35.0F, 10.0F), 30.0F, UnityEngine.Random.Range(-25.0F, 25.0F)), PSalut.rotation);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2F, 0.8F));
        }
    }
}
