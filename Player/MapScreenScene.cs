// The MapScreen scene: the level map (67 pins over 12 planets and 4 islands, their terraforming clouds, the
// parallax clouds), the DNA counter, the gadget shop on its cloud, the bonus-level arrows, the avatars, the
// award window and the hint tables. The camera carries MapScreen and scrolls over x 0..382.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static GameObject Hidden(string name, float x = 0, float z = 0)
    {
        GameObject g = Shown(name, x, z);
        g.renderer.enabled = false;
        return g;
    }

    static Transform HiddenText(string name, string text = "")
    {
        GameObject g = Text(name);
        g.GetComponent<TextMesh>().text = text;
        g.renderer.enabled = false;
        return g.transform;
    }

    static void MapScreenScene()
    {
        MainCamera();
        GameObject cam = Camera.main.gameObject;
        cam.Add<AudioSource>();
        var map = cam.Add<MapScreen>();
        map.gSkin = Skin("map");
        map.backdrop = Tx("backdrop");
        map.ldtx = Tx("loading");
        map.ldtx2 = Tx("loading glow");
        map.GJSnd = new[] { Snd("buy"), Snd("carousel"), Snd("no money"), Snd("Shiva") };
        map.DnaStartSnd = Snd("DNA start");
        map.DnaDestSnd = Snd("DNA end");
        cam.Add<MapCursor>().txcurs = Txs("cursor", 2);
        map.BtPos = Obj("Button point", 0, -50).transform;
        map.BtPos.parent = cam.transform;

        // Levels 1-67 along the map, over 12 planets and the 4 islands; each planet has its terraforming cloud.
        map.pins = Enumerable.Range(0, 67).Select(i =>
        {
            GameObject pin = Shown("Pin" + (i + 1), -100 + i * 8.7f, 50 * Mathf.Sin(i * 0.9f));
            pin.Add<Pins>().id = i;
            return pin.transform;
        }).ToArray();
        map.planets = Enumerable.Range(0, 12).Select(i => { GameObject p = Shown("Planet" + (i + 1), -80 + i * 40, -20); p.Add<Planet>(); return p.transform; }).ToArray();
        map.islands = Enumerable.Range(0, 4).Select(i => Shown("Island" + (i + 1), 352 + i * 9, -70).transform).ToArray();
        for (int i = 0; i < 12; i++)
        {
            GameObject c = Hidden("Terraforming cloud " + (i + 1), -80 + i * 40, -5);
            c.Add<TformClouds>();
            typeof(MapScreen).GetField("tformcld" + i).SetValue(map, new[] { c.transform });
        }
        map.tempmat = new Material { name = "planet blend" };
        map.matstwo = new Material[2];
        map.LeavesSalut = Obj("Leaves salute").Add<ParticleEmitter>().transform;
        map.SalutLevel = Prefab(Obj("Level salute")).transform;
        map.Comet = Prefab(Shown("Comet")).transform;
        GameObject star = Shown("Star");
        star.Add<StarFly>();
        map.Star = Prefab(star);
        GameObject sel = Shown("Selection");
        sel.Add<Selected>().ctrl = map;
        map.sel = sel.transform;
        map.LevelTable = Hidden("Level table").transform;
        map.LevelTableTxt = Enumerable.Range(1, 3).Select(i => HiddenText("Level table text " + i)).ToArray();
        map.LevelTableStr = new[] { "Level", "Best time" };

        // The gadget shop on cloud 5, with Shiva; the other clouds scroll at half speed.
        GameObject shop = Shown("Shop", 200, 70);
        shop.transform.position = new Vector3(200, 40, 70);
        shop.transform.localScale = new Vector3(50, 1, 50);
        var mapShop = shop.Add<MapShop>();
        mapShop.Tx = Txs("shop cloud", 2);
        mapShop.rend = Enumerable.Range(1, 3).Select(i => shop.Child("Shop light " + i).renderer).ToArray();
        mapShop.sign = shop.Child("Shop sign").transform;
        shop.Child("Shiva").Add<Shiva>().Tx = Txs("Shiva", 2);
        shop.Child("Left eye").Add<Eyes>();
        shop.Child("Right eye").Add<Eyes>().rght = false;
        map.clouds = Enumerable.Range(1, 5).Select(i => Shown("Cloud" + i, -220 + i * 120, -90).transform).Append(shop.transform).ToArray();
        map.lcloudpos = map.clouds.Select(c => c.position.x).ToArray();
        map.rcloudpos = map.lcloudpos.Select(x => x + 191).ToArray();
        map.rstarsx = new[] { 382 * 0.9f, 382 * 0.8f, 382 * 0.7f };
        map.csttns = new Transform[0];
        map.ShopTable = Hidden("Shop table").transform;
        map.ShopTableTxt = HiddenText("Shop table text", "Gadget shop");
        map.GTableBy = Hidden("Gadget table").transform;
        map.GTableBytxt = Obj("Gadget text").Add<GUIText>().transform;
        map.GTableBy2 = Hidden("Help table").transform;
        map.arrHint = Hidden("Help arrow").transform;
        GameObject gadget = Shown("Gadget");
        var item = gadget.Add<GItem>();
        item.sdtxt = gadget.Child("Gadget name").transform;
        item.Arts = new[] { "Hatch left", "Hatch right", "Hatch", "Gadget screen" }.Select(n => gadget.Child(n).transform).ToArray();
        item.Arts[0].localPosition = item.Arts[1].localPosition = new Vector3(0, 0, -0.19f);
        map.tGadjet = Prefab(gadget).transform;
        map.GadjetTx = Txs("gadget", 12);
        map.GCmpTx = Txs("gadget screen", 2);
        map.GHintTx = Lines("Gadget hint", 12);
        map.GadjetPrice = Enumerable.Range(1, 12).Select(i => 25 * i).ToArray();
        map.GJArrowRoll = new[] { "GadgetLeft", "GadgetRight" }.Select((n, i) =>
        {
            GameObject g = Hidden(n);
            g.Add<AudioSource>();
            var arrow = g.Add<ArrowRollGJ>();
            arrow.ctrl = map;
            arrow.dir = i == 0;
            arrow.txArr = Txs(n, 2);
            return g.transform;
        }).ToArray();
        GameObject satellite = Shown("Satellite");
        satellite.Add<TrailRenderer>();
        satellite.Add<SatelliteCril>();
        map.TSatel = Prefab(satellite).transform;

        // The DNA counter rides with the camera; DNA flies to it after a pass and from it into the shop.
        GameObject dna = Shown("DNA", -110, 85);
        dna.transform.parent = cam.transform;
        map.dnaInd = dna.Add<DNAInd>();
        map.dnaInd.ctrl = map;
        map.dnaInd.gtxt = Obj("DNA count").Add<GUIText>().transform;
        GameObject fly = Shown("Flying DNA");
        fly.Add<FlyingDNA>();
        map.FlyDna = Prefab(fly).transform;

        // The arrows that open the bonus levels 53, 57, 60 and 64 for DNA.
        int[] bonus = { 52, 56, 59, 63 };
        map.ArrowTable = Hidden("Arrow table").transform;
        map.ArrowTableTxt = HiddenText("Arrow table text", "Bonus level");
        map.prices = new[] { 50, 100, 150, 200 };
        map.arrlvls = Enumerable.Range(0, 4).Select(i =>
        {
            Vector3 at = map.pins[bonus[i]].position;
            GameObject a = Hidden("Arrow" + (bonus[i] + 1), at.x, at.z + 12);
            var arrow = a.Add<ArrUnlock>();
            arrow.id = i;
            arrow.txt = HiddenText("Arrow" + (bonus[i] + 1) + " price");
            arrow.txt.parent = a.transform;
            arrow.prt = a.Add<ParticleEmitter>();
            return arrow;
        }).ToArray();

        // Avatars after levels 19, 35 and 43.
        map.awatx = Lines("Avatar text", 3);
        Transform avatarTable = Hidden("Avatar table").transform, avatarText = HiddenText("Avatar table text");
        map.awatars = new[] { 18, 34, 42 }.Select((level, i) =>
        {
            GameObject a = Hidden("Avatar" + (i + 1), map.pins[level].position.x, map.pins[level].position.z - 12);
            var avatar = a.Add<Awatars>();
            avatar.id = i;
            avatar.Tx = Txs("avatar", 3);
            avatar.Awttable = avatarTable;
            avatar.Awttbltxt = avatarText;
            avatar.prt = a.Add<ParticleEmitter>();
            return avatar;
        }).ToArray();

        map.AwdWnd = AwardWindow();
    }
}
