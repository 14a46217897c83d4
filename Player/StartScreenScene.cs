// The StartScreen scene: the 3-D menu (Play, Options, Exit, Rewards, Credits, the profile flag), the shared
// windows that live on from here, the rewards ring and the parallax layers.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void StartScreenScene()
    {
        MainCamera();
        GameObject shared = Obj("SharedWindows");
        var windows = shared.Add<SharedWindows>();
        shared.Add<ExitMy>();
        shared.Add<AudioSource>();
        windows.gSkin = Skin("windows");
        windows.sSkin = Skin("sliders");
        windows.StWndSt = new GUIStyle();
        windows.ExWndSt = new GUIStyle();
        windows.ClkSnd = Snd("click");
        windows.QuitSnd = Snd("quit", 1);
        var cust = shared.Add<InitCustomerGUI>();
        // The trading ship's tiles hold two buttons each, told apart by their pictures' opaque halves (GZBitMask):
        // the left half moves the whole stack, the right half one item.
        Texture2D Half(string name, int w, int h, bool left)
        {
            var tga = new byte[18 + w * h * 4];
            (tga[2], tga[12], tga[13], tga[14], tga[16], tga[17]) = (2, (byte)w, (byte)(w >> 8), (byte)h, 32, 8);
            for (int i = 0; i < w * h; i++) tga[21 + 4 * i] = (byte)(i % w < w / 2 == left ? 255 : 0);
            Texture2D t = Tx(name, w, h);
            t.LoadImage(tga);
            return t;
        }
        cust.Temp = new[] { Half("cargo", 128, 94, true), Tx("cargo over", 128, 94), Tx("cargo down", 128, 94) };
        cust.Temp2 = new[] { Half("stock", 128, 94, false), Tx("stock over", 128, 94), Tx("stock down", 128, 94) };
        cust.Temp3 = new[] { Half("cargo small", 128, 64, true), Tx("cargo small over", 128, 64), Tx("cargo small down", 128, 64) };
        cust.Temp4 = new[] { Half("stock small", 128, 64, false), Tx("stock small over", 128, 64), Tx("stock small down", 128, 64) };
        windows.guicust = cust;
        Obj("SysWrapper").Add<SysWrapper>().shrdwnd = windows;

        GameObject main = Obj("StartScreen");
        main.Add<AudioSource>();
        var start = main.Add<StartScreen>();
        start.shrdwnd = windows;
        start.WarWnd = Tx("warning");
        start.ClkSnd = Snd("click");
        start.gSkin = Skin("menu");
        start.GzSkin = Skin("list");
        start.VoidStyle = new GUIStyle();
        start.AccWnd = new GUIStyle();
        start.NAccTx = Tx("NewProfile");
        start.EditTx = Tx("NameField");
        start.backdrop = Tx("backdrop");
        start.layers = Enumerable.Range(0, 6).Select(i => Shown("Layer" + i, 0, -60).transform).ToArray();
        start.Chngtr = Enumerable.Range(0, 7).Select(i => Shown("Planet art " + i, 0, 40).transform).ToArray();
        start.Rangetxt = Text("Rank", 90, 80).transform;
        start.RangeShdtxt = Text("Rank shadow", 90, 80).transform;
        start.SignParticle = Obj("Sign particles").Add<ParticleEmitter>();

        GameObject flag = Shown("Flag", -100, 20);
        flag.Add<AudioSource>();
        flag.Add<FlagSelect>().pln = flag.transform;
        var flagText = Text("Flag name", -100, 20);
        flagText.transform.parent = flag.transform;
        start.msflag = flag.Add<MeshSelect>();
        start.msflag.txt = flagText.GetComponent<TextMesh>();
        start.flag = flag.transform;

        string[] menu = { "Play", "Options" };
        for (int i = 0; i < menu.Length; i++)
        {
            GameObject b = Shown(menu[i], -30 + 60 * i, -40);
            b.Add<AudioSource>();
            var button = b.Add<StartScreenButton>();
            button.id = i;
            button.Tx = Txs(menu[i], 3);
        }
        string[] others = { "Exit", "Rewards", "Credits" };
        for (int i = 0; i < others.Length; i++)
        {
            GameObject b = Shown(others[i], -60 + 60 * i, -80);
            b.Add<AudioSource>();
            var button = b.Add<ExitButton>();
            button.id = i;
            button.Tx = Txs(others[i], 3);
            if (i == 1) start.Awrdbt = b.renderer;
        }

        // The rewards ring.
        start.AwdTx = Txs("award", 12);
        start.SAwdTx = Txs("award silhouette", 12);
        start.AwdRam = Enumerable.Range(0, 4).Select(i => { GameObject g = Shown("Award frame " + i, 0, 60); g.renderer.enabled = false; return g.renderer; }).ToArray();
        start.AwdGTxt = Obj("Award text").Add<GUIText>();
        start.AwdGTxt.enabled = false;
        start.AwdRollArrows = new[] { "Award arrow left", "Award arrow right" }.Select((n, i) =>
        {
            GameObject g = Shown(n, -80 + 160 * i, 60);
            g.Add<AudioSource>();
            var arrow = g.Add<ArrowRollAwd>();
            arrow.ctrl = start;
            arrow.dir = i == 0;
            arrow.txArr = Txs(n, 2);
            g.renderer.enabled = false;
            g.active = false;
            return g.transform;
        }).ToArray();
        GameObject award = Prefab(Shown("Award"));
        award.Add<TAward>();
        start.tAward = award.transform;
        GameObject satellite = Prefab(Shown("Satellite"));
        satellite.Add<TrailRenderer>();
        satellite.Add<SatelliteCril>();
        start.TSatel = satellite.transform;
    }
}
