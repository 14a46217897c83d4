// The MiniGame1 scene (hidden, X+P in the credits): a field of floating resources, a creature that eats them,
// the wanted items and the timer on top.
using UnityEngine;

public static partial class Scenes
{
    static void MiniGame1Scene()
    {
        MainCamera();
        var gui = Obj("GUIMG").Add<GUIMG>();
        gui.ResTx = Txs("resource", 7);
        gui.gSkin = Skin("minigame");
        GameObject res = Prefab(Shown("Resource", 0, 0, "MG1Res"));
        res.Add<MG1Resource>().Tx = gui.ResTx;
        Shown("Creature", 0, 0).Add<CreatureAI>().tx = Tx("creature");
        Obj("MiniGame1").Add<MiniGame1Status>().ResPrefab = res.transform;
    }
}
