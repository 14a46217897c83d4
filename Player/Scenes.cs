// The scenes' content, as the Unity editor held it: for each scene name, the objects that its scripts drive and
// look up (by name, tag or type), the values the Inspector gave them, and blank placeholder art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    // Scene NAME is built by the method NAMEScene.
    public static void Build(string name)
    {
        MethodInfo scene = typeof(Scenes).GetMethod(name + "Scene", BindingFlags.NonPublic | BindingFlags.Static);
        if (scene == null) Debug.Log("No scene " + name);
        else scene.Invoke(null, null);
    }

    // Helpers for placing objects.
    static GameObject Obj(string name, float x = 0, float z = 0, string tag = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        if (tag != null) g.tag = tag;
        return g;
    }
    static T Add<T>(this GameObject g) where T : Component => (T)g.AddComponent(typeof(T));
    static GameObject Shown(string name, float x = 0, float z = 0, string tag = null)
    {
        GameObject g = Obj(name, x, z, tag);
        g.Add<MeshRenderer>();
        return g;
    }
    static GameObject Child(this GameObject parent, string name, bool shown = true)
    {
        GameObject g = shown ? Shown(name) : Obj(name);
        g.transform.parent = parent.transform;
        g.transform.localPosition = Vector3.zero;
        return g;
    }
    static GameObject Text(string name, float x = 0, float z = 0)
    {
        GameObject g = Shown(name, x, z);
        g.Add<TextMesh>();
        return g;
    }
    static GameObject Prefab(GameObject g) => Engine.Prefab(g);

    // The award window (AwdWndMg), spawned for each award earned: on the map and in a level.
    static Transform AwardWindow()
    {
        GameObject wnd = Shown("Award window");
        wnd.Add<AudioSource>();
        var award = wnd.Add<AwdWndMg>();
        award.ico = wnd.Child("Award icon").transform;
        award.txt = Text("Award text").transform;
        award.txt.parent = wnd.transform;
        award.btpos = wnd.Child("Award button point", false).transform;
        award.btpos.localPosition = new Vector3(0, 0, 0.4f);
        award.txs = Txs("award", 12);
        award.txbtOk = Tx("OK");
        award.BrefingSkin = Skin("briefing");
        award.AppSnd = Snd("award");
        return Prefab(wnd).transform;
    }
    static Texture2D Tx(string name, int width = 4, int height = 4) => new Texture2D(width, height) { name = name };
    static Texture2D[] Txs(string name, int count) => Enumerable.Range(0, count).Select(i => Tx(name + i)).ToArray();
    static AudioClip Snd(string name, float length = 0.2f) => new AudioClip { name = name, length = length };
    static GUISkin Skin(string name) => new GUISkin { name = name, customStyles = new[] { new GUIStyle(), new GUIStyle() } };
    static string[] Lines(string what, int count) => Enumerable.Range(1, count).Select(i => what + " " + i).ToArray();

    static void MainCamera()
    {
        GameObject cam = Obj("Main Camera", 0, 0, "MainCamera");
        cam.transform.position = new Vector3(0, 200, 0);
        cam.Add<Camera>();
        cam.Add<GUILayer>();
    }

    // The textures that every window draws (TTrdg.makedTx), named after what they show.
    static readonly string[] made =
    {
        "New", "OK", "Delete", "No", "Back", "Play", "Buy", "Cancel", "Close", "Sell", "ToStart", "Next", "Fullscreen",
        "ToMap", "Options", "Restart", "Help", "Profiles", "Exit", "makedTx19", "Goals", "Recipes", "Result",
        "NotEnoughMoney", "TerraformingDone", "StorageFull", "makedTx26", "ToStartQuestion", "RestartQuestion",
        "AreYouSure", "MusicVolume", "SoundVolume", "BestTime", "Credits", "Time", "Bonus", "Menu", "Resolution", "Cursor"
    };

    static void LogoScreenScene()
    {
        MainCamera();
        GameObject acc = Obj("Account");
        var account = acc.Add<TTrdg>();
        account.makedTx = made.Select(n => Tx(n)).ToArray();
        account.dgtstx = "0123456789:/%+$".Select(c => Tx(c.ToString())).ToArray();
        account.Acc1.LevelAv = new byte[67];
        account.Acc1.RewardAv = new bool[12];
        account.GadjetsAv = new bool[12];
        account.LvPass = Enumerable.Range(0, 67).Select(i => new tripple { tri = new int[3] }).ToArray();
        account.LL = acc.Add<LocLang>();
        account.LL.Awdtxt = Lines("Award text", 12);
        account.LL.Hinttable = Lines("Hint text", 16);
        account.HS = acc.Add<LocBstTime>();
        account.HS.BstTime = Enumerable.Range(0, 67).Select(i => new BestTime()).ToArray();
        Obj("LevelsInfo").Add<LevelsInfo>();
        var logo = Obj("LogoScreen").Add<LogoScreen>();
        logo.account = account;
        logo.fnames = new[] { "splash1", "splash2" };
        logo.blktx = Tx("black");
        logo.logotx = Tx("logo", 512, 256);
        logo.bkgtx = logo.logotx;
    }

    static void LoadScreenScene()
    {
        MainCamera();
        var load = Obj("LoadScreen").Add<LoadScreen>();
        load.logotx = Tx("logo", 512, 256);
        load.StaticStar = Prefab(Shown("StaticStar")).transform;
        load.Mat = Enumerable.Range(0, 3).Select(i => new Material { name = "star" + i }).ToArray();
        load.StartScreenStars = new[] { "StScrSt", "MpScrSt1", "MpScrSt2", "MpScrSt3", "StScrSt1" }
            .Select(tag => { GameObject g = Obj("Stars " + tag, 0, 0, tag); g.Add<CombineChildren>(); return g; }).ToArray();
    }
}
