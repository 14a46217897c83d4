// J23: the level tutorials (LevelMessages) that the briefing's Start begins, talking through GUIGroup's communicator.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    const string Next = "click 168 404", Close = "click 86 404", BuyFirst = "click 976 50", BuySecond = "click 903 50";

    // A new profile standing at level `index`, played from its pin on the map; the briefing's Start pressed.
    static GameRun Play(int index)
    {
        var game = GameRun.AtLevel(index);
        game.Do("click 512 628", "wait 3");
        return game;
    }

    // What the talking head says on the screen now (null when it is away).
    static string Said(GameRun game) =>
        game.Do("screen").Where(l => Regex.IsMatch(l, @"^label "".*"" \(\d")).Select(l => l.Split('"')[1]).FirstOrDefault();

    static bool Arrow => GameObject.Find("Hint arrow").renderer.enabled;

    [Fact]
    public void TheFirstLevelsTutorialGoesOnWithNextAndEndsWithClose()
    {
        using var game = Play(0);
        Assert.Equal("Level 1 message 1", Said(game));
        game.Do(Next, "wait 1");
        Assert.Equal("Level 1 message 2", Said(game));
        Assert.True(Arrow);
        game.Do(Close, "wait 2");
        Assert.Null(Said(game));
        Assert.False(Arrow);
        game.Do(BuyFirst, "wait 8");
        Assert.Null(Said(game));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheFirstLevelsTutorialWaitsForThePurchaseThenForTheCreatureOnTheField()
    {
        using var game = Play(0);
        game.Do(Next, "wait 5");
        Assert.Equal("Level 1 message 2", Said(game));
        game.Do(BuyFirst, "wait 1.5");
        Assert.Null(Said(game));
        Assert.False(Arrow);
        game.Do("wait 6");
        Assert.Equal("Cret", GameRun.Find<AI5>().tag);
        Assert.Equal("Level 1 message 3", Said(game));
        game.Do(Next, "wait 3");
        Assert.Null(Said(game));
        Assert.False(GameRun.Find<GUIGroup>().istlkhead);
    }

    [Fact]
    public void TheSecondLevelsTutorialWaitsForItsOwnCreatureThenGoesOn()
    {
        using var game = Play(1);
        game.Do(Next, "wait 5");
        Assert.Null(Said(game));
        game.Do(BuyFirst, "wait 3");
        Assert.Null(Said(game));
        game.Do(BuySecond, "wait 3");
        Assert.Equal("Level 2 message 2", Said(game));
        Assert.True(Arrow);
    }

    [Fact]
    public void TheEighthLevelsTutorialStocksTheStorageThenWaitsAtTheMixer()
    {
        using var game = Play(7);
        game.Do(Next, "wait 2.5", Next, "wait 2.5", Next, "wait 2.5");
        Assert.Equal("Level 8 message 4", Said(game));
        var stored = GameRun.Find<LevelStatus>().StrArr.Cast<UnityScript.Lang.Array>().Select(e => e[0] + "x" + e[1]);
        Assert.Equal(new[] { "42x15", "45x15" }, stored);
        game.Do("wait 5");
        Assert.Equal("Level 8 message 4", Said(game));
    }
}
