// J06-J13, J38: the start screen (profiles, options, exit, menu, rewards), the credits and the hidden mini-game.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartScreenTests
{
    // Clicks a GUI control that the screen lists as `KIND WHAT (x,y wxh)`: "button [OK]" (a button drawn with a
    // texture), "button \"Ann\"" (with text), "slider \"0.35\"", "toggle [x] \"\""; at that share of its width.
    internal static List<string> Click(GameRun game, string what, float at = 0.5f)
    {
        string line = game.Do("screen").FirstOrDefault(l => l.StartsWith(what + " ("));
        Assert.True(line != null, "not on the screen: " + what);
        float[] r = Regex.Match(line, @"\((-?\d+),(-?\d+) (\d+)x(\d+)\)$").Groups.Values.Skip(1).Select(g => float.Parse(g.Value)).ToArray();
        return game.Do($"click {(int)(r[0] + r[2] * at)} {(int)(r[1] + r[3] / 2)}");
    }

    // Makes a profile as a player does: the flag (unless the name entry is up already, as on a first run), New,
    // the name, OK, then OK in the profile window.
    internal static void MakeProfile(GameRun game, string name)
    {
        if (!game.Do("screen").Any(l => l.StartsWith("textfield")))
        {
            game.Do("click Flag");
            Click(game, "button [New]");
        }
        game.Do("type " + name);
        Click(game, "button [OK]");
        Click(game, "button [OK]");
    }

    static GameRun WithProfile()
    {
        var game = new GameRun().ToStartScreen();
        MakeProfile(game, "Ann");
        return game;
    }

    [Fact]
    public void J07_TheFirstProfileIsMadeOnAFirstRunThenProfilesAreChosenOnTheFlag()
    {
        using var game = new GameRun().ToStartScreen();
        var start = GameRun.Find<StartScreen>();
        Assert.True(start.iscrash);  // no Data/acc.dat: the name entry is up and the menu waits
        Assert.DoesNotContain("scene MapScreen", game.Do("click Play", "wait 1"));
        MakeProfile(game, "Ann");
        Assert.False(start.iscrash);
        MakeProfile(game, "Bob");
        Assert.Contains("text \"Bob\" (Flag name)", game.Do("screen"));
        Assert.Equal(new[] { "Bob", "1", "2", "Ann", "Bob" }, File.ReadAllLines("Data/acc.dat"));
        game.Do("click Flag");
        Click(game, "button \"Ann\"");
        Click(game, "button [OK]");
        Assert.Contains("text \"Ann\" (Flag name)", game.Do("screen"));
        Assert.Equal("Ann", File.ReadAllLines("Data/acc.dat")[0]);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J06_AProfileKeepsItsValuesThroughTheCipherIntoTheNextStart()
    {
        var first = WithProfile();
        var acc = GameRun.Find<TTrdg>();
        acc.Bonus = 123456;
        acc.Acc1.LevelAv[5] = 4;
        acc.Acc1.RewardAv[3] = true;
        acc.GadjetsAv[7] = true;
        acc.fruits = 42;
        acc.LvPass[9].tri = new[] { 1, 20, 300 };
        acc.sndvol = 0.6f;
        acc.SaveAccount("Ann", 0);
        Assert.Equal(19, File.ReadAllLines("Data/Ann0.dat")[3].Length);  // "6" and 3 code digits a digit, not "123456"
        using var again = new GameRun(first.Folder).ToStartScreen();
        acc = GameRun.Find<TTrdg>();
        Assert.Equal(("Ann", 123456, 4, 1, 42, 0.6f), (acc.lastaccount, acc.Bonus, acc.Acc1.LevelAv[5], acc.Acc1.LevelAv[0], acc.fruits, acc.sndvol));
        Assert.True(acc.Acc1.RewardAv[3] && !acc.Acc1.RewardAv[4] && acc.GadjetsAv[7]);
        Assert.Equal(new[] { 1, 20, 300 }, acc.LvPass[9].tri);
    }

    [Fact]
    public void J08_OptionsChangeTheGameAtOnceAndAreSavedWithTheProfile()
    {
        using var game = WithProfile();
        game.Do("click Options", "wait 0.5");
        Click(game, "slider \"0.35\"", 0.8f);  // sound
        Assert.InRange(GameRun.Find<StartScreen>().audio.volume, 0.79f, 0.81f);
        Click(game, "button [Resolution]");
        Click(game, "button \"800x600\"");
        Assert.StartsWith("StartScreen 800x600 fullscreen", game.Do("screen")[0]);
        Assert.Equal(800, GameRun.Find<TTrdg>().curres.width);
        Click(game, "toggle [x] \"\"");  // fullscreen
        Assert.StartsWith("StartScreen 800x600 window", game.Do("screen")[0]);
        Click(game, "button [Back]");
        var acc = GameRun.Find<TTrdg>();
        acc.sndvol = 0;
        acc.LoadAccount("Ann", 0);
        Assert.InRange(acc.sndvol, 0.79f, 0.81f);
        Assert.False(acc.tglfullscr);
    }

    [Fact]
    public void J09_J10_ExitAsksFirstThenLeavesThroughThePublisherWrapper()
    {
        using var game = WithProfile();
        Assert.Equal(new[] { "quit cancelled" }, game.Do("quit", "wait 0.1"));  // closing the window asks
        Click(game, "button [No]");
        game.Do("click Exit");
        Click(game, "button [OK]");
        var printed = game.Do("wait 2");
        Assert.Equal(3, printed.Count);
        Assert.EndsWith("/play.url", printed[0]);
        Assert.EndsWith("/fscommand/wgame.exe", printed[1]);
        Assert.Equal("quit", printed[2]);
    }

    [Fact]
    public void J11_TheMenuShowsProgressAnswersEscapeAndPlays()
    {
        using var game = WithProfile();
        var acc = GameRun.Find<TTrdg>();
        acc.Acc1.LevelAv[0] = acc.Acc1.LevelAv[1] = acc.Acc1.LevelAv[2] = 2;
        acc.SaveAccount("Ann", 0);
        game.Do("click Flag");
        Click(game, "button [OK]");  // loads Ann again
        Assert.Contains("text \"4900\" (Rank)", game.Do("wait 2", "screen"));
        Assert.True(GameRun.Find<StartScreen>().Chngtr[1].renderer.enabled);
        game.Do("key Escape");
        Assert.Contains(game.Do("screen"), l => l.StartsWith("button [No]"));
        game.Do("key Escape", "click Options", "wait 0.5", "key Escape");
        Assert.DoesNotContain(game.Do("screen"), l => l.StartsWith("window"));
        Assert.Contains("scene MapScreen", game.Do("click Play", "wait 0.5"));
    }

    [Fact]
    public void J12_TheRewardsRingOpensTurnsWithItsArrowsAndCloses()
    {
        using var game = WithProfile();
        var start = GameRun.Find<StartScreen>();
        game.Do("click Rewards", "wait 6");
        Assert.True(TAward.isDeployed);
        Assert.Contains("text \"Award text 4\" (Award text)", game.Do("screen"));  // award 3 in front
        game.Do("move \"Award arrow left\"", "wait 0.5", "move 0 0", "wait 1");
        Assert.Contains("text \"Award text 3\" (Award text)", game.Do("screen"));
        game.Do("move \"Award arrow right\"", "wait 0.5", "move 0 0", "wait 1");
        Assert.Contains("text \"Award text 4\" (Award text)", game.Do("screen"));
        Click(game, "button [Back]");
        game.Do("wait 1");
        Assert.False(start.rwwnd);
        Assert.Equal(0, start.ItemArr.length);
        Assert.Contains("scene MapScreen", game.Do("click Play", "wait 0.5"));  // the menu answers again
    }

    [Fact]
    public void J13_CreditsGoBackByButtonOrEscapeAndHideTheMiniGame()
    {
        using var game = WithProfile();
        Assert.Contains("scene Savoc", game.Do("click Credits", "wait 0.5"));
        Assert.Contains("scene StartScreen", Click(game, "button [Back]"));
        game.Do("click Credits", "wait 0.5");
        Assert.Contains("scene StartScreen", game.Do("key Escape"));
        game.Do("click Credits", "wait 0.5");
        Assert.Contains("scene MiniGame1", game.Do("key X+P"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J38_TheMiniGameIsWonByDraggingTheWantedItemsOffTheField()
    {
        using var game = WithProfile();
        game.Do("click Credits", "wait 0.5", "key X+P", "wait 5.2");
        var level = GameRun.Find<MiniGame1Status>();
        Assert.True(level.arr.length > 100);  // Loop drops more every 5 s
        var held = Object.FindObjectsOfType(typeof(MG1Resource)).Cast<MG1Resource>().First(r => r.tag == "MG1Res");
        held.name = "Held";
        game.Do("drag Held 500 400", "drag Held 520 380");  // let go on the field: it swims and patrols again, once
        Assert.Equal(1, Running(held, "Patrol"));
        Assert.Contains(game.Do("screen"), l => Regex.IsMatch(l, @"^label ""\d\d : \d\d"""));  // the timer
        for (int i = 0; i < 100 && !level.isComplete; i++)
        {
            Object.FindObjectsOfType(typeof(MG1Resource)).Cast<MG1Resource>().First(r => r.tag == "MG1Res" && r.ResID == level.want1).name = "Wanted";
            game.Do("drag Wanted 5 5");
        }
        Assert.Contains(game.Do("screen"), l => l.StartsWith("box \"Results\""));
        Assert.Contains("scene StartScreen", Click(game, "button \"Exit\""));
    }

    // The coroutines of that method that run for the object, read from the engine's list.
    static int Running(MonoBehaviour owner, string method)
    {
        const BindingFlags Inner = BindingFlags.NonPublic | BindingFlags.Instance;
        object Field(object c, string name) => c.GetType().GetField(name, Inner).GetValue(c);
        var all = (IEnumerable)typeof(Engine).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        return all.Cast<object>().Count(c => Field(c, "owner") == owner && !(bool)Field(c, "done") && Field(c, "routine").GetType().Name.Contains($"<{method}>"));
    }

    [Fact]
    public void TheCipherRoundTripsNumbersBytesAndFlags()
    {
        using var game = new GameRun().ToStartScreen();
        var acc = GameRun.Find<TTrdg>();
        byte[] bytes = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        bool[] flags = { true, false, true };
        for (int i = 0; i < 20; i++)
        {
            foreach (int n in new[] { 0, 9, 90, 123456789 })
                Assert.Equal(n, acc.EncryptInt(acc.CryptInt(n)));
            Assert.Equal(bytes, acc.EncryptByteLine(acc.CryptByteLine(bytes)));
            Assert.Equal(flags, acc.EncryptBoolLine(acc.CryptBoolLine(flags)));
        }
    }

    [Fact]
    public void DeletingAProfileRenumbersTheFilesBehindIt()
    {
        using var game = WithProfile();
        MakeProfile(game, "Bob");
        MakeProfile(game, "Cid");
        var acc = GameRun.Find<TTrdg>();
        acc.Bonus = 77;
        acc.SaveAccount("Cid", 2);
        game.Do("click Flag");
        Click(game, "button \"Ann\"");
        Click(game, "button [Delete]");
        Click(game, "button [OK]");  // sure
        Assert.Equal(new[] { "Bob0.dat", "Cid1.dat" }, Directory.GetFiles("Data").Select(Path.GetFileName).Where(f => char.IsDigit(f[^5])).OrderBy(f => f));
        Assert.Equal(new[] { "Bob", "0", "2", "Bob", "Cid" }, File.ReadAllLines("Data/acc.dat"));
        Click(game, "button \"Cid\"");
        Click(game, "button [OK]");
        Assert.Equal(77, acc.Bonus);
    }

    [Fact]
    public void ANameThatIsTakenIsRefused()
    {
        using var game = WithProfile();
        game.Do("click Flag");
        Click(game, "button [New]");
        game.Do("type Ann");
        Click(game, "button [OK]");
        Assert.Contains(game.Do("screen"), l => l.StartsWith("label \"This name is already taken\""));
        game.Do("key Escape", "type e");  // back to the name
        Click(game, "button [OK]");
        Click(game, "button [OK]");
        Assert.Equal(new[] { "Anne", "1", "2", "Ann", "Anne" }, File.ReadAllLines("Data/acc.dat"));
    }
}
