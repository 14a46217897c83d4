// J37: the sorter mini-game (SorterMG): items dragged onto the conveyor that wants them, a medal by time, back to the map.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SorterTests
{
    // A new profile "Tester" at the sorter level 15, played from its pin on the map.
    static GameRun ToSorter(GameRun game = null)
    {
        game ??= new GameRun();
        if (Application.loadedLevelName != "MapScreen") game.ToMap(a => { a.lastlevel = 15; a.Acc1.LevelAv[15] = 1; });
        return game.ToLevel(15, "SorterMG");
    }

    // What the screen shows of the told-apart objects: Conveyor(Clone)#k, Sign#k, Item(Clone)#k with texture and place.
    record Seen(string name, string tx, int x, int y);
    static List<Seen> Look(GameRun game, string what) => game.Do("screen")
        .Select(l => Regex.Match(l, @"^(?:object|shown) (" + Regex.Escape(what) + @"#\d+) \[(\w+)\] \((\d+), (\d+)\)$")).Where(m => m.Success)
        .Select(m => new Seen(m.Groups[1].Value, m.Groups[2].Value, int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value))).ToList();

    static void Click(GameRun game, string button)
    {
        Match m = game.Do("screen").Select(l => Regex.Match(l, @"^button \[" + button + @"\] \((\d+),(\d+) (\d+)x(\d+)\)")).First(m => m.Success);
        int[] r = Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value)).ToArray();
        game.Do($"click {r[0] + r[2] / 2} {r[1] + r[3] / 2}");
    }

    // Drags one item onto the conveyor whose sign shows its kind; false when there is none to move.
    static bool SortOne(GameRun game)
    {
        List<Seen> belts = Look(game, "Conveyor(Clone)"), signs = Look(game, "Sign");
        foreach (Seen item in Look(game, "Item(Clone)"))
        {
            int k = signs.FindIndex(s => s.tx == item.tx);
            if (k >= 0 && Math.Abs(item.y - belts[k].y) > 100)
            {
                game.Do($"drag {item.name} {belts[k].x} {belts[k].y}");
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void SortingTheWantedItemsWinsGoldAndOpensTheNextLevelOnTheMap()
    {
        using var game = ToSorter();
        var account = GameRun.Find<TTrdg>();
        Click(game, "Next");
        for (int i = 0; i < 400 && !game.Do("screen").Any(l => l.StartsWith("texture [Result]")); i++)
            if (!SortOne(game)) game.Do("wait 0.5");
        Assert.Contains("texture [gold medal] (282,304 128x128)", game.Do("screen"));
        Click(game, "OK");
        Assert.Contains("scene MapScreen", game.Do("wait 1"));
        account.NewAccount();
        account.LoadAccount("Tester", 0);
        Assert.Equal((4, 16, 1, 200), (account.Acc1.LevelAv[15], account.lastlevel, account.Acc1.LevelAv[16], account.Bonus));
        Assert.Equal("Tester", account.HS.BstTime[15].name);
        Assert.Empty(Engine.errors);
    }

    [Theory]
    [InlineData(1.5, 4, 200)]  // within the gold time: gold
    [InlineData(3.5, 3, 100)]  // within the silver time: silver
    [InlineData(7.5, 2, 50)]   // later: a pass
    public void TheMedalAndTheDnaBonusFollowTheTimeTaken(float seconds, byte medal, int bonus)
    {
        using var game = new GameRun().ToStartScreen();
        LevelInfo info = GameRun.Find<LevelsInfo>().levels[15];
        info.goldtime = new byte[] { 0, 1 };
        info.silvertime = new byte[] { 0, 5 };
        ToSorter(game);
        Click(game, "Next");
        game.Do($"wait {seconds}", "key RightAlt+RightShift+RightControl");  // the developers' key: the result now
        Click(game, "OK");
        game.Do("wait 1");
        var account = GameRun.Find<TTrdg>();
        Assert.Equal((medal, bonus), (account.Acc1.LevelAv[15], account.Bonus));
    }

    [Fact]
    public void TheMusicPlaysAtTheMusicVolumeThatOptionsSet()
    {
        using var game = ToSorter();
        var account = GameRun.Find<TTrdg>();
        AudioSource music = GameRun.Find<SorterMgMusic>().audio;
        Click(game, "Next");
        game.Do("wait 1", "key Escape", "wait 0.5", "click 511 448", "wait 0.5");  // the menu's Options
        StartScreenTests.Click(game, "slider \"0.35\"", 0.8f);  // sound
        Assert.Equal(account.mskvol, music.volume);
        StartScreenTests.Click(game, "slider \"0.40\"", 0.2f);  // music
        Assert.Equal((account.mskvol, true), (music.volume, music.volume < 0.3f));
    }

    [Fact]
    public void AnItemOnAConveyorThatDoesNotWantItOrOffTheConveyorsIsLostUncounted()
    {
        using var game = ToSorter();
        var level = GameRun.Find<SorterMgLevel>();
        Click(game, "Next");
        game.Do("wait 1");
        List<Seen> belts = Look(game, "Conveyor(Clone)"), signs = Look(game, "Sign"), items = Look(game, "Item(Clone)");
        Seen wrong = belts.First(b => Math.Abs(b.y - items[0].y) > 100 && signs[belts.IndexOf(b)].tx != items[0].tx);
        GameObject[] lost = { Player.Find(items[0].name), Player.Find(items[1].name) };
        int[] counts = level.WantedCounts.ToArray();
        game.Do($"drag {items[0].name} {wrong.x} {wrong.y}", $"drag {items[1].name} 950 {items[1].y}");
        Assert.InRange(Screen.height - Camera.main.WorldToScreenPoint(lost[0].transform.position).y, wrong.y - 80, wrong.y);  // on its belt
        Assert.True(lost[1].GetComponent<SorterPckUp>().isBlocked);
        game.Do("wait 5");
        Assert.False(lost[0] || lost[1]);
        Assert.Equal(counts, level.WantedCounts);
    }

    [Fact]
    public void ABestTimeIsReplacedOnlyByABetterOneAndReadBackOnTheNextStart()
    {
        using var game = new GameRun().ToStartScreen();
        LocBstTime hs = GameRun.Find<TTrdg>().HS;
        hs.BstTime[15] = new BestTime { times = new[] { 0, 3 }, name = "Ann" };
        foreach (float seconds in new[] { 1.5f, 5.5f })  // better than Ann's 0:03, then worse than the new best
        {
            ToSorter(game);
            Click(game, "Next");
            game.Do($"wait {seconds}", "key RightAlt+RightShift+RightControl");
            Click(game, "OK");
            game.Do("wait 1");
            Assert.Equal(("Tester", 0, 1), (hs.BstTime[15].name, hs.BstTime[15].times[0], hs.BstTime[15].times[1]));
        }
        using var again = new GameRun(game.Folder);
        again.Do("wait 0.1");
        Assert.Equal(new[] { 0, 1 }, GameRun.Find<TTrdg>().HS.BstTime[15].times);
    }
}
