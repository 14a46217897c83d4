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
    public Transform TmpAward;
    public GUIText[] StrTxt;
    public GUIText StrUnder;
    public GameObject[] tables;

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

    public virtual void StartLevel() { }
    public virtual IEnumerator BuildBuilding(int id) { yield break; }
    public virtual IEnumerator FlowersFly() { yield break; }
    public virtual IEnumerator OpenDoors(bool open) { yield break; }
    public virtual IEnumerator SalutesStart(int id) { yield break; }
    public virtual IEnumerator HintPoupup() { yield break; }
    public virtual int ObjectMouseOver(GameObject go) { return 255; }
    public virtual int ObjectMouseUp(GameObject go) { return 255; }
    public virtual void ScaleTxts() { }
    public virtual void SortStorage() { }
    public virtual void StorageUP(int id, int slot, bool flag) { }
    public virtual void UpdateAwards() { }
    public virtual void UpdateBank(int slot) { }
    public virtual void UpdateGoals() { }
    public virtual void UpdateGrass() { }
    public virtual void UpdateRes() { }
    public virtual void UpdateTforming() { }
    public virtual void UpdateTerra() { }
}
