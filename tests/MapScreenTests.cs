// J15-J19: the map screen, reached as the start screen's Play reaches it: choosing a level, progress, awards,
// the gadget shop and the bonus-level arrows, with the DNA prices and the level gating they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MapScreenTests
{
    // A profile made on the start screen with the progress given, then Play.
    static GameRun ToMap(Action<TTrdg> profile) => new GameRun().ToMap(profile);

    // The click on the middle of the GUI control that the screen shows as `what`.
    static string ClickOn(List<string> screen, string what)
    {
        Match m = Regex.Match(screen.Single(l => l.StartsWith(what)), @"\((-?\d+),(-?\d+) (\d+)x(\d+)\)");
        int[] r = Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value)).ToArray();
        return $"click {r[0] + r[2] / 2} {r[1] + r[3] / 2}";
    }

    static TTrdg Saved()
    {
        var account = GameRun.Find<TTrdg>();
        account.LoadAccount("Tester", 0);
        return account;
    }

    [Fact]
    public void PinsShowTheProfileAndASecondClickPlaysTheLevel()
    {
        using var game = ToMap(a => { a.Acc1.LevelAv[0] = 4; a.Acc1.LevelAv[1] = 3; a.Acc1.LevelAv[2] = 2; a.Acc1.LevelAv[15] = 1; a.lastlevel = 2; });
        Transform[] pins = GameRun.Find<MapScreen>().pins;
        Assert.Equal(new[] { 0.75f, 0.5f, 0, 0, 0.25f }, new[] { 0, 1, 2, 15, 16 }.Select(i => pins[i].renderer.material.mainTextureOffset.x));
        Assert.Contains("text \"Level 16\" (Level table text 1)", game.Do("move Pin16", "screen"));
        Assert.DoesNotContain(game.Do("click Pin16", "wait 0.5"), l => l.StartsWith("scene"));
        Assert.Equal(15, GameRun.Find<LevelsInfo>().LevelId);
        Assert.True(GameRun.Find<MapScreen>().transform.position.x >= pins[15].position.x);  // the map scrolled to it
        Assert.Contains("scene SorterMG", game.Do("click Pin16", "wait 0.1"));
        Assert.Equal(15, Saved().lastlevel);
    }

    [Theory]
    [InlineData(512, "Level1")]  // Play: the selected level
    [InlineData(80, "StartScreen")]  // Back
    public void PlayAndBackLeaveTheMap(int x, string scene)
    {
        using var game = ToMap(a => { });
        Assert.Contains("scene " + scene, game.Do($"click {x} 738", "wait 0.1"));
    }

    [Fact]
    public void LockedPinsDontPlay()
    {
        using var game = ToMap(a => { });
        Assert.DoesNotContain(game.Do("click Pin2", "click Pin2", "wait 0.5"), l => l.StartsWith("scene"));
        Assert.Equal(0, GameRun.Find<LevelsInfo>().LevelId);
    }

    [Fact]
    public void AFirstPassRollsTheDnaBlendsThePlanetAndShowsTheHelp()
    {
        using var game = ToMap(a => { a.Acc1.LevelAv[0] = 2; a.Acc1.LevelAv[1] = 1; a.Acc1.LevelAv[18] = 2; a.lastlevel = 1; a.ischange = a.pass = true; a.passcount = a.Bonus = 100; });
        var map = GameRun.Find<MapScreen>();
        Assert.DoesNotContain("text \"100\" (DNA count)", game.Do("screen"));
        List<string> screen = game.Do("wait 3", "screen");
        Assert.Contains("text \"100\" (DNA count)", screen);
        Assert.Contains("text \"Hint text 1\" (Gadget text)", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("button [Play]"));
        Renderer planet = map.planets[0].renderer;
        Assert.Single(planet.materials);
        Assert.Equal(new Vector2(0.5f, 0), planet.material.mainTextureOffset);
        Assert.True(map.awatars[0].renderer.enabled);
        Assert.False(map.awatars[1].renderer.enabled);
    }

    [Theory]
    [InlineData("button [OK]")]
    [InlineData("Pin11")]  // another level chosen meanwhile
    public void AnEarnedAwardPopsUpIsSavedAndCloses(string close)
    {
        using var game = ToMap(a => { a.Acc1.LevelAv[10] = 2; a.Acc1.LevelAv[11] = 1; a.lastlevel = 11; a.ischange = true; });
        List<string> screen = game.Do("wait 4", "screen");
        Assert.Contains("text \"Award text 4\" (Award text)", screen);
        Assert.True(Saved().Acc1.RewardAv[3]);
        game.Do(close.StartsWith("button") ? ClickOn(screen, close) : "click " + close, "wait 2");
        Assert.Null(GameObject.Find("Award window(Clone)"));
    }

    [Fact]
    public void AGadgetIsBoughtForDna()
    {
        using var game = ToMap(a => a.Bonus = 130);
        List<string> screen = game.Do("click Shop", "wait 5", "screen");
        Assert.Contains("text \"Gadget hint 4\" (Gadget text)", screen);
        game.Do(ClickOn(screen, "button [Buy]"), "wait 1");
        Assert.True(Saved().GadjetsAv[3]);
        Assert.Equal(30, Saved().Bonus);
        game.Do("click 512 738", "wait 2");  // out of the shop
        Assert.False(GameRun.Find<MapScreen>().isstore);
    }

    [Fact]
    public void AnArrowOpensItsBonusLevelForDna()
    {
        using var game = ToMap(a => { a.Acc1.LevelAv[13] = 2; a.Bonus = 70; });
        Assert.Contains("text \"50\" (Arrow53 price)", game.Do("screen"));
        game.Do("click Arrow53");
        Assert.Equal(20, Saved().Bonus);
        Assert.Equal(1, Saved().Acc1.LevelAv[52]);
        Assert.True(GameRun.Find<MapScreen>().pins[52].GetComponent<Pins>().isenabled);
    }

    [Fact]
    public void TooLittleDnaBuysNothing()
    {
        using var game = ToMap(a => { a.Acc1.LevelAv[13] = 2; a.Bonus = 40; });
        game.Do("click Arrow53");  // 50 DNA for the arrow
        List<string> screen = game.Do("click Shop", "wait 5", "screen");
        game.Do(ClickOn(screen, "button [Buy]"), "wait 1", "click 512 738", "wait 2");  // 100 DNA for the gadget
        TTrdg saved = Saved();
        Assert.Equal(40, saved.Bonus);
        Assert.Equal(0, saved.Acc1.LevelAv[52]);
        Assert.False(saved.GadjetsAv[3]);
    }
}
