// The Savoc scene: the credits over drifting particles, with a Back button (Esc, Space or Return go back too).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void SavocScene()
    {
        MainCamera();
        GameObject credits = Obj("Savoc");
        credits.Add<AudioSource>();
        var savoc = credits.Add<Savoc>();
        savoc.gSkin = Skin("credits");
        savoc.prt = Enumerable.Range(0, 3).Select(i => Obj("Credits particles " + i).Add<ParticleEmitter>()).ToArray();
    }
}
