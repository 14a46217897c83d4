// J32-J36: the level's visitors in the Level1 scene, reached from the map's pin as a player reaches them: the trading
// ship, the merchants with the shop and the stage, the pirates with the siren and the catapult, the flea's DNA, the
// music and the cursor.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Level1VisitorsTests
{
    const string StartButton = "click 512 628";

    static GameRun ToLevel(int index, Action<LevelInfo> change = null, Action<TTrdg> profile = null) => GameRun.AtLevel(index, change, profile);

    static LevelStatus Level => GameRun.Find<LevelStatus>();

    static string At(float x, float z) => GameRun.At(x, z);

    static string[] Numbers(GameRun game) =>
        game.Do("screen").Select(l => Regex.Match(l, "^number \"(.*)\"")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToArray();

    static void Storage(LevelInfo l, int id, int count) => (l.isStorage, l.StorageId, l.StorageQuant) = (true, new[] { id }, new[] { count });

    [Fact]
    public void J32_TheLandedShipTakesStockIntoItsCargoAndPaysOnItsReturn()
    {
        using var game = ToLevel(2, l => { l.customerint = 2; Storage(l, 31, 3); });
        game.Do(StartButton, "wait 1", "click Customer", "wait 0.1");
        Assert.False(GameRun.Find<Customer>().ismenu);  // not flown in yet: the ship answers nothing
        game.Do("wait 3");
        Assert.True(Level.customer.isLanded);
        game.Do("click Customer", "wait 1.5", "click 336 221", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("39", Numbers(game));
        game.Do("click 300 650", "wait 0.5");
        Assert.Equal((0, 0, 200), (Level.ResCount[31], Level.StrArr.length, Level.credits));
        game.Do("wait 8");
        Assert.Equal(239, Level.credits);
        Assert.True(Level.customer.isLanded);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J32_AShipThatStandsFromTheStartAnswersAtOnce()
    {
        using var game = ToLevel(2, l => l.iscustomerstd = true);
        game.Do(StartButton, "wait 1", "click Customer", "wait 0.1");
        Assert.True(Level.customer.ismenu);
    }

    [Fact]
    public void J32_EachItemMovedIsPricedAtItsSellPriceAndAnItemDroppedOnTheShipSellsAtOnce()
    {
        using var game = ToLevel(2, l => { l.customerint = 1; Storage(l, 31, 3); });
        game.Do(StartButton, "wait 3", "click Customer", "wait 1.5", "click 400 221", "wait 0.1");
        Assert.Contains("13", Numbers(game));
        game.Do("click 336 221", "wait 0.1", "click 868 296", "wait 0.1");
        Assert.Contains("26", Numbers(game));
        game.Do("click 587 654", "wait 1", $"drag Item31(Clone) {At(144, -200)}", "wait 0.5");
        Assert.Equal((213, 2, 2), (Level.credits, Level.ResCount[31], Convert.ToInt32(((UnityScript.Lang.Array)Level.StrArr[0])[1])));
        Assert.Empty(Engine.errors);
    }

    static void Merchants(LevelInfo l, int wish) =>
        (l.mercantintmin, l.mercantintmax, l.mercantdeltime, l.mercantwishes, l.mercantwishesprob) = (1, 1, 10, new[] { wish }, new[] { 100 });

    [Theory]
    [InlineData(0, 448)]
    [InlineData(4, 438)]
    public void J33_AMerchantPaysForHisWishInTheShopLessTheLongerHeWaits(double delay, int credits)
    {
        using var game = ToLevel(9, l => { Merchants(l, 37); Storage(l, 37, 1); });
        game.Do(StartButton, "wait 5.5");
        var merchant = GameRun.Find<Mercant>();
        Assert.Equal((true, 37), (merchant.isWish, merchant.wish));
        Assert.Equal("item37", Level.shop1.MercWolkeGegenStand.renderer.material.mainTexture.name);
        game.Do($"wait {delay}", $"drag Item37(Clone) {At(145, 160)}", "wait 0.1");
        Assert.Equal(credits, Level.credits);
        game.Do("wait 2");
        Assert.Equal((1, 1, 0), (Level.ResCount[26], GameRun.Find<TTrdg>().customers, Level.ResCount[37]));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J33_ASongOnTheStageAnswersTheSongWish()
    {
        using var game = ToLevel(42, l => Merchants(l, 29));
        game.Do(StartButton, "wait 1", "click 976 50", "wait 5.5", $"drag Creature10(Clone) {At(-210, -50)}", "wait 1");
        Assert.True(Level.scene.isOccupied);
        Assert.Equal(Creatstatus.Singing, GameRun.Find<AI5>().status);
        Color disco = GameObject.Find("Discolight2").GetComponent<Light>().color;
        Assert.All(new[] { disco.r, disco.g, disco.b }, c => Assert.InRange(c, 0, 1));
        game.Do("wait 7");
        Assert.Equal((1572, 1, 1), (Level.credits, GameRun.Find<TTrdg>().songs, Level.ResCount[26]));
        Assert.False(Level.scene.isOccupied);
        Assert.Empty(Engine.errors);
    }

    // A raid of one pirate of the type given, called in after a second, with goods in the storage for the catapult.
    static GameRun Raid(int type) => ToLevel(13, l =>
    {
        (l.piratesintmin, l.piratesintmax, l.piratprob, l.piratpackmin, l.piratpackmax) = (1, 1, 100, 1, 1);
        (l.ispiratestypes, l.piratestypecount, l.piratestypes, l.piratestypesprob) = (true, 1, new[] { type }, new[] { 100 });
        Storage(l, 31, 2);
    });

    // The pirate, held still over the middle of the field to be aimed at.
    static AIEnemyPirates Pirate()
    {
        var pirate = GameRun.Find<AIEnemyPirates>();
        pirate.StopLoop();
        pirate.transform.position = new Vector3(0, 70, 0);
        return pirate;
    }

    [Fact]
    public void J34_ThePiratesComeWithTheAlarmAndTheLoadedCatapultShootsThemDown()
    {
        using var game = Raid(0);
        Assert.Contains("text \"1\" (Alarm count)", game.Do(StartButton, "wait 1.5", "screen"));
        game.Do("wait 5");
        Assert.True(Level.siren.audio.isPlaying);
        var pirate = Pirate();
        game.Do($"drag Item31(Clone) {At(-94, 218)}");
        Assert.True(Level.catapult.isLoaded);
        game.Do($"click {At(0, 0)}", "wait 2");
        Assert.False(pirate);
        Assert.Equal((1, 1, 1), (Level.ResCount[25], GameRun.Find<TTrdg>().pirates, Level.ResCount[31]));
        Assert.False(Level.siren.audio.isPlaying);
        game.Do("click Coin(Clone)");
        Assert.Equal(750, Level.credits);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J34_AStrongerPirateTakesTwoHitsAndTheBombBalloonBringsItDown()
    {
        using var game = Raid(1);
        game.Do(StartButton, "wait 6.5");
        var pirate = Pirate();
        game.Do($"drag Item31(Clone) {At(-94, 218)}", $"click {At(0, 0)}", "wait 2");
        Assert.False(pirate.isDead);
        Assert.True(GameObject.Find("Pirate hit(Clone)"));
        game.Do("click \"Bomb balloon\"", "wait 2", "click \"Rain balloon\"", "wait 3.5");
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("Grass").Count(g => g.name == "Grass(Clone)"));
        game.Do("click Coin(Clone)");
        Assert.Equal((1, 760), (Level.ResCount[25], Level.credits));
    }

    [Fact]
    public void J35_AClickedFleaDropsDnaForTheProfileAndTheBoughtMouseWormDigs()
    {
        using var game = ToLevel(13);
        game.Do(StartButton, "wait 1");
        var flea = GameRun.Find<FleaAI>();  // a flea on the ground at the left edge turns back to the field
        typeof(FleaAI).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flea, 0);
        flea.transform.position = new Vector3(-100, 0, 0);
        Assert.InRange(flea.RandomPoint().x, -80, -60);
        game.Do("click 903 50", "click Flea", "wait 0.5", "click DNA(Clone)", "wait 3");
        Assert.Equal(1, GameRun.Find<TTrdg>().Bonus);
        Assert.False(GameObject.Find("Flea"));
        Assert.Equal((1, 490), (Level.ResCount[13], Level.credits));
        Renderer crater = GameObject.Find("Creature13(Clone)").transform.Find("Crater").renderer;
        Assert.Contains(Enumerable.Range(0, 30), _ => { game.Do("wait 0.2"); return crater.enabled; });
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void J36_TheSoundtrackLoopsAtTheProfilesVolumeAndTheCursorIsDrawnAsTheOptionsSay()
    {
        using var game = ToLevel(0, profile: a => (a.mskvol, a.tglcursor) = (0.4f, false));
        var music = GameRun.Find<ResourceRes>();
        int track = Array.IndexOf(music.Strack, music.audio.clip);
        Assert.Equal((0.4f, true, true), (music.audio.volume, music.audio.isPlaying, Screen.showCursor));
        game.Do(StartButton, "wait 61");
        Assert.Equal((music.Strack[(track + 1) % 4], true), (music.audio.clip, music.audio.isPlaying));
        Assert.DoesNotContain(game.Do("screen"), l => l.StartsWith("texture [cursor1tx]"));
        game.Do("key Escape", "click 700 630", "click 512 440", "click 512 402", "click 598 277", "key Escape", "click 512 230");
        Assert.Equal((0.8f, false), ((float)Math.Round(music.audio.volume, 2), Screen.showCursor));
        Assert.Contains(game.Do("screen"), l => l.StartsWith("texture [cursor1tx]"));
    }
}
