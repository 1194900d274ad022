/*
 * Each test runs Host.StartMap with the same settings, which clears RandomMap's static lists and
 * runs the script's Main, then calls a private camp builder of RMScript through reflection. Each
 * test then checks what the builder recorded in those lists: placements, armies, groupings and
 * triggers. The helpers look these up by name and turn them into the indices that CreateTrigger
 * and CreateArmy returned. Those indices are what the recorded ArmyMove, ArmyDeploy and FireEvent
 * strings hold, so the expected strings are built from them rather than from fixed numbers.
 */
using System.Linq;
using System.Reflection;
using Xunit;

    /// <summary>
    /// Nothing in the program calls the camp builders yet, so these tests reach them by
    /// reflection on a script whose map has been laid out.
    /// </summary>
    public class CampTests {

    /// <summary>
    /// GetMethod looks up a private instance method by its exact name, and Invoke needs the
    /// arguments to match its parameters in count and type, or it throws. The cast to int expects
    /// the builder to return the spawn trigger's index, or -1 when it builds nothing.
    /// </summary>
    private static int MakeCamp(RMScript script, string strBuilder, params object[] args)
    {
        return (int) typeof(RMScript).GetMethod(strBuilder, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, args);
    }

    /// <summary>
    /// SingleOrDefault gives null when no trigger has the name, which the tests use to assert that
    /// a trigger was not created; two triggers with the same name would throw.
    /// </summary>
    private static RandomMap.Trigger Trigger(string strName)
    {
        return RandomMap.Triggers.SingleOrDefault(t => t.name == strName);
    }

    /// <summary>
    /// This is the index CreateTrigger returned, which is the number that FireEvent records; a
    /// missing name gives -1.
    /// </summary>
    private static int TriggerIndex(string strName)
    {
        return RandomMap.Triggers.FindIndex(t => t.name == strName);
    }

    /// <summary>
    /// This is the army id CreateArmy returned, which ArmyMove and ArmyDeploy record; a missing
    /// name gives -1.
    /// </summary>
    private static int ArmyIndex(string strName)
    {
        return RandomMap.Armies.FindIndex(a => a.name == strName);
    }

    [Fact]
    public void MakeCampInAreaPlacesTheFactoryAndSendsItsUnitsAtTheTarget()
    {
        RMScript script = Host.StartMap("Default", 2, 20, 1);
        // The script's Main must have built an area named Quest_Area_E, or Single throws.
        Area campArea = RandomMap.Areas.Single(a => a.name == "Quest_Area_E");

        // The asserts below pair these arguments with the recorded result: player 1, factory
        // Barracks, unit Hoplite, Timer(30) on the start trigger, Timer(10) on the spawn trigger,
        // the target "100,100" and attack move true. The grouping Camp is offset by 3 and 4 with
        // no turn, and CAMP_DONE and 6 become the quest var check and the unit cap.
        int spawn = MakeCamp(script, "Core_MakeCampInArea", 1, "Barracks", "Hoplite", 30f, 10f, "100,100", true,
            new Class("camps"), campArea, 5f, 10f, "Camp", 3f, 4f, false, "CAMP_DONE", 6, -1);

        RandomMap.Placement factory = RandomMap.Placements.Single(p => p.def.name == "UtilsCA_CAMPA_1001_FACTORY");
        // PlaceInArea puts the factory at the area's fractional location converted to metres, so
        // the expected point is computed in the same way.
        Assert.Equal((1, RandomMap.XFractionToMeters(campArea.locX), RandomMap.ZFractionToMeters(campArea.locZ)), (factory.playerID, factory.x, factory.z));
        int spawnArmy = ArmyIndex("UtilsCA_CAMPA_1001_ARMY_SPAWN");
        int deployArmy = ArmyIndex("UtilsCA_CAMPA_1001_ARMY_DEPLOY");
        Assert.Equal(factory.def.mID, RandomMap.Armies[spawnArmy].objectDefIDs.Single());
        RandomMap.Grouping grouping = RandomMap.Groupings.Single();
        // The name follows UtilsAH_AddGrouping: prefix, camp index 1001, "_GROUPING_", then the
        // group index, which is 1001 for the first grouping. A rotation of 0 follows from bRotate
        // being false.
        Assert.Equal(("UtilsCA_CAMPA_1001_GROUPING_1001", "Camp", factory.x + 3f, factory.z + 4f, 0f),
            (grouping.name, grouping.grouping, grouping.x, grouping.z, grouping.rotation));

        RandomMap.Trigger loop = Trigger("UtilsCA_CAMPA_1001_TRIGGER_LOOP");
        Assert.Equal((false, true), (loop.active, loop.loop));
        Assert.Equal(new[] {"Timer(19)"}, loop.conditions);
        Assert.Equal(new[] {$"ArmyMove(1, {deployArmy}, 100,100, true)"}, loop.effects);
        // TriggerEffect_ArmyMove appends FireEvent only when it gets a loop trigger index of 0 or
        // more, so the move trigger is expected to start the loop while the loop itself only
        // moves.
        Assert.Equal(new[] {$"ArmyMove(1, {deployArmy}, 100,100, true)", $"FireEvent({TriggerIndex(loop.name)})"},
            Trigger("UtilsCA_CAMPA_1001_TRIGGER_MOVE").effects);

        // GetTriggerLocationString rounds to two decimals, so this matches the recorded deploy
        // point only if the builder deploys at the factory's position.
        string deployStr = RandomMap.GetTriggerLocationString(factory.x, factory.z);
        RandomMap.Trigger spawnTrigger = RandomMap.Triggers[spawn];
        Assert.Equal(("UtilsCA_CAMPA_1001_TRIGGER_SPAWN", false, true), (spawnTrigger.name, spawnTrigger.active, spawnTrigger.loop));
        // Assert.Equal compares the sequences in order, so the builder must add the conditions in
        // exactly this order. The population cap of 180 and the ATTACK_COMPLETE check do not come
        // from the arguments.
        Assert.Equal(new[] {"Timer(10)", $"ArmyDistanceToPoint(1, {spawnArmy}, {deployStr}, <, 10)", "PlayerUnitCount(1, Hoplite, <, 6)",
            "QuestVarCheck(CAMP_DONE, ==, 0)", "PlayerPopulation(1, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)"}, spawnTrigger.conditions);
        Assert.Equal(new[] {$"ArmyDeploy(1, {deployArmy}, Hoplite, {deployStr}, 1, true)", $"FireEvent({TriggerIndex("UtilsCA_CAMPA_1001_TRIGGER_MOVE")})"},
            spawnTrigger.effects);

        RandomMap.Trigger start = Trigger("UtilsCA_CAMPA_1001_TRIGGER_START");
        Assert.True(start.active);
        Assert.Equal(new[] {"Timer(30)"}, start.conditions);
        // The start trigger is the only active trigger of this camp: after 30 seconds it fires the
        // inactive spawn trigger, whose index the builder returned.
        Assert.Equal(new[] {$"FireEvent({spawn})"}, start.effects);
    }

    [Fact]
    public void MakeCampInAreaCreatesNothingWithoutAnAreaOrAFactory()
    {
        RMScript script = Host.StartMap("Default", 2, 20, 1);
        // The counts are taken after the map is built, so the two failed calls below must add
        // nothing at all.
        var before = (RandomMap.Triggers.Count, RandomMap.Armies.Count, RandomMap.Placements.Count);

        // With a null area the builder returns -1 before it records anything.
        Assert.Equal(-1, MakeCamp(script, "Core_MakeCampInArea", 1, "Barracks", "Hoplite", 0f, 10f, "100,100", true,
            new Class("camps"), null, 0f, 0f, "Camp", 0f, 0f, false, null, 0, -1));
        // Here an area is given but no factory unit is named, which again gives -1.
        Assert.Equal(-1, MakeCamp(script, "Core_MakeCampInArea", 1, "", "Hoplite", 0f, 10f, "100,100", true,
            new Class("camps"), RandomMap.Areas[0], 0f, 0f, "Camp", 0f, 0f, false, null, 0, -1));
        Assert.Equal(before, (RandomMap.Triggers.Count, RandomMap.Armies.Count, RandomMap.Placements.Count));
        // Neither the script's Main nor the failed calls may place a grouping.
        Assert.Empty(RandomMap.Groupings);
    }

    [Fact]
    public void MakeCampAtLocWithoutAFactoryDeploysAtTheLocation()
    {
        RMScript script = Host.StartMap("Default", 2, 20, 1);
        // This first camp has a null target and no grouping; the only check is that no move
        // trigger is made. It still takes camp index 1001, so the next camp gets 1002.
        MakeCamp(script, "Core_MakeCampInArea", 1, "Barracks", "Hoplite", 0f, 10f, null, false,
            new Class("camps"), RandomMap.Areas[0], 0f, 0f, null, 0f, 0f, false, null, 0, -1);
        Assert.Null(Trigger("UtilsCA_CAMPA_1001_TRIGGER_MOVE"));

        // A camp at a location given in map fractions (0.25, 0.75), for player 2, with no factory,
        // a 5 second spawn timer, the target "200,50" and the grouping Tents offset by 1 and 2.
        int spawn = MakeCamp(script, "Core_MakeCampAtLoc", 2, null, "Archer", 0f, 5f, "200,50", false, new Class("camps"),
            0.25f, 0.75f, "Tents", 1f, 2f, true, null, 0, null, 0f, 0f, 12f, -1);

        float nX = RandomMap.XFractionToMeters(0.25f);
        float nZ = RandomMap.ZFractionToMeters(0.75f);
        string deployStr = RandomMap.GetTriggerLocationString(nX, nZ);
        // Without a factory, the builder places no object of this camp.
        Assert.DoesNotContain(RandomMap.Placements, p => p.def.name.StartsWith("UtilsCA_CAMPL_"));
        RandomMap.Grouping grouping = RandomMap.Groupings.Single();
        // The group index is still 1001 because the first camp placed no grouping and so did not
        // advance it.
        Assert.Equal(("UtilsCA_CAMPL_1002_GROUPING_1001", nX + 1f, nZ + 2f), (grouping.name, grouping.x, grouping.z));

        int deployArmy = ArmyIndex("UtilsCA_CAMPL_1002_ARMY_DEPLOY");
        Assert.Null(Trigger("UtilsCA_CAMPL_1002_TRIGGER_LOOP"));
        // Without a loop trigger, the move trigger records only the move, with no FireEvent.
        Assert.Equal(new[] {$"ArmyMove(2, {deployArmy}, 200,50, true)"}, Trigger("UtilsCA_CAMPL_1002_TRIGGER_MOVE").effects);

        RandomMap.Trigger spawnTrigger = RandomMap.Triggers[spawn];
        // With no start trigger, the spawn trigger is active from the start; the priority of 4 is
        // set by the builder, not passed in.
        Assert.Equal(("UtilsCA_CAMPL_1002_TRIGGER_SPAWN", true, 4), (spawnTrigger.name, spawnTrigger.active, spawnTrigger.priority));
        // Without a factory, the distance, unit count and quest var checks are left out, and only
        // the timer, the population cap and ATTACK_COMPLETE stay.
        Assert.Equal(new[] {"Timer(5)", "PlayerPopulation(2, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)"}, spawnTrigger.conditions);
        // Units deploy at the location itself, converted to metres, in place of the factory's
        // position.
        Assert.Equal($"ArmyDeploy(2, {deployArmy}, Archer, {deployStr}, 1, true)", spawnTrigger.effects[0]);
        Assert.Null(Trigger("UtilsCA_CAMPL_1002_TRIGGER_START"));
    }
}
