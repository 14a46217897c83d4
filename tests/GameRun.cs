// A start of the game as the Player starts it, in a working folder of its own that holds the shipped Data/ and
// fsdata/ files. The engine is one per process, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
    public readonly string Folder;
    public readonly List<string> Log = new List<string>();

    public GameRun(string folder = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "terrafarmers-" + Guid.NewGuid().ToString("N"));
        if (folder == null)
            foreach (string sub in new[] { "Data", "fsdata" })
            {
                Directory.CreateDirectory(Path.Combine(Folder, sub));
                foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, sub)))
                    File.Copy(f, Path.Combine(Folder, sub, Path.GetFileName(f)));
            }
        Directory.SetCurrentDirectory(Folder);
        // A new process holds no instance mutex: let go of the one an earlier start in this process made.
        FieldInfo mutex = typeof(SysInter).GetField("mmut", BindingFlags.NonPublic | BindingFlags.Static);
        ((Mutex)mutex.GetValue(null))?.Dispose();
        mutex.SetValue(null, null);
        Engine.Log = Log.Add;
        Player.Start();
    }

    // Runs Player commands; returns what they printed.
    public List<string> Do(params string[] commands) => commands.SelectMany(Player.Run).ToList();

    // Boots through the logo and loading screens to the start screen.
    public GameRun ToStartScreen()
    {
        Assert.Contains("scene StartScreen", Do("wait 12"));
        return this;
    }

    // A profile made on the start screen, with the progress given, then Play: the map.
    public GameRun ToMap(Action<TTrdg> progress = null)
    {
        if (Application.loadedLevelName != "StartScreen") ToStartScreen();
        StartScreenTests.MakeProfile(this, "Tester");
        var account = Find<TTrdg>();
        progress?.Invoke(account);
        account.SaveAccount("Tester", 0);
        Assert.Contains("scene MapScreen", Do("click Play", "move 512 384", "wait 1.5"));
        return this;
    }

    // On the map, the pin of level index `level` clicked to choose it, then again to play it.
    public GameRun ToLevel(int level, string scene)
    {
        Assert.Contains("scene " + scene, Do($"click Pin{level + 1}", "wait 0.5", $"click Pin{level + 1}", "wait 1.5"));
        return this;
    }

    // A new profile standing at Level1 level `index` (its values and the profile changed as given), played from its pin.
    public static GameRun AtLevel(int index, Action<LevelInfo> change = null, Action<TTrdg> profile = null)
    {
        var game = new GameRun().ToStartScreen();
        change?.Invoke(Find<LevelsInfo>().levels[index]);
        return game.ToMap(a => { a.lastlevel = (byte)index; a.Acc1.LevelAv[index] = 1; profile?.Invoke(a); }).ToLevel(index, "Level1");
    }

    // The screen point (pixels from the top left, as `click` and `drag` take it) of the world point (x, z).
    public static string At(float x, float z)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, 0, z));
        return $"{p.x:0} {Screen.height - p.y:0}";
    }

    public static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    public void Dispose()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
