// The Level1 scene, which serves every level that is not a sorter level: the level controller (LevelStatus) with its
// links, prefabs, sounds and prices, the HUD (GUIGroup), the tutorials (LevelMessages), the asset holders, the
// conveyor with the storage, the buildings, the terraforming decoration and the cursor. One method an area.
// Layout (world x, z; the camera looks down on z up the screen): the conveyor runs up x = -100 from z = -100 to 115,
// the storage (the drop zone "Bank", child "Storage" of the conveyor) sits left of its end with slots "0".."9",
// the field is everything else; buildings stand at the points their scripts use (mixer -15,-175; cook 100,-185;
// EVO 45,195; shop 145,160; catapult -94,218; the ship lands at 144,-200; the trash can -235,-175; the water tank
// 260,-120).
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    static void Level1Scene()
    {
        MainCamera();
        Camera.main.orthographicSize = 230;
        GameObject lv = Obj("LevelStatus");
        var level = lv.Add<LevelStatus>();
        Hud(level);
        Messages(level);
        Assets(level);
        Prefabs(level);
        Conveyor(level);
        Storage(level);
        Buildings(level);
        Terraforming(level);  // before the catapult: the field makes no pool of the click that shoots
        Visitors(level);
        GameObject cursor = Obj("LevelCursor");
        cursor.Add<LevelCursor>().level = level;
    }

    // GUIGroup: the briefing, HUD, goals, buying, menu, help, result and the talking head.
    static void Hud(LevelStatus level)
    {
        GameObject g = Obj("GUI");
        g.Add<AudioSource>();
        var gui = g.Add<GUIGroup>().Blank();
        level.gui = gui;
        gui.prt = new[] { Prefab(Shown("Coins shot")) };
        gui.tformingTx = Txs("terraforming bar", 5);
        gui.gSkin = Skin("hud");
        gui.GzSkin = Skin("hints");
        gui.GBigSkin = Skin("big");
        gui.BrefingSkin = Skin("briefing");
        gui.TlkHdSk = Skin("talking head");
        gui.CreatBt = new GUIStyle();
        gui.CreatTxt = new GUIStyle();
        gui.VoidBt = new GUIStyle();
        gui.ClsBtStl = new GUIStyle { normal = new GUIStyleState { background = Tx("Close") } };
        gui.NextBtStl = new GUIStyle { normal = new GUIStyleState { background = Tx("Next") } };
        gui.shdtxtStyle = new GUIStyle();
        gui.TlkHLips = Txs("lips", 17);
        gui.textshdclrs = new[] { Color.white, new Color(0, 0, 0) };
        gui.iswnd = new bool[4];
        gui.HelpTx = Txs("Help page ", 3);
        gui.zobj = new[] { Shown("Goal marker").transform, Text("Goal count").transform };
    }

    // LevelMessages: the tutorials' texts (numbered placeholders) and the hint arrows, hidden until a tutorial points.
    static void Messages(LevelStatus level)
    {
        var mess = Obj("LevelMessages").Add<LevelMessages>();
        level.lvmess = mess;
        mess.level = level;
        mess.HintArrows = new[] { Shown("Hint arrow", 0, 0).transform, Shown("Hint arrow 2", 0, 0).transform };
        foreach (Transform arrow in mess.HintArrows) arrow.renderer.enabled = false;
        mess.HintArrowPos = Enumerable.Range(0, 18).Select(i => new Vector3(-150 + 20 * i, 90, 0)).ToArray();
        mess.messages1 = Lines("Level 1 message", 3);
        mess.messages2 = Lines("Level 2 message", 6);
        mess.messages3 = Lines("Level 3 message", 5);
        mess.messages4 = Lines("Level 4 message", 5);
        mess.messages5 = Lines("Level 5 message", 6);
        mess.messages6 = Lines("Level 6 message", 4);
        mess.messages7 = Lines("Level 7 message", 5);
        mess.messages8 = Lines("Level 8 message", 5);
        mess.messages9 = Lines("Level 9 message", 4);
        mess.messages10 = Lines("Level 10 message", 5);
        mess.messages15 = Lines("Message", 3);
    }

    // The asset holders: ResourceRes (the music, tag Res), CreatureRes, TerraPoolRes; the level's sounds.
    static void Assets(LevelStatus level)
    {
        GameObject r = Obj("ResourceRes", 0, 0, "Res");
        r.Add<AudioSource>();
        var res = r.Add<ResourceRes>();
        level.res = res;
        res.level = level;
        res.Strack = Enumerable.Range(0, 4).Select(i => Snd("music" + i, 60)).ToArray();
        res.crPckUp = Snd("creature pick up");
        res.rsPckUp = Snd("resource pick up");
        res.dropSnd = Snd("drop");
        res.helpcloudres = Tx("help cloud");
        res.tabletx = Txs("table", 5);
        res.AMat = new Material { name = "animated" };
        res.Trash = new Material { name = "trash" };
        res.Resourcetx = Txs("item", 90);
        res.EggsTx = Txs("egg", 4);
        res.Bankbreak = Tx("box break");
        res.Bankidle = Tx("monster idle");
        res.Eggbreak = Tx("egg break");
        res.tree01 = Prefab(Shown("Tree"));
        res.tree02 = Prefab(Shown("Tree 2"));

        var cres = Obj("CreatureRes").Add<CreatureRes>();
        level.cres = cres;
        cres.Status = Tx("creature status");
        cres.Ramka = Tx("creature frame");
        cres.DeathSnd = Enumerable.Range(0, 14).Select(i => Snd("death" + i)).ToArray();
        cres.SongSnd = Enumerable.Range(0, 14).Select(i => Snd("song" + i, 5)).ToArray();
        cres.HungerSnd = Enumerable.Range(0, 14).Select(i => Snd("hunger" + i)).ToArray();
        cres.Death = Txs("death", 14);
        cres.Feed = Txs("feed", 14);
        cres.Idle = Txs("idle", 14);
        cres.MoveN = Txs("move N", 14);
        cres.MoveNE = Txs("move NE", 14);
        cres.MoveE = Txs("move E", 14);
        cres.MoveSE = Txs("move SE", 14);
        cres.MoveS = Txs("move S", 14);
        cres.Fly = Txs("fly", 14);
        cres.Sing = Txs("sing", 14);
        cres.Collect = Txs("collect", 14);
        cres.Hintergrund = Txs("background", 4);
        cres.MisungHintergrund = Txs("blend background", 4);
        cres.BldUpgrades = Txs("building upgrade", 6);
        cres.TreesBk = Txs("trees", 4);
        Obj("TerraPoolRes").Add<TerraPoolRes>();

        level.Blank();
    }

    // Blank placeholder sounds and pictures for the clip and texture fields of a script that the scene leaves unset.
    static T Blank<T>(this T script) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.GetValue(script) == null && (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Texture2D)))
                f.SetValue(script, f.FieldType == typeof(AudioClip) ? (object)Snd(f.Name) : Tx(f.Name));
        return script;
    }

    // An item: ids 30-59 resources, 60 box, 61 monster, 65-68 eggs, 79 trash, 80-89 mixer products (only goods are
    // tagged Resource: the collector takes those).
    static GameObject Item(int id)
    {
        GameObject g = Shown("Item" + id, 0, 0, id < 60 || id > 78 ? "Resource" : null);
        g.Add<AudioSource>();
        g.Add<ObjectStatus>().ObjectID = id;
        g.Add<Resource>();
        g.Child("ShadowC");
        return Prefab(g);
    }

    // A creature: AI5 with its animation; the prefab index is not its id (GUIGroup's buy buttons show Resourcetx[id]).
    static GameObject Creature(int id)
    {
        GameObject g = Shown("Creature" + id);
        g.Add<AudioSource>();
        g.Add<ObjectStatus>().ObjectID = id;
        g.Add<AI5>().Blank();
        g.Add<Animation5Creature1>();
        g.Child("ShadowC");
        g.Child("Status");
        return Prefab(g);
    }

    // The prefabs the level spawns, and its prices.
    static void Prefabs(LevelStatus level)
    {
        level.CreatPrefab = new[] { 1, 2, 3, 4, 0, 5, 6, 8, 10, 13, 7, 9 }.Select(Creature).ToArray();
        level.ResPrefab = Enumerable.Range(30, 30).Select(Item).ToArray();
        level.ResPrefab[15].Add<Fruit>();
        level.EggsPrefab = Enumerable.Range(65, 4).Select(Item).ToArray();
        level.MixPrefab = Enumerable.Range(80, 10).Select(Item).ToArray();
        level.Resource2prefab = Item(61);
        level.Trash = Item(79);
        Transform Effect(string name) => Prefab(Shown(name)).transform;
        level.CoinDrop = Effect("Coin");
        level.CoinDrop.gameObject.Add<CoinDrop>();
        level.EggArt = Effect("Egg shell");
        level.GrainArt = Effect("Grain");
        level.DnaSalutes = Effect("DNA salute");
        level.DnaStarsFly = Effect("DNA stars");
        level.FlyGrass = Effect("Flying grass");
        level.FlyGrass.gameObject.Add<FlyGrass>();
        level.Lcone = Effect("Light cone");
        level.PSPckFallConvair = Effect("Dust conveyor");
        level.PSPckFallField = Effect("Dust field");
        level.PSPckFollow = Effect("Trail");
        level.PSPckSelect = Effect("Sparkle");
        level.water = Effect("Water");
        level.PiratHitParticle = new[] { Effect("Pirate hit").gameObject, Effect("Balloon hit").gameObject };
        level.AwdWnd = AwardWindow();
        level.AwdWnd.position = new Vector3(0, 150, 0);  // under the camera, as the map shows it
        level.AwdWnd.localScale = new Vector3(-150, 1, -75);
        GameObject flea = Shown("Flea");
        flea.Add<AudioSource>();
        var fleaAI = flea.Add<FleaAI>();
        fleaAI.tx = Txs("flea", 3);
        fleaAI.dna = Effect("DNA");
        fleaAI.cloud = flea.Child("Flea cloud").Add<ParticleEmitter>();
        level.Flea = Prefab(flea).transform;
        level.HintTable = Shown("Hint table").transform;
        level.HintTable.renderer.enabled = false;
        level.HintTableText = Obj("Hint table text").Add<GUIText>();
        level.HintTableText.enabled = false;
        level.HintTabletxt = Lines("Building hint", 8);
        level.HintTablePositions = Enumerable.Range(0, 8).Select(i => new Vector2(-150 + 40 * i, 150)).ToArray();
        level.RainPrtcls = new[] { Obj("Rain").Add<ParticleEmitter>(), Obj("Rain 2").Add<ParticleEmitter>(), Prefab(Obj("Rain drop")).Add<ParticleEmitter>() };

        level.CreatPrice = new[] { 40, 60, 90, 120, 0, 0, 0, 0, 150, 250, 200, 180 };
        level.EggsPrice = new[] { 60, 80, 100, 120 };
        level.ResPrice = new[] { 10, 12, 15, 18, 20, 25, 30, 35, 15, 20, 25, 30, 35, 40, 20, 25 };
        level.SellPrice = Enumerable.Range(0, 90).Select(i => i < 30 ? 30 : i < 60 ? 10 + i % 10 * 3 : i < 80 ? 50 : 120).ToArray();
        level.MercantPrice = Enumerable.Range(0, 90).Select(i => i < 60 ? 20 + i % 10 * 4 : 160).ToArray();
        level.BldCost = new[] { 300, 250, 200, 350, 400 };
        level.res1price = 30;
        level.res2price = 40;
        level.bankaprice = 50;
        level.waterprice = 10;
    }

    // The conveyor: items ride from z = -100 up to 115 and go into the storage.
    static void Conveyor(LevelStatus level)
    {
        GameObject c = Shown("Convair", -100, 7);
        c.Add<AudioSource>();
        var convair = c.Add<Convair>().Blank();
        level.convair = convair;
        convair.ResTx = Txs("conveyor", 4);
        c.Child("Particle Building Smoke").Add<ParticleEmitter>();
        for (int i = 0; i < 4; i++)
            Shown("ConvairLent", -100, -80 + 55 * i).Add<ConvairLent>().ResTx = Txs("belt", 2);
    }

    // The storage: ten slots, each with its count; dropping an item on it stores the item ("Bank" zone).
    static void Storage(LevelStatus level)
    {
        GameObject s = Obj("Storage", -175, 110);
        s.transform.parent = level.convair.transform;
        s.transform.localScale = new Vector3(100, 1, 60);
        for (int i = 0; i < 10; i++)
        {
            GameObject slot = s.Child(i.ToString(), false);
            slot.transform.position = new Vector3(-215 + 20 * (i % 5), 20, 125 - 30 * (i / 5));
        }
        level.StrTxt = Enumerable.Range(0, 10).Select(i => Obj("Storage count " + i).Add<GUIText>()).ToArray();
        foreach (GUIText t in level.StrTxt) t.enabled = false;
        level.StrUnder = Obj("Storage label").Add<GUIText>();
        level.StrUnder.text = "Storage";
        level.StrUnder.enabled = false;
    }

    // A building: the children its script finds (smoke, the money text, the progress bar).
    static GameObject Building(string name, float x, float z)
    {
        GameObject b = Shown(name, x, z);
        b.transform.localScale = new Vector3(60, 1, 60);
        b.Add<AudioSource>();
        b.Child("Particle Building Smoke").Add<ParticleEmitter>();
        b.Child("GUI Text", false).Add<GUIText>().enabled = false;
        GameObject bar = b.Child("ProgressBar", false);
        bar.Child("PBStatus");
        bar.Child("PBRamka");
        return b;
    }

    // The bank and the buildings that are bought (inactive until LevelStatus.BuildBuilding), with their sale signs and
    // the twirls that may block their plots; the trash can. BuildingSelect gives each its hints.
    static void Buildings(LevelStatus level)
    {
        GameObject bank = Building("Bank", 215, 20);
        bank.Add<BuildingSelect>();
        bank.Child("Particle Bubles").Add<ParticleEmitter>();
        level.bank = bank.Add<Bank>().Blank();
        level.bank.prt = new ParticleEmitter[0];
        level.bank.SproutParticle = Prefab(Shown("Sprout")).transform;
        level.bank.Clumba1 = level.bank.Clumba2 = level.bank.Clumba3 = Prefab(Shown("Flower bed")).transform;

        GameObject mixer = Building("Mixer", -15, -175);
        mixer.Child("Toper").Add<Toper>();
        mixer.Child("Blob").Add<Blob>();
        mixer.Add<BuildingSelect>().id = 4;
        GameObject book = mixer.Child("RecipesBook");
        book.Add<RecipesBook>().BookSnd = Snd("book");
        book.renderer.enabled = false;
        var button = mixer.Child("BlenderButton").Add<MixerButton>();
        button.ontx = Tx("blender on");
        button.offtx = Tx("blender off");
        button.overtx = Tx("blender over");
        level.mixer = mixer.Add<Mixer>().Blank();
        level.mixer.zobj = new[] { mixer.Child("Count marker").transform, Text("Mixer count").transform };
        level.mixer.zobj[1].parent = mixer.transform;
        GameObject cook = Building("Cook", 100, -185);
        cook.Add<BuildingSelect>().id = 3;
        cook.Child("Hatch").Add<Hatch>().Tx = Txs("hatch", 4);
        cook.Child("BckCook").Add<Flame>();
        cook.Child("Particle Cook Smoke").Add<ParticleEmitter>();
        level.cook = cook.Add<Cook>().Blank();
        level.cook.bkmat = new[] { new Material { name = "cook back" } };
        level.cook.zobj = new[] { cook.Child("Count marker").transform, Text("Cook count").transform };
        level.cook.zobj[1].parent = cook.transform;
        GameObject shop = Building("Shop1", 145, 160);
        level.shop1 = shop.Add<Shop1>().Blank();
        level.shop1.Sml = shop.Child("Smile").transform;
        level.shop1.Smiles = Txs("smile", 4);
        level.shop1.MercWolke = shop.Child("Wish cloud").transform;
        level.shop1.MercWolkeGegenStand = shop.Child("Wish").transform;
        GameObject stage = Building("Scene", -200, -60);
        stage.Child("Particle Sing").Add<ParticleEmitter>();
        GameObject disco = stage.Child("Discolight2");
        disco.Add<Light>();
        disco.Add<SceneLighting>();
        level.scene = stage.Add<Scene>().Blank();
        GameObject evo = Building("EVO", 45, 195);
        evo.Child("LightningBolt").Add<Lightning>();
        evo.Child("LightningBolt2").Add<Addon>().id = 1;
        evo.Child("Left eye").Add<Eyes>();
        evo.Child("Right eye").Add<Eyes>().rght = false;
        evo.Add<BuildingSelect>().id = 6;
        evo.Child("Blob").Add<Blob>();
        level.evo = evo.Add<EVO>().Blank();
        foreach (GameObject b in new[] { mixer, cook, shop, stage, evo }) b.SetActiveRecursively(false);

        level.tables = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject t = Shown("Table" + i, new[] { -15, 100, 145, -200, 45 }[i], new[] { -150, -160, 135, -35, 170 }[i]);
            t.Add<AudioSource>();
            t.Add<TableBy>().id = i;
            t.renderer.enabled = false;
            GameObject twirl = Shown("Twirl" + i, t.transform.position.x, t.transform.position.z);
            twirl.Add<AudioSource>();
            var tw = twirl.Add<Twirl>();
            tw.id = i;
            tw.isblocker = true;
            tw.txt = twirl.Child("GUI Text", false).transform;
            tw.txt.gameObject.Add<GUIText>().enabled = false;
            tw.prt = new[] { twirl.Child("Dust").Add<ParticleEmitter>(), twirl.Child("Leaves").Add<ParticleEmitter>() };
            return t;
        }).ToArray();

        // The trash can: creatures dropped in are sold, items thrown away.
        GameObject can = Shown("Trash can", -235, -175);
        can.transform.localScale = new Vector3(50, 1, 50);
        can.Add<BuildingSelect>().id = 1;
        level.trashcan = can.transform;
    }

    // The trading ship (it lands at 144,-200 when the level has one), the catapult with its bullet and the pirate siren;
    // the pirates and merchants that LevelStatus sends, their coin and DNA drops; the critters (a flea, the mouse worm
    // bought as creature 9), the bomb and rain balloons and the decoration.
    static void Visitors(LevelStatus level)
    {
        GameObject land = Obj("Landing zone", 144, -200);
        land.Child("ShadowC");
        land.Child("Particle Customer Smoke").Add<ParticleEmitter>();
        GameObject ship = Shown("Customer");
        ship.Add<AudioSource>();
        ship.Child("GUI Text", false).Add<GUIText>().enabled = false;
        var customer = ship.Add<Customer>().Blank();
        customer.LandZ = land;
        customer.PartEngine = ship.Child("Engine").Add<ParticleEmitter>();
        customer.StarFlyes = ship.Child("Stars").Add<ParticleEmitter>();
        customer.BParticles = new[] { ship.Child("Coins").Add<ParticleEmitter>(), ship.Child("Coin stars").Add<ParticleEmitter>() };
        customer.CutomerSkin = Skin("cargo");
        customer.styles = new[] { new GUIStyle(), new GUIStyle() };
        customer.isLanded = false;  // Start or FlyDown lands it
        ship.renderer.enabled = false;
        ship.transform.localScale = new Vector3(60, 1, 60);

        GameObject cat = Shown("Catapult", -94, 218);
        cat.transform.localScale = new Vector3(50, 1, 50);
        cat.Add<AudioSource>();
        cat.Child("Particle Building Smoke").Add<ParticleEmitter>();
        cat.Child("ShadowC");
        level.catapult = cat.Add<BuildingCatapult>().Blank();
        level.catapult.Restx = Txs("catapult", 10);
        level.catapult.Trail = Prefab(Obj("Shot trail"));
        level.catapult.Trail.Add<ParticleEmitter>();
        level.catapult.TrailRd = Prefab(Obj("Shot trail line")).transform;
        level.catapult.TrailRd.gameObject.Add<TrailRenderer>();
        level.catapult.CatapultShot = Prefab(Shown("Catapult shot")).transform;
        GameObject bullet = Shown("Bullet");
        bullet.Add<AudioSource>();
        var shell = bullet.Add<Bullet>();
        shell.tx = Txs("bullet", 2);
        shell.shd = bullet.Child("ShadowC").renderer;
        level.catapult.BulletT = Prefab(bullet).transform;

        GameObject siren = Shown("Siren", 250, 200);
        siren.Add<AudioSource>();
        var alarm = siren.Add<Siren>().Blank();
        alarm.level = level;
        alarm.SirenParticle = siren.Child("Alarm light").Add<ParticleEmitter>();
        alarm.spawnprt = siren.Child("Spawn dust").transform;
        alarm.spawnprt.gameObject.Add<ParticleEmitter>();
        alarm.zobj = new[] { siren.Child("Alarm sign").transform, Text("Alarm count").transform };
        level.siren = alarm;

        GameObject pirate = Shown("Pirat", 0, 0, "Pirates");
        pirate.Add<AudioSource>();
        var ai = pirate.Add<AIEnemyPirates>().Blank();
        ai.tpcolors = new[] { Color.white, new Color(1, 0.6f, 0.6f), new Color(0.6f, 1, 0.6f), new Color(0.6f, 0.6f, 1) };
        ai.Explosion = Prefab(Shown("Explosion")).transform;
        pirate.Child("Particle Salut Stars").Add<ParticleEmitter>();
        pirate.Child("Particle Salut Cloud").Add<ParticleEmitter>();
        pirate.Add<AnEnemyPirates>().Blank();
        level.PiratPrefab = Prefab(pirate);

        // The DNA the flea drops (and the merchants with gadget 9) and the coin get their scripts.
        Transform dna = level.Flea.GetComponent<FleaAI>().dna;
        dna.gameObject.Add<AudioSource>();
        dna.gameObject.Add<DNA>();
        level.CoinDrop.gameObject.Add<AudioSource>();
        GameObject merchant = Shown("Mercant", 200, 300, "Mercant1");
        merchant.Add<AudioSource>();
        var mercant = merchant.Add<Mercant>().Blank();
        (mercant.Tx1, mercant.Tx2, mercant.Tx3, mercant.Tx4) = (Txs("merchant A", 3), Txs("merchant B", 3), Txs("merchant C", 3), Txs("merchant D", 3));
        mercant.songmul = Enumerable.Repeat(2, 14).ToArray();
        mercant.dna = dna;
        level.MercantPrefab = Prefab(merchant);
        GameObject reverb = Shown("Sound reverb", -200, -60);
        reverb.Add<SoundReverb>();
        level.scene.reverb = Prefab(reverb).transform;

        GameObject flea = Shown("Flea");
        flea.Add<AudioSource>();
        var fleaAI = flea.Add<FleaAI>();
        fleaAI.tx = Txs("flea", 3);
        fleaAI.dna = dna;
        fleaAI.cloud = flea.Child("Flea cloud").Add<ParticleEmitter>();
        // Creature 9 of the buy buttons (id 13) is the mouse worm, which digs on the field instead of riding the conveyor.
        GameObject worm = Shown("Creature13");
        worm.Add<AudioSource>();
        var wormStatus = worm.Add<ObjectStatus>();
        (wormStatus.ObjectID, wormStatus.isDrag) = (13, true);
        worm.Add<MouseWormAI>().Blank();
        worm.Add<MouseWormAn>().Blank();
        worm.Child("Status");
        worm.Child("Particle Dust").Add<ParticleEmitter>();
        worm.Child("Crater").Add<DustCrater>().renderer.enabled = false;
        level.CreatPrefab[9] = Prefab(worm);

        foreach (bool bomb in new[] { true, false })
        {
            GameObject b = Shown(bomb ? "Bomb balloon" : "Rain balloon", 240, bomb ? -80 : -130);
            b.Add<AudioSource>();
            var balloon = b.Add<BoomBaloon>().Blank();
            balloon.typ = bomb;
            balloon.prt = Prefab(Shown(bomb ? "Boom" : "Grass splash")).transform;
            balloon.spawnprt = b.Child("Balloon dust").transform;
            balloon.spawnprt.gameObject.Add<ParticleEmitter>();
        }
        Shown("Kid", -250, -200).Add<Kid>().Tx = Txs("kid", 3);
        var hero = Shown("Hero", -250, 250).Add<Hero>();
        (hero.Tx, hero.cols, hero.rows) = (Txs("hero", 2), 8, 4);
        Shown("Dust", -30, 250).Add<Dust>();
        // A debug aid, switched off in the Inspector: it would draw a second cursor and log the clicked points.
        Obj("CursorPosition").Add<CursorPosition>().enabled = false;
    }

    // Terraforming: the grass that a box, a monster's terra pool, a click (pool) or a right click (food) leaves, the beds,
    // the water for sale and its gauge; winds (tag Wind), the plants that grow with it, clouds, the pond and the sky.
    static void Terraforming(LevelStatus level)
    {
        GameObject grass = Shown("Grass", 0, 0, "Grass");
        var g = grass.Add<Grass>();
        g.Tx1 = Tx("grass");
        g.Tx2 = Tx("grass 2");
        Prefab(grass);
        GameObject sprout = Shown("Grass sprout");
        sprout.Add<Grass2>().Grassprefab = grass;
        level.res.grass = Prefab(sprout);
        GameObject terra = Shown("Terra");
        terra.Add<TerraPoolObject>().Grassprefab = grass;
        level.res.terra = Prefab(terra);
        GameObject bed = Shown("Bed");
        bed.Add<AudioSource>();
        var gradka = bed.Add<Gradka>();
        gradka.GrSprout = bed.Child("Sprouts").transform;
        gradka.GrIco = bed.Child("Water sign").transform;
        gradka.txt = bed.Child("GUI Text", false).transform;
        gradka.txt.gameObject.Add<GUIText>().enabled = false;
        gradka.prt = bed.Child("Ripe").Add<ParticleEmitter>();
        level.res.grada = Prefab(bed).transform;
        GameObject field = Obj("Field");
        var pools = field.Add<CreateTerraPool>();
        pools.pool = terra;
        pools.CreateSound = Snd("pool");
        var food = field.Add<CreateFood>();
        food.food = sprout;
        food.CreateSound = Snd("food");
        GameObject tank = Shown("Water tank", 260, -120);
        tank.transform.localScale = new Vector3(40, 1, 40);
        tank.Add<GUIWaterBy>().sound = Snd("water");
        var gauge = Shown("Water gauge", 260, -160).Add<WaterStatusBar>();
        gauge.amm0 = Tx("water 0");
        gauge.amm1 = Tx("water 1");
        gauge.amm2 = Tx("water 2");
        gauge.amm3 = Tx("water 3");
        gauge.amm4 = Tx("water 4");

        GameObject tp = Obj("TerraPlant");
        tp.Add<AudioSource>();
        var plant = tp.Add<TerraPlant>();
        level.terraplant = plant;
        plant.level = level;
        for (int i = 0; i < 3; i++) Shown("Wind" + i, 0, 0, "Wind");
        plant.windclr = new[] { Color.white, new Color(1, 0.9f, 0.5f) };
        plant.pond = Shown("Pond", 230, 320).transform;
        plant.pond.gameObject.Add<Pond>();
        GameObject bird = Shown("Bird");
        bird.Add<Bird>();
        plant.bird = Prefab(bird).transform;
        GameObject root = Obj("Plants");
        root.Add<CombineChildren>();
        plant.plantarrroot = root.transform;
        plant.plantarr = Enumerable.Range(0, 40).Select(i =>
        {
            GameObject p = Shown("Plant" + i, -200 + 10 * i, 200);
            p.Add<Plant>();
            return p;
        }).ToArray();
        Transform[] Clouds(string name, int n) => Enumerable.Range(0, n).Select(i =>
        {
            GameObject c = Shown(name + i, -250, 300);
            c.Add<Clouds>();
            c.renderer.enabled = false;
            return c.transform;
        }).ToArray();
        plant.clouds = Clouds("Cloud", 3);
        plant.cloudsm = Clouds("Cloud middle", 4);
        plant.cloudss = Clouds("Cloud small", 4);
        GameObject sky = Shown("Background");
        var bk = sky.Add<ChangeBk>();
        sky.Child("Surround").Child("FMountains").Child("Line01");
        bk.mats = new[] { new Material { name = "dry" }, new Material { name = "green" } };
        bk.mats2 = new[] { new Material { name = "green" }, new Material { name = "green 2" } };
    }
}
