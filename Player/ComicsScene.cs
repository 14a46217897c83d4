// The Comics scene: the picture slides with captions after the first pass of level index 4, 5 or 51.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void ComicsScene()
    {
        MainCamera();
        var comics = Obj("Comics").Add<ComicsScreen>();
        comics.gtext = Obj("Caption").Add<GUIText>();
        comics.Pictures = Enumerable.Range(0, 7).Select(i => Tx("Comic picture " + i, 800, 600)).ToArray();
        comics.Messages5 = Lines("Comic 5 caption", 2);
        comics.Messages6 = Lines("Comic 6 caption", 5);
        comics.MessagesLast = Lines("Last comic caption", 1);
        comics.Tx = comics.Pictures[0];
    }
}
