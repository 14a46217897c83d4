// J25, J27-J31: the Level1 world, played in levels whose values offer it: creatures, terraforming, beds and water,
// the mixer, the cook, the egg machine and the bank, the buildings for sale.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Level1WorldTests
{
    const string StartButton = "click 512 628", BuyFirst = "click 976 50", BuySecond = "click 903 50", BuyThird = "click 829 50";

    // A new profile standing at level `index` (its values changed as given), played from its pin on the map, past the briefing.
    static GameRun ToLevel(int index, Action<LevelInfo> change = null)
    {
        var game = GameRun.AtLevel(index, change);
        game.Do(StartButton, "wait 1");
        return game;
    }

    static LevelStatus Level => GameRun.Find<LevelStatus>();

    static string At(float x, float z) => GameRun.At(x, z);

    static string[] Stored => Level.StrArr.Cast<UnityScript.Lang.Array>().Select(e => e[0] + "x" + e[1]).ToArray();

    [Fact]
    public void J25_CreaturesEatAndProduce_TheCollectorStoresTheGoods_ACreatureInTheTrashCanIsSold()
    {
        using var game = ToLevel(8);
        game.Do($"click {At(-40, 20)}", $"click {At(40, -20)}", BuyFirst, BuySecond, "wait 40");
        Assert.Equal(100, Level.credits);
        Assert.True(UnityEngine.Object.FindObjectsOfType(typeof(Grass)).Cast<Grass>().Count(g => g.ammount == 16) < 2);  // a grass eaten up is gone
        Assert.Contains("35x", string.Join(" ", Stored));
        game.Do($"drag Creature10(Clone) {At(-235, -175)}", "wait 1");
        Assert.Equal(130, Level.credits);
        Assert.Equal(0, Level.ResCount[10]);
        Assert.Null(GameObject.Find("Creature10(Clone)"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J25_ACreatureWithoutFoodStarvesAndVanishes()
    {
        using var game = ToLevel(8);
        game.Do(BuyFirst, "wait 60");
        Assert.False(GameRun.Find<AI5>().isDead);
        game.Do("wait 20");
        Assert.Null(GameRun.Find<AI5>());
        Assert.Equal(0, Level.ResCount[10]);
    }

    [Fact]
    public void J27_AMonstersPoolAndClicksOnTheFieldGrowGrass_TheBarFills_PlantsCloudsAndThePondAppear()
    {
        using var game = ToLevel(6);
        game.Do("wait 2", "click Bank", "wait 5");
        Assert.Equal(350, Level.credits);
        game.Do($"drag Item61(Clone) {At(0, 0)}", "wait 0.3");
        Assert.Single(game.Do("screen"), l => l.Contains("[box break]"));  // the other monsters keep their own texture
        game.Do("wait 1.7");
        Assert.Equal((1, 1), (Level.tforminglv1, Level.arr.length));
        for (int i = 0; i < 11; i++) game.Do($"click {At(-50 + 10 * i, 30)}", "wait 0.5");
        game.Do("wait 5");
        Assert.True(Level.tformingGoal && Level.goalsCmp[0]);
        Assert.True(Level.terraplant.pond.renderer.enabled && Level.terraplant.clouds[0].renderer.enabled);
        Assert.Equal(41, Level.terraplant.plantarrroot.GetComponentsInChildren<Renderer>().Length);
        Assert.True(Level.terraplant.plantarrroot.renderer.enabled);
        Assert.Equal("green", GameObject.Find("Background").renderer.material.name);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J27_ATerraformingGoalInSecondPlaceShowsAWholePercent()
    {
        using var game = ToLevel(6, l => (l.goalsID, l.goalsQuant) = (new[] { 34, 27 }, new[] { 3, 12 }));
        game.Do("wait 2", "click Bank", "wait 5", $"drag Item61(Clone) {At(0, 0)}", "wait 2");
        Assert.Contains(game.Do("screen"), l => l.StartsWith("number \"8%\""));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J28_ABedWateredInTimeBearsAFruitForTheStorage_WaterIsBoughtForFood()
    {
        using var game = ToLevel(16);
        game.Do("click 976 144", "wait 6", $"drag Item51(Clone) {At(30, 40)}", "wait 3");
        for (int i = 0; i < 4; i++) game.Do("click Bed(Clone)", "wait 14.2");
        Assert.Equal(790 - 4 * Level.waterprice, Level.credits);
        game.Do("wait 20", "click Item45(Clone)", "wait 6");
        Assert.Equal(new[] { "45x1" }, Stored);
        Assert.Equal((1, 1), (Level.ResCount[45], Level.account.fruits));
        Assert.Null(GameRun.Find<Gradka>().slot1);
        int grass = Level.arr.length;
        game.Do("click \"Water tank\"", "rclick Field", "wait 1");
        Assert.Equal((3f, 735), (Level.food, Level.credits));
        Assert.Equal("water 3", GameRun.Find<WaterStatusBar>().renderer.material.mainTexture.name);
        Assert.Equal(grass + 1, Level.arr.length);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J28_ABedNotWateredInTimeDies()
    {
        using var game = ToLevel(16);
        game.Do("click 976 144", "wait 6", $"drag Item51(Clone) {At(30, 40)}", "wait 11");
        Assert.NotNull(GameRun.Find<Gradka>());
        game.Do("wait 3");
        Assert.Null(GameRun.Find<Gradka>());
        Assert.Equal(0, Level.tforminglv1);  // a dead bed is no terraforming
    }

    [Fact]
    public void J29_TwoItemsInTheMixerMakeTheRecipesProduct_TheBookShowsTheLevelsRecipes()
    {
        using var game = ToLevel(7);
        game.Do("wait 1", "click 86 404", "wait 1", "click RecipesBook", "wait 1");  // Close: the tutorial stocks 42 and 45
        Assert.Equal(9, game.Do("screen").Count(l => l.StartsWith("texture [RecipesLock]")));
        game.Do("click 512 596", "wait 1", $"drag Item42(Clone) {At(-15, -175)}", $"drag Item45(Clone) {At(-15, -175)}", "click BlenderButton", "wait 6");
        Assert.Equal((1, 1), (Level.ResCount[85], Level.account.mixes));
        Assert.True(Level.gui.isresult);
        Assert.Empty(Engine.errors);
    }

    // The counters' awards: the tenth mix shows award 1 until its OK; each counter gives its own award once, none
    // gives the map's award 2; the profile saved at the level's end holds them and the rewards ring shows them open.
    [Fact]
    public void J29_TheTenthMixShowsItsAward_EachCounterGivesItsOwnOnce_TheRingShowsThemOpen()
    {
        using var game = GameRun.AtLevel(7, profile: a => a.mixes = 9);
        game.Do(StartButton, "wait 2", "click 86 404", "wait 1", $"drag Item42(Clone) {At(-15, -175)}", $"drag Item45(Clone) {At(-15, -175)}", "click BlenderButton", "wait 6");
        Assert.Contains("text \"Award text 2\" (Award text)", game.Do("screen"));
        StartScreenTests.Click(game, "button [OK]");
        game.Do("wait 2");
        Assert.Null(GameObject.Find("Award window(Clone)"));
        TTrdg account = Level.account;
        (account.customers, account.pirates, account.songs, account.evalcret, account.fruits) = (10, 10, 10, 10, 10);
        Level.UpdateAwards();
        Transform shown = Level.TmpAward;
        Level.UpdateAwards();
        Assert.Equal(shown, Level.TmpAward);
        Assert.Single(game.Do("wait 2", "screen"), l => l.EndsWith("(Award text)"));
        game.Do("click 521 552", "wait 3");  // the result's OK: to the map
        account.LoadAccount("Tester", 0);
        Assert.Equal(new[] { 0, 1, 7, 8, 9, 10 }, Enumerable.Range(0, 12).Where(i => account.Acc1.RewardAv[i]));
        List<string> ring = game.Do("click 80 738", "wait 1", "click Rewards", "wait 6", "screen");
        Assert.Contains(ring, l => l.StartsWith("object Award(Clone)#2 [award1]"));
        Assert.Contains(ring, l => l.StartsWith("object Award(Clone)#3 [award silhouette2]"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J29_APairThatIsNoRecipeMakesTrash()
    {
        using var game = ToLevel(7);
        game.Do("wait 1", "click 86 404", "wait 1");  // Close: the tutorial stocks 42 and 45
        game.Do($"drag Item42(Clone) {At(-15, -175)}", $"drag Item42(Clone)#2 {At(-15, -175)}", "click BlenderButton", "wait 6");
        Assert.Equal((1, 0), (Level.ResCount[79], Level.ResCount[85]));
        Assert.Contains("42x13", Stored);
    }

    [Fact]
    public void J30_TheCookTheEggMachineAndTheBankMakeTheirProducts()
    {
        using var game = ToLevel(3);
        game.Do(BuyThird, BuyFirst, "wait 6", $"drag Item31(Clone) {At(100, -185)}", $"drag Creature1(Clone) {At(45, 195)}", "wait 6");
        Assert.Equal((1, 1, 0), (Level.ResCount[38], Level.ResCount[65], Level.ResCount[1]));
        Assert.Equal(1, Level.account.evalcret);
        game.Do($"drag Item65(Clone) {At(0, 0)}", "wait 2", "click Bank", "wait 6");
        Assert.Equal((1, 3), (Level.ResCount[0], Level.ResCount[61]));
        Assert.Equal(300 - 12 - 40 - Level.bankaprice, Level.credits);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J31_AClearedPlotShowsItsSign_TheBuildingIsBoughtForItsPrice_HoverHints()
    {
        using var game = ToLevel(14);
        Assert.Contains(game.Do("move Twirl0", "screen"), l => l.StartsWith("number \"$50\""));
        game.Do("click Twirl0", "wait 2");
        Assert.Equal((720, 1), (Level.credits, Level.ResCount[24]));
        Assert.True(Level.tables[0].renderer.enabled);
        Assert.Contains(game.Do("click Table0", "wait 1.5", "screen"), l => l.StartsWith($"text \"-{Level.BldCost[0]}\""));
        Assert.Equal(720 - Level.BldCost[0], Level.credits);
        Assert.True(Level.mixer.gameObject.active && Level.mixer.isDeployed);
        Assert.Contains("text \"Building hint 5\" (Hint table text)", game.Do("move Mixer", "wait 1.5", "screen"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J31_TooFewCreditsClearNoPlotAndBuyNoBuilding()
    {
        using var game = ToLevel(14);
        Level.credits = 40;
        game.Do("click Twirl0", "wait 1");
        Assert.Equal((40, 0), (Level.credits, Level.ResCount[24]));
        Level.credits = 60;
        game.Do("click Twirl0", "wait 1", "click Table0", "wait 1");
        Assert.Equal(10, Level.credits);
        Assert.False(Level.mixer.gameObject.active);
    }
}
