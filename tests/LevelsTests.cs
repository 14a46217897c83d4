// J04, J20: each level of Data/osx.dat that Level1 plays starts from its pin without errors, and each of its goals is
// one the level's values let a player reach.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests
{
    // What becomes what, as the game makes it: {from, to, the building it needs (isBld; 0: none)}. A bought egg hatches
    // (Resource), a fed creature gives its goo (AI5), a bed its fruit (Gradka), the egg machine an egg of creatures 1-4
    // (EVO), the cook 37-43 of 30-36 (Cook); the mixer's recipes (Mixer.Mix) {product, part, part, 4}.
    static readonly int[][] Ways =
    {
        new[] { 65, 0, 0 }, new[] { 66, 5, 0 }, new[] { 67, 6, 0 }, new[] { 68, 8, 0 }, new[] { 0, 30, 0 }, new[] { 5, 31, 0 },
        new[] { 6, 32, 0 }, new[] { 8, 33, 0 }, new[] { 9, 34, 0 }, new[] { 10, 35, 0 }, new[] { 13, 36, 0 }, new[] { 51, 45, 0 },
        new[] { 1, 65, 8 }, new[] { 2, 66, 8 }, new[] { 3, 67, 8 }, new[] { 4, 68, 8 }, new[] { 30, 37, 5 }, new[] { 31, 38, 5 },
        new[] { 32, 39, 5 }, new[] { 33, 40, 5 }, new[] { 34, 41, 5 }, new[] { 35, 42, 5 }, new[] { 36, 43, 5 },
    };
    static readonly int[][] Recipes =
    {
        new[] { 80, 44, 39, 4 }, new[] { 81, 35, 34, 4 }, new[] { 82, 43, 30, 4 }, new[] { 83, 31, 61, 4 }, new[] { 84, 37, 40, 4 }, new[] { 85, 42, 45, 4 },
    };

    [Fact]
    public void EachLevel1LevelStartsFromItsPinAndItsGoalsCanBeMet()
    {
        using var game = new GameRun().ToMap(a => a.Acc1.LevelAv = Enumerable.Repeat((byte)1, 67).ToArray());
        LevelInfo[] levels = GameRun.Find<LevelsInfo>().levels;
        foreach (int i in Enumerable.Range(0, 67).Except(new[] { 15, 49, 53, 56, 59, 60 }))
        {
            game.ToLevel(i, "Level1").Do("click 512 628", "wait 0.1");
            var level = GameRun.Find<LevelStatus>();
            LevelInfo li = levels[i];
            // A building given (BGift, built at the start) or for sale; the HUD's buttons sell creatures by their prefab,
            // seeds 20/21 as 50/51 and the rest as they are; the bank sells monsters (61).
            bool Has(int b) => level.isBld[b] || li.BAvail[b - 4] == 1;
            var can = new HashSet<int>(li.CreatAvail.Select(c => c < 20 ? level.CreatPrefab[c].GetComponent<ObjectStatus>().ObjectID : c < 30 ? c + 30 : c)) { 61 };
            for (int n = 0; n < can.Count;)
            {
                n = can.Count;
                foreach (int[] w in Ways.Where(w => can.Contains(w[0]) && (w[2] == 0 || Has(w[2])))) can.Add(w[1]);
                foreach (int[] r in Recipes.Where(r => can.Contains(r[1]) && can.Contains(r[2]) && Has(r[3]))) can.Add(r[0]);
            }
            for (int g = 0; g < li.goalsCount; g++)
                Assert.True(li.goalsID[g] switch
                {
                    24 => Object.FindObjectsOfType(typeof(Twirl)).Length >= li.goalsQuant[g],
                    25 => li.ispirates,
                    26 => li.ismercants && Has(6) && li.mercantwishes.All(w => can.Contains(w) || w == 29 && Has(7)),
                    27 => true,
                    28 => li.iscustomer || li.ismercants,
                    int id => can.Contains(id),
                }, $"level {i}: goal {li.goalsID[g]}");
            Assert.Empty(Engine.errors);
            Application.LoadLevel("MapScreen");
            game.Do("wait 0.5");
        }
    }
}
