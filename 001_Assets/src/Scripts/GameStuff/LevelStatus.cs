using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class LevelStatus : MonoBehaviour
{
    public TTrdg account;
    public GUIGroup gui;
    public LevelMessages lvmess;
    public LevelsInfo lvinfo;
    public Convair convair;
    public Shop1 shop1;
    public Mixer mixer;
    public Cook cook;
    public EVO evo;
    public Scene scene;
    public Customer customer;
    public BuildingCatapult catapult;
    public LevelCursor cursor;
    public Bank bank;
    public ResourceRes res;
    public CreatureRes cres;
    public TerraPlant terraplant;
    public Transform trashcan;

    public GameObject[] CreatPrefab;
    public GameObject[] EggsPrefab;
    public GameObject[] MixPrefab;
    public GameObject[] ResPrefab;
    public GameObject Resource2prefab;
    public GameObject Trash;
    public Transform CoinDrop;
    public Transform EggArt;
    public Transform GrainArt;
    public Transform DnaSalutes;
    public Transform DnaStarsFly;
    public Transform Flea;
    public Transform FlyGrass;
    public Transform Lcone;
    public Transform PSPckFallConvair;
    public Transform PSPckFallField;
    public Transform PSPckFollow;
    public Transform PSPckSelect;
    public Transform water;
    public GameObject[] PiratHitParticle;
    public ParticleEmitter[] RainPrtcls;
    public Transform HintTable;
    public GUIText HintTableText;
    public string[] HintTabletxt;
    public Vector2[] HintTablePositions;
    public Transform AwdWnd;
    public Transform TmpAward;
    public GUIText[] StrTxt;
    public GUIText StrUnder;
    public GameObject[] tables;
    public GameObject PiratPrefab;
    public GameObject MercantPrefab;
    public Siren siren;

    public AudioClip BankBreak;
    public AudioClip BornCreatSnd;
    public AudioClip ColIdleSnd;
    public AudioClip ColPckSnd;
    public AudioClip ColPutSnd;
    public AudioClip DnaAppSnd;
    public AudioClip DnaClickSnd;
    public AudioClip DnaCollectSnd;
    public AudioClip EggBreak;
    public AudioClip FleaDeath;
    public AudioClip ResAppSnd;
    public AudioClip ResClkSnd;
    public AudioClip ResFallConvairSnd;
    public AudioClip TformSnd;
    public AudioClip WindSound;
    public AudioClip mnyspnd;

    public int credits;
    public float tforminglv1max;
    public int goalsCount;
    public int[] goalsID;
    public int[] goalsQuant;
    public int nobonus;
    public int silverbonus;
    public int goldbonus;
    public int[] BAvail;
    public bool isCreatAvail;
    public int[] CreatAvail;
    public float piratesatime;
    public float mercantdeltime;
    public int[] mercantwishes;
    public int[] mercantwishesprob;
    public bool[] MixAvail;
    public int twirlprice;
    public int hintgrndtyp;
    public bool iscustomer;
    public bool iscustomerstd;
    public float customerint;

    public int[] BldCost;
    public int[] CreatPrice;
    public int[] EggsPrice;
    public int[] ResPrice;
    public int[] SellPrice;
    public int[] MercantPrice;
    public int res1price;
    public int res2price;
    public int bankaprice;
    public int waterprice;

    public int[] ResCount;
    public bool[] goalsCmp;
    public float tforminglv1;
    public bool tformingGoal;
    public int curbonus;
    public Array times = new Array();
    public Array besttime = new Array();
    public int LvID;
    public float food;
    public int gdsmax;
    public bool[] isBld;
    public bool isCtpld;
    public bool isDragObj;
    public bool isFoodPlace = true;
    public bool ishelp;
    public int dragobj;
    public byte lstzone = 255;
    public CursorStatus cstatus;
    public string tempstr = string.Empty;
    public int Testcount;

    public Array StrArr = new Array();
    public Array StrIns = new Array();
    public Array arr = new Array();
    public Array resarr = new Array();
    public Array terrarr = new Array();

    public virtual void Awake()
    {
        SysWrapper.lvld = 1;
        account = (TTrdg)FindObjectOfType(typeof(TTrdg));
        lvinfo = (LevelsInfo)FindObjectOfType(typeof(LevelsInfo));
        LvID = lvinfo.LevelId;
        LevelInfo li = lvinfo.levels[LvID];
        credits = li.credits;
        tforminglv1max = li.tforminglv1max;
        goalsCount = li.goalsCount;
        goalsID = li.goalsID;
        goalsQuant = li.goalsQuant;
        nobonus = li.nobonus;
        silverbonus = li.silverbonus;
        goldbonus = li.goldbonus;
        BAvail = li.BAvail;
        isCreatAvail = li.isCreatAvail;
        CreatAvail = li.CreatAvail;
        piratesatime = li.piratesatime;
        mercantdeltime = li.mercantdeltime;
        mercantwishes = li.mercantwishes;
        mercantwishesprob = li.mercantwishesprob;
        MixAvail = li.MixAvail;
        twirlprice = li.twirlprice;
        hintgrndtyp = li.hintgrndtyp;
        iscustomer = li.iscustomer;
        iscustomerstd = li.iscustomerstd;
        customerint = li.customerint;
        times.Add(li.goldtime);
        times.Add(li.silvertime);
        besttime = new Array(new object[]{string.Empty + account.HS.BstTime[LvID].times[0], string.Empty + account.HS.BstTime[LvID].times[1], account.HS.BstTime[LvID].name});
        for (int i = 0; i < 2; i++)
        {
            if (((string)besttime[i]).Length == 1)
            {
                besttime[i] = "0" + besttime[i];
            }
        }
        goalsCmp = new bool[goalsCount];
        ResCount = new int[res.Resourcetx.Length];
        isBld = new bool[10];
        gdsmax = StrTxt.Length;
    }

    public virtual void Start()
    {
        LevelInfo li = lvinfo.levels[LvID];
        if (li.isStorage)
        {
            for (int i = 0; i < li.StorageId.Length; i++)
            {
                StrArr.Add(new Array(new object[]{li.StorageId[i], li.StorageQuant[i]}));
                ResCount[li.StorageId[i]] += li.StorageQuant[i];
                StorageUP(li.StorageId[i], i, false);
            }
        }
        foreach (Twirl t in FindObjectsOfType(typeof(Twirl)))
        {
            if (!li.isbltwirl || li.bltwirl[t.id] != 1)
            {
                Destroy(t.gameObject);
            }
        }
        for (int i = 0; i < tables.Length; i++)
        {
            if (BAvail[i] == 1 && !(li.isbltwirl && li.bltwirl[i] == 1))
            {
                TableBy table = (TableBy)tables[i].GetComponent(typeof(TableBy));
                table.StartCoroutine_Auto(table.Appear());
            }
        }
        gui.StartCoroutine_Auto(gui.AppearWnd(0));
    }

    public virtual void StartLevel()
    {
        LevelInfo li = lvinfo.levels[LvID];
        gui.istbeladen = true;
        bank.StartCoroutine_Auto(bank.Deploy());
        if (li.isBGift)
        {
            for (int i = 0; i < li.BGift.Length; i++)
            {
                StartCoroutine_Auto(BuildBuilding(li.BGift[i] + 4));
            }
        }
        if (li.ispirates)
        {
            StartCoroutine_Auto(PiratesAttack());
        }
        if (li.ismercants)
        {
            StartCoroutine_Auto(MercantsVisit());
        }
    }

    // Pirate raids: every piratesintmin..piratesintmax seconds a raid comes with the chance piratprob (%), a pack of
    // piratpackmin..piratpackmax of the piratestypes; the siren counts them in, sounds while they are on the field, and
    // the next raid waits pirateslimat seconds more.
    public virtual IEnumerator PiratesAttack()
    {
        LevelInfo li = lvinfo.levels[LvID];
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(li.piratesintmin, li.piratesintmax));
            if (Random.Range(0, 100) >= li.piratprob)
            {
                continue;
            }
            int cnt = li.ispiratespacks ? Random.Range(li.piratpackmin, li.piratpackmax + 1) : 1;
            yield return siren.StartCoroutine_Auto(siren.SetAlarm(cnt));
            siren.StartSiren();
            for (int i = 0; i < cnt; i++)
            {
                int id = 0;
                if (li.ispiratestypes)
                {
                    int ran = Random.Range(0, 100), last = 0;
                    for (int k = 0; k < li.piratestypecount; k++)
                    {
                        last += li.piratestypesprob[k];
                        if (ran < last)
                        {
                            id = li.piratestypes[k];
                            break;
                        }
                    }
                }
                ((AIEnemyPirates)PiratPrefab.GetComponent(typeof(AIEnemyPirates))).id = id;
                Instantiate(PiratPrefab, new Vector3(300, 70, Random.Range(-120, 120)), PiratPrefab.transform.rotation);
            }
            while (GameObject.FindWithTag("Pirates"))
            {
                yield return null;
            }
            siren.StopSiren();
            yield return new WaitForSeconds(li.pirateslimat);
        }
    }

    // Merchants visit the shop once it stands, one at a time, every mercantintmin..mercantintmax seconds.
    public virtual IEnumerator MercantsVisit()
    {
        LevelInfo li = lvinfo.levels[LvID];
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(li.mercantintmin, li.mercantintmax));
            if (isBld[6] && !GameObject.FindWithTag("Mercant1"))
            {
                Instantiate(MercantPrefab, MercantPrefab.transform.position, MercantPrefab.transform.rotation);
            }
        }
    }

    public virtual IEnumerator BuildBuilding(int id)
    {
        MonoBehaviour bld = id == 4 ? (MonoBehaviour)mixer : id == 5 ? (MonoBehaviour)cook : id == 6 ? (MonoBehaviour)shop1 : id == 7 ? (MonoBehaviour)scene : evo;
        isBld[id] = true;
        bld.gameObject.SetActiveRecursively(true);
        if (id == 4)
        {
            mixer.StartCoroutine_Auto(mixer.Deploy());
        }
        Transform smoke = bld.transform.Find("Particle Building Smoke");
        smoke.particleEmitter.emit = true;
        yield return new WaitForSeconds(2f);
        smoke.particleEmitter.emit = false;
    }

    public virtual IEnumerator SalutesStart(int id)
    {
        Transform smoke = id == 0 ? evo.dsmoke : id == 1 ? cook.dsmoke : id == 2 ? mixer.dsmoke : convair.dsmoke;
        smoke.particleEmitter.emit = true;
        yield return new WaitForSeconds(1f);
        smoke.particleEmitter.emit = false;
    }

    public virtual IEnumerator FlowersFly()
    {
        yield return terraplant.StartCoroutine_Auto(terraplant.Grow());
    }

    public virtual IEnumerator OpenDoors(bool open)
    {
        yield return gui.StartCoroutine_Auto(open ? gui.AppearScene() : gui.DissapearScene());
    }

    public virtual IEnumerator HintPoupup()
    {
        BuildingSelect last = null;
        while (cstatus == CursorStatus.drag)
        {
            Vector3 p = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(0);
            BuildingSelect over = null;
            foreach (BuildingSelect b in FindObjectsOfType(typeof(BuildingSelect)))
            {
                if (Over(p, b))
                {
                    over = b;
                }
            }
            if (over != last)
            {
                if (last)
                {
                    last.MouseExitZone();
                }
                if (over)
                {
                    over.MouseEnterZone();
                }
                last = over;
            }
            yield return null;
        }
        if (last)
        {
            last.MouseExitZone();
        }
    }

    public virtual int ObjectMouseOver(GameObject go)
    {
        Vector3 p = go.transform.position;
        if (Over(p, convair.transform.Find("Storage")))
        {
            return 1;
        }
        int oid = ((ObjectStatus)go.GetComponent(typeof(ObjectStatus))).ObjectID;
        if (isBld[9] && customer.isLanded && Over(p, customer))
        {
            return 2;
        }
        if (isBld[6] && Over(p, shop1))
        {
            return 11;
        }
        if (isBld[7] && Over(p, scene))
        {
            return 5;
        }
        if (Over(p, catapult))
        {
            return 3;
        }
        if (Over(p, mixer))
        {
            return 9;
        }
        if (Over(p, cook))
        {
            return 8;
        }
        if (Over(p, evo))
        {
            return 10;
        }
        if (Over(p, trashcan))
        {
            return oid < 30 ? 6 : 12;
        }
        if (oid < 30 && p.x >= -80 && p.x <= 100 && Mathf.Abs(p.z) <= 100)
        {
            return 5;
        }
        return 0;
    }

    // A point over a building's ground (its scale).
    public virtual bool Over(Vector3 p, Component b)
    {
        return b && b.gameObject.active && Mathf.Abs(p.x - b.transform.position.x) < b.transform.localScale.x * 0.5f && Mathf.Abs(p.z - b.transform.position.z) < b.transform.localScale.z * 0.5f;
    }

    public virtual int ObjectMouseUp(GameObject go)
    {
        ObjectStatus os = (ObjectStatus)go.GetComponent(typeof(ObjectStatus));
        os.isPicked = false;
        os.MouseUpPoint = go.transform.position;
        int zone = ObjectMouseOver(go);
        if (zone == 1 && (os.ObjectID >= 30 && os.ObjectID <= 59 || os.ObjectID >= 79))
        {
            for (int i = 0; i < StrArr.length; i++)
            {
                Array entry = (Array)StrArr[i];
                if (System.Convert.ToInt32(entry[0]) == os.ObjectID)
                {
                    if (System.Convert.ToInt32(entry[1]) >= 99)
                    {
                        gui.StartCoroutine_Auto(gui.StrMessage(false));
                        return 1;
                    }
                    entry[1] = System.Convert.ToInt32(entry[1]) + 1;
                    StrTxt[i].text = entry[1].ToString();
                    gui.StartCoroutine_Auto(gui.AddDelay(i));
                    return 0;
                }
            }
            if (StrArr.length >= gdsmax)
            {
                gui.StartCoroutine_Auto(gui.StrMessage(true));
                return 1;
            }
            StrArr.Add(new Array(new object[]{os.ObjectID, 1}));
            StorageUP(os.ObjectID, StrArr.length - 1, false);
            return 0;
        }
        // The landed trading ship buys what is dropped on it at its sale price (Resource/AI5 case 4).
        if (zone == 2)
        {
            ResCount[os.ObjectID]--;
            return 4;
        }
        // The shop holds up to three goods for the merchants; a waiting merchant looks at them at once.
        if (zone == 11 && !(shop1.slot && shop1.slot2 && shop1.slot3))
        {
            Vector3 p = shop1.transform.position + new Vector3(0, 5, -20);
            if (!shop1.slot)
            {
                shop1.slot = go.transform;
                os.isTrade1 = true;
                p.x -= 20;
            }
            else if (!shop1.slot2)
            {
                shop1.slot2 = go.transform;
                os.isTrade2 = true;
            }
            else
            {
                shop1.slot3 = go.transform;
                os.isTrade3 = true;
                p.x += 20;
            }
            go.transform.position = p;
            GameObject mercant = GameObject.FindWithTag("Mercant1");
            if (mercant)
            {
                Mercant m = (Mercant)mercant.GetComponent(typeof(Mercant));
                m.StartCoroutine_Auto(m.GetGoods());
            }
            return 2;
        }
        // A creature on the free stage sings (AI5 case 0 leaves it to the song).
        if (zone == 5 && Over(go.transform.position, scene) && os.ObjectID <= 29 && !scene.isOccupied)
        {
            scene.Singer = go.transform;
            go.transform.position = scene.transform.position + new Vector3(0, 5, 0);
            scene.StartCoroutine_Auto(scene.Sing());
            return 0;
        }
        // Anything dropped on the empty catapult loads it: it takes aim until Fire1 shoots or Fire2 gives the load back.
        if (zone == 3 && !catapult.isLoaded && !isCtpld)
        {
            ResCount[os.ObjectID]--;
            go.transform.position = new Vector3(-93.8f, catapult.shothight, 217.6f);
            catapult.cargoobject = go;
            catapult.isBulletCargo = false;
            catapult.isLoaded = true;
            isCtpld = true;
            gui.cursortx = gui.cursor5tx;
            cursor.StartCoroutine("RotateAim");
            return 3;
        }
        if (zone == 9 && os.ObjectID >= 30 && os.ObjectID <= 61 && !mixer.isMixing && (!mixer.slot1 || !mixer.slot2))
        {
            if (!mixer.slot1)
            {
                mixer.slot1 = go.transform;
                os.isMix1 = true;
            }
            else
            {
                mixer.slot2 = go.transform;
                os.isMix2 = true;
            }
            go.transform.position = mixer.transform.position + new Vector3(os.isMix1 ? -12 : 12, 30, 20);
            return 2;
        }
        if (zone == 8 && os.ObjectID >= 30 && os.ObjectID <= 36 && !cook.isOccupied)
        {
            ResCount[os.ObjectID]--;
            Destroy(go);
            cook.StartCoroutine_Auto(cook.Make(os.ObjectID));
            return 3;
        }
        if (zone == 10 && os.ObjectID >= 1 && os.ObjectID <= 4 && !evo.isOccupied)
        {
            ResCount[os.ObjectID]--;
            Destroy(go);
            evo.StartCoroutine_Auto(evo.Make(os.ObjectID));
            return 9;
        }
        if (zone == 6 || zone == 12)
        {
            ResCount[os.ObjectID]--;
            return zone == 6 ? 4 : 5;
        }
        return 1;
    }

    public virtual void ScaleTxts()
    {
        for (int i = 0; i < StrTxt.Length; i++)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(convair.transform.Find("Storage/" + i).position);
            StrTxt[i].transform.position = new Vector3(p.x / Screen.width, p.y / Screen.height, 0);
        }
    }

    public virtual void SortStorage()
    {
        for (int i = 0; i < StrTxt.Length; i++)
        {
            StrTxt[i].enabled = i < StrArr.length;
        }
        for (int i = 0; i < StrArr.length; i++)
        {
            GameObject go = (GameObject)StrIns[i];
            ((ObjectStatus)go.GetComponent(typeof(ObjectStatus))).inStore = (byte)i;
            go.transform.position = convair.transform.Find("Storage/" + i).position;
            StrTxt[i].text = ((Array)StrArr[i])[1].ToString();
        }
        StrUnder.enabled = StrArr.length > 0;
    }

    public virtual void StorageUP(int id, int slot, bool replace)
    {
        GameObject prefab = id == 79 ? Trash : id >= 80 ? MixPrefab[id - 80] : ResPrefab[id - 30];
        GameObject go = (GameObject)Instantiate(prefab, convair.transform.Find("Storage/" + slot).position, prefab.transform.rotation);
        ObjectStatus os = (ObjectStatus)go.GetComponent(typeof(ObjectStatus));
        os.inStore = (byte)slot;
        os.isStored = true;
        os.isDrag = true;
        os.isBlocked = false;
        go.tag = "Null";
        if (replace)
        {
            StrIns[slot] = go;
        }
        else
        {
            StrIns.Add(go);
        }
        StrTxt[slot].enabled = true;
        StrTxt[slot].text = ((Array)StrArr[slot])[1].ToString();
        StrUnder.enabled = true;
    }

    public virtual void UpdateBank(int slot)
    {
        Array entry = (Array)StrArr[slot];
        entry[1] = System.Convert.ToInt32(entry[1]) - 1;
        if (System.Convert.ToInt32(entry[1]) > 0)
        {
            StorageUP(System.Convert.ToInt32(entry[0]), slot, true);
        }
        else
        {
            StrArr.RemoveAt(slot);
            StrIns.RemoveAt(slot);
            SortStorage();
        }
    }

    // The counters' awards (the map gives those for levels): each counter's award at ten, shown as the map shows its own.
    public virtual void UpdateAwards()
    {
        int[] counts = { account.customers, account.mixes, account.pirates, account.songs, account.evalcret, account.fruits };
        int[] ids = { 0, 1, 7, 8, 9, 10 };
        for (int i = 0; i < ids.Length; i++)
        {
            if (counts[i] >= 10 && !account.Acc1.RewardAv[ids[i]])
            {
                account.Acc1.RewardAv[ids[i]] = true;
                ShowAward((byte)ids[i]);
            }
        }
    }

    public virtual void ShowAward(byte ida)
    {
        AwdWnd.GetComponent<AwdWndMg>().id = ida;
        if (TmpAward)
        {
            TmpAward.GetComponent<AwdWndMg>().StartCoroutine(TmpAward.GetComponent<AwdWndMg>().Kill());
        }
        TmpAward = (Transform)Instantiate(AwdWnd, AwdWnd.position, AwdWnd.rotation);
    }

    public virtual void UpdateGoals()
    {
        bool all = true;
        for (int i = 0; i < goalsCount; i++)
        {
            bool cmp = goalsID[i] == 27 ? tformingGoal : goalsID[i] == 28 ? credits >= goalsQuant[i] : ResCount[goalsID[i]] >= goalsQuant[i];
            if (cmp && !goalsCmp[i])
            {
                gui.StartCoroutine_Auto(gui.FlyGoals(i));
            }
            goalsCmp[i] = cmp;
            all = all && cmp;
        }
        if (all && !gui.isresult)
        {
            gui.StopCoroutine("Timer");
            gui.CalcBonus();
            gui.StartCoroutine_Auto(gui.AppearWnd(2));
        }
    }

    public virtual void UpdateGrass()
    {
        arr = GameObject.FindGameObjectsWithTag("Grass");
    }

    public virtual void UpdateRes()
    {
        resarr = GameObject.FindGameObjectsWithTag("Resource");
    }

    public virtual void UpdateTerra()
    {
        terrarr.Clear();
        foreach (TerraPoolObject t in FindObjectsOfType(typeof(TerraPoolObject)))
        {
            if (t.tag != "Null")
            {
                terrarr.Add(t.gameObject);
            }
        }
    }

    public virtual void UpdateTforming()
    {
        if (!tformingGoal && tforminglv1 >= tforminglv1max)
        {
            tformingGoal = true;
            gui.StartCoroutine_Auto(gui.TformingMessage());
            terraplant.CloudsPlace();
            terraplant.StartCoroutine_Auto(terraplant.EndGrowth());
            terraplant.StartCoroutine_Auto(terraplant.WaterPond());
            ((ChangeBk)FindObjectOfType(typeof(ChangeBk))).StartCoroutine("BlendBk");
        }
        UpdateGoals();
    }
}
