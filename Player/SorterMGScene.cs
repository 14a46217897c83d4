// The SorterMG scene: the sorter mini-game. SorterMgLevel puts 3-5 conveyors (the prefab PConvair) across the
// field; each spawns items (clones of Objs[0], told apart by their texture ObjTx[ID]) and wants one kind, shown on
// its sign with the count still wanted. Items are dragged from one conveyor onto another.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void SorterMGScene()
    {
        MainCamera();
        Camera.main.orthographicSize = 200;  // the field is 400 units high: the conveyors and the drop borders (±170)

        GameObject main = Obj("SorterMG");
        main.Add<AudioSource>();
        var level = main.Add<SorterMgLevel>();
        level.Objs = Enumerable.Range(0, 10).Select(i => { GameObject g = Prefab(Shown("Item")); g.Add<AudioSource>(); return g.transform; }).ToArray();
        level.ObjTx = Txs("item", 10);
        level.CmpTx = Tx("complete");
        level.BrefingSkin = Skin("briefing");
        level.CreditsTx = Tx("timer panel");
        level.Creditsgold = Tx("gold time");
        level.Creditssilv = Tx("silver time");
        level.Creditsglass = Tx("timer glass");
        level.ResultTx = Tx("result window");
        level.ResultAwardgold = Tx("gold medal");
        level.ResultAwardsilver = Tx("silver medal");
        level.Menu = Tx("menu window");
        level.backdrop = Tx("black");
        level.wndcolors = new Color[2];
        level.iswnd = new bool[2];
        level.Clous = Enumerable.Range(0, 3).Select(i => Prefab(Shown("Cloud" + i)).transform).ToArray();
        level.starspartem = new[] { Obj("Star particles").Add<ParticleEmitter>() };
        level.cursortx = Tx("cursor");
        level.LvCmpSnd = Snd("level complete", 2);
        level.PckSnd = Snd("pick");
        level.DropSnd = Snd("drop");

        // A conveyor: the belt (rolling texture), the item's way from Start to End along z + 28, the sign with the
        // wanted kind and the count at its end.
        GameObject belt = Shown("Conveyor");
        belt.Add<AudioSource>();
        var conveyor = belt.Add<SorterMgConvair>();
        conveyor.Stp = belt.Child("Start", false).transform;
        conveyor.Stp.localPosition = new Vector3(150, 10, 28);
        conveyor.Endp = belt.Child("End", false).transform;
        conveyor.Endp.localPosition = new Vector3(-150, 10, 28);
        conveyor.BackWnd = belt.Child("Sign back").renderer;
        conveyor.ResWnd = belt.Child("Sign").renderer;
        conveyor.BackWnd.transform.localPosition = conveyor.ResWnd.transform.localPosition = new Vector3(-200, 5, 20);
        conveyor.BackWnd.enabled = conveyor.ResWnd.enabled = false;
        GameObject count = Text("Count");
        count.transform.parent = belt.transform;
        count.transform.localPosition = new Vector3(-200, 6, -5);
        count.renderer.enabled = false;
        conveyor.txt = count.transform;
        conveyor.PSalut = Prefab(Obj("Salute")).transform;
        conveyor.ResTx = Txs("belt", 4);
        conveyor.UpStoreSnd = Snd("counted");
        level.PConvair = Prefab(belt).transform;

        // The help sign: the mouse over it shows the hint.
        GameObject help = Shown("Help", -230, 170);
        var sign = help.Add<QuestionSign>();
        level.HelpTxt = Text("Help text", -150, 170).transform;
        sign.tr = new[] { Shown("Help back", -150, 170).transform, level.HelpTxt };
        foreach (Transform t in sign.tr) t.renderer.enabled = false;

        Obj("Cursor").Add<SorterMgCursor>().gui = level;
        GameObject music = Obj("Music", 0, 0, "Res");  // the music: SharedWindows gives it the music volume
        music.Add<AudioSource>();
        var loop = music.Add<SorterMgMusic>();
        loop.level = level;
        loop.Strack = Enumerable.Range(0, 4).Select(i => Snd("sorter track " + i, 90)).ToArray();
    }
}
