/*
 * Each test calls Host.StartMap with a map size, a player count, a player level and a final
 * argument, then checks the static RandomMap state it leaves behind: map sides, areas, placements,
 * quest variables and triggers. The tests share that static state, which is why the assembly
 * attribute turns off parallel runs. The last test builds Nugget objects directly and does not
 * start a map.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

    public class MapTests {

    [Theory]
    [InlineData("Small", 536, 2)]
    [InlineData("Default", 409, 4)]
    [InlineData("Large", 644, 8)]
    public void MainLaysOutTheMapForEachSize(string strMapSize, int nMapSide, int nPredatorGroups)
    {
        // Two players at level 20, so every size here runs with player tier 0.
        Host.StartMap(strMapSize, 2, 20, 1);

        Assert.Equal(nMapSide, RandomMap.MapX);
        Assert.Equal(nMapSide, RandomMap.MapZ);
        Assert.Equal("Mediterranean Sea", RandomMap.WaterType);
        foreach (char letter in "ABCDEFG")
        {
            Assert.Contains(RandomMap.Areas, a => a.name == "Quest_Area_" + letter && a.quest);
        }
        Assert.Equal(nPredatorGroups, RandomMap.Placements.Count(p => p.def.name == "predator"));
        Assert.Equal(10, RandomMap.Placements.Count(p => p.def.name == "GoldMine"));
        Assert.Equal(1.0f, RandomMap.Progress);

        // Player numbering starts at 1, so PlayerX and PlayerZ are read at indexes 1 and 2.
        for (int i = 1; i <= 2; i++)
        {
            Area playerArea = RandomMap.Areas.Single(a => a.name == "player area " + i);
            Assert.Equal((RandomMap.PlayerX[i], RandomMap.PlayerZ[i]), (playerArea.locX, playerArea.locZ));
            Assert.Equal("player", playerArea.classes.Single().name);
        }
        List<Area> forests = RandomMap.Areas.Where(a => a.forestType != null).ToList();
        Assert.Equal(60, forests.Count);
        Assert.All(forests, forest => Assert.Equal("Greek Forest", forest.forestType));
        Assert.All(RandomMap.Areas.Where(a => a.name.EndsWith(" island")), island => Assert.Equal(40, island.smoothDistance));
        Assert.Equal(17, RandomMap.Areas.Count(a => a.name.StartsWith("deer hunting area ")));
        Assert.Equal(17, RandomMap.Placements.Count(p => p.def.items.Single().unit == "Deer"));
    }

    [Fact]
    public void PlayerTierComesFromTheHighestLevelHeldWithinTwentyToForty()
    {
        // The cases fit clamping the level to 20–40 and adding one tier per five levels above 20:
        // 24 gives 0, 25 gives 1, and 41 caps at 4.
        foreach (var (level, tier) in new[] {(19, 0), (20, 0), (24, 0), (25, 1), (40, 4), (41, 4)})
        {
            Host.StartMap("Default", 2, level, 1);
            Assert.Equal(tier, RandomMap.QuestVars["GT_PlayerTier"]);
        }

        RMScript script = Host.StartMap("Default", 3, 20, 1);
        RandomMap.PlayerLevels[2] = 33;
        // The pre-init step is private, so it is rerun through reflection to pick up player 2's
        // new level of 33, which gives tier 2.
        typeof(RMScript).GetMethod("UtilsGT_PreInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);
        Assert.Equal(2, RandomMap.QuestVars["GT_PlayerTier"]);

        List<RandomMap.Trigger> tierTriggers = RandomMap.Triggers.Where(t => t.name.StartsWith("UtilsGT_TRACK_")).ToList();
        Assert.Equal(5, tierTriggers.Count);
        // The fourth of the five tracking triggers, at index 3, handles tier 3.
        Assert.Equal("UtilsGT_TRACK_1004", tierTriggers[3].name);
        Assert.Equal("QuestVarCheck(GT_PlayerTier, ==, 3)", tierTriggers[3].conditions.Single());
        Assert.Equal("SetNuggetStats(450, 0.55, 0.55)", tierTriggers[3].effects.Single());
    }

    [Fact]
    public void NuggetPastTheListIsNotValid()
    {
        Assert.True(new Nugget(3).IsValid());
        Assert.Equal("Nugget_Stone", new Nugget(3).items.Single().unit);
        // Index 4 is past the nugget list, so the nugget gets no items and reports invalid.
        Assert.False(new Nugget(4).IsValid());
        Assert.Empty(new Nugget(4).items);
    }
}
