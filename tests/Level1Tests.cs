// J14, J20-J22, J24, J26: a level in the Level1 scene, run through LevelStatus as the map's Play reaches it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Level1Tests
{
    const string StartButton = "click 512 628", ResultOk = "click 512 550", BuyFirst = "click 976 50";

    static GameRun ToLevel(int index, Action<LevelInfo> change = null) => GameRun.AtLevel(index, change);

    static LevelStatus Level => GameRun.Find<LevelStatus>();

    // The number GUIGroup draws (Zeichnungsnummer) from the point (x, y) in the last frame.
    static string Number(GameRun game, int x, int y) =>
        game.Do("screen").Select(l => Regex.Match(l, $@"^number ""(.*)"" \({x},{y} ")).Where(m => m.Success).Select(m => m.Groups[1].Value).FirstOrDefault() ?? "";

    static int[] Stored(int slot) => ((UnityScript.Lang.Array)Level.StrArr[slot]).Cast<object>().Select(Convert.ToInt32).ToArray();

    [Fact]
    public void TheBriefingStartsTheLevelAndItsHud()
    {
        using var game = ToLevel(0);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(game.Do("screen"), l => l.StartsWith("box"));
        game.Do(StartButton, "wait 3.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("150", Number(game, 50, 8));
        Assert.Equal("00:03", Number(game, 48, 50));
        Assert.Equal("02:00", Number(game, 149, 50));
        Assert.Equal("0/3", Number(game, 956, 554));
        Assert.Contains(game.Do("screen"), l => l.StartsWith("label \"Level 1 message 1\""));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BuyingPutsACreatureOnTheConveyorAndItLandsOnTheField()
    {
        using var game = ToLevel(0);
        game.Do(StartButton, "wait 1", BuyFirst, "wait 0.1");
        Assert.Equal(110, Level.credits);
        var creature = GameRun.Find<AI5>();
        Assert.True(creature.isStuned);
        Assert.Equal(1, Level.ResCount[1]);
        game.Do("wait 5");
        Assert.False(creature.isStuned);
        Assert.Equal("Cret", creature.tag);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TooFewCreditsBuyNothing()
    {
        using var game = ToLevel(0);
        game.Do(StartButton, "wait 1");
        Level.credits = 39;
        game.Do(BuyFirst);
        Assert.Equal(39, Level.credits);
        Assert.Null(GameRun.Find<AI5>());
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [NotEnoughMoney]"));
    }

    [Fact]
    public void ItemsGoIntoStorageAndAreDraggedOutAndClickedBack()
    {
        using var game = ToLevel(0, l => l.CreatAvail = new[] { 30 });
        game.Do(StartButton, "wait 1", BuyFirst, "wait 5");
        Assert.Equal(new[] { 30, 1 }, Stored(0));
        Assert.Equal("1", Level.StrTxt[0].text);
        var item = GameObject.Find("Item30(Clone)").GetComponent<ObjectStatus>();
        Assert.Equal(0, item.inStore);
        game.Do("drag Item30(Clone) 600 400", "wait 0.3");
        Assert.Equal(0, Level.StrArr.length);
        Assert.Equal("Resource", item.tag);
        Assert.Equal(1, Level.resarr.length);
        game.Do("click Item30(Clone)", "wait 6");
        Assert.Equal(new[] { 30, 1 }, Stored(0));
        Assert.Equal(1, Level.ResCount[30]);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AFullStorageRefusesItems()
    {
        using var game = ToLevel(0, l => l.CreatAvail = new[] { 30 });
        game.Do(StartButton, "wait 1");
        for (int i = 0; i < Level.gdsmax; i++)
        {
            Level.StrArr.Add(new UnityScript.Lang.Array(new object[] { 31 + i, 1 }));
            Level.StorageUP(31 + i, i, false);
        }
        game.Do(BuyFirst, "wait 5");
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [StorageFull]"));
        Assert.Equal(10, Level.StrArr.length);
        Assert.Equal("Resource", GameObject.Find("Item30(Clone)").tag);
        game.Do("drag Item31(Clone) 220 200", "drag Item30(Clone) 220 200", "wait 0.5");
        Assert.Equal(Enumerable.Range(32, 9).Append(31), Level.StrArr.Cast<UnityScript.Lang.Array>().Select(e => Convert.ToInt32(e[0])));
        Assert.True(GameObject.Find("Item30(Clone)"));
    }

    [Fact]
    public void EscapePausesAndTheMenuGivesHelpOptionsAndRestart()
    {
        using var game = ToLevel(0);
        game.Do(StartButton, "wait 1", "key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(game.Do("screen"), l => l.StartsWith("button [ToStart]"));
        game.Do("click 512 590", "click 872 630", "click 872 630");  // forward, forward: the third page
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [Help page 2]"));
        game.Do("click 622 630");  // back
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [Help page 1]"));
        game.Do("click 700 630", "click 512 440");
        Assert.True(GameRun.Find<SharedWindows>().stwnd);
        game.Do("key Escape", "click 512 230");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scene Level1", game.Do("key Escape", "click 512 520", "click 412 458", "wait 0.1"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void MeetingTheGoalsEndsTheLevelWithItsMedalBonusAndTheNextLevel()
    {
        using var game = ToLevel(0);
        var account = GameRun.Find<TTrdg>();
        game.Do(StartButton, "wait 2.1", BuyFirst, BuyFirst, BuyFirst, "wait 1");
        Assert.True(Level.gui.isresult);
        Assert.All(Level.goalsCmp, Assert.True);
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [ResultAwardgold]"));
        Assert.Contains("scene MapScreen", game.Do(ResultOk, "wait 2"));
        Assert.Equal((50, 4, 1, 1), (account.Bonus, account.Acc1.LevelAv[0], account.Acc1.LevelAv[1], account.lastlevel));
        Assert.Equal(new[] { 0, 2 }, account.HS.BstTime[0].times);
        Assert.True(File.Exists("Data/Tester0.dat"));
        Assert.Empty(Engine.errors);
    }

    [Theory]
    [InlineData(0.5, 4, 200)]
    [InlineData(2.5, 3, 100)]
    [InlineData(3.5, 2, 50)]
    public void TheMedalGoesByTheLevelsTimes(double wait, int medal, int bonus)
    {
        using var game = ToLevel(3, l => { l.goldtime = new byte[] { 0, 1 }; l.silvertime = new byte[] { 0, 2 }; l.nobonus = 50; l.silverbonus = 100; l.goldbonus = 200; });
        var account = GameRun.Find<TTrdg>();
        game.Do(StartButton, $"wait {wait}");
        Level.ResCount[38] = 2;
        Level.UpdateGoals();
        game.Do("wait 1", ResultOk);
        Assert.Equal((bonus, medal), (account.Bonus, (int)account.Acc1.LevelAv[3]));
    }

    [Fact]
    public void TheNextLevelOpensOnlyOnAPass()
    {
        using var game = ToLevel(0);
        var account = GameRun.Find<TTrdg>();
        Assert.Contains("scene MapScreen", game.Do(StartButton, "wait 1", "key Escape", "click 512 376", "click 412 458", "wait 0.1"));
        Assert.Equal((0, 0, 0), (account.Bonus, account.Acc1.LevelAv[1], account.lastlevel));
    }

    [Fact]
    public void TheFirstPassOfLevelFiveShowsItsComicThenTheMap()
    {
        using var game = ToLevel(4, l => l.goalsID = new[] { 28, 28 });
        game.Do(StartButton, "wait 1");
        Level.UpdateGoals();
        Assert.Contains("scene Comics", game.Do("wait 1", ResultOk, "wait 2"));
        Assert.Contains("text \"Comic 5 caption 1\" (Caption)", game.Do("wait 2", "screen"));
        Assert.Contains("scene MapScreen", game.Do("wait 13"));
        Assert.Empty(Engine.errors);
    }
}
