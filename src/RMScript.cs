/*
 * Generates a water map and provides two helpers that turn a placed factory into a timed
 * unit-spawning camp. Main sizes the map from the player count and questMapSize, floods it with
 * water, builds three fixed islands, sets players on an arc, carves the quest areas, then scatters
 * small islands, forests, mines, game, fish and nuggets while reporting progress through
 * SetStatusText. All classes and constraints are created up front, and each placement step is
 * constrained against what earlier steps put into those classes, so the build order matters. Both
 * camp helpers share m_CurrentCampIndex, which stamps the names of one camp's objects and triggers
 * and advances by one per finished call.
 */
using System;
using System.Collections.Generic;

    public partial class RMScript : RandomMap {

#region RMScript variables

    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();

    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

#endregion

#region Variables

        private Class playerGroupingClass = new Class("player Grouping");
        private string m_PopupTextResourceBonus = "{61954}";

        /// <summary>
        /// Starts at 1001, the same starting value as the tracking, camp and group counters.
        /// </summary>
        private int m_CurrentCTTriggerIndex = 1001;
        private int m_CurrentCHTriggerIndex = 1001;

        private int m_TechStatusActive = 2;
        private int m_TechStatusObtainable = 1;

        // Define the techs in starting age
        private int[] m_TechData_Start = new int[] {
            74,

            113,
            780,

            833,
            1916,

            1420,

            1576,

            2364
        };

        // Define the techs that can be researched to more advanced ages
        private int[,] m_TechData_Age = new int[,] {
            {0,    1,    2},
            {110,  111,  112},
            {773,  774,  775},
            {830,  831,  832},
            {1917, 1918, 1919},
            {1483, 1418, 1419},
            {1573, 1574, 1575},
            {2365, 2366, 2367}
        };

        // Define the techs that can be researched to more advanced ages from the champion version
        private int[,] m_TechData_ChampionAge = new int[,] {
            {0,    1498, 1179},
            {110,  111,  112},
            {1777, 1499, 1181},
            {1757, 1500, 1180},
            {1917, 1992, 1993},
            {1483, 1501, 1505},
            {1744, 1646, 1648},
            {2365, 2467, 2468}
        };

        /// <summary>
        /// Same eight-by-three shape as the age and champion tables; -1 fills every cell except the
        /// four ids in its second and sixth rows.
        /// </summary>
        private int[,] m_TechData_DummyAge = new int[,] {
            {-1, -1, -1},
            {442, 443, 444},
            {-1, -1, -1},
            {-1, -1, -1},
            {-1, -1, -1},
            {1484, -1, -1},
            {-1, -1, -1},
            {-1, -1, -1}
        };

        /// <summary>
        /// Starts at 1001 like the other naming counters.
        /// </summary>
        private int _gtCurrentTrackingIndex = 1001;

        private readonly int _gtLevelsPerTier = 5;
        private readonly int _gtMaxPlayerLevel = 40;

        /// <summary>
        /// Five entries, indexed 0 to 4, rising from 150 to 700.
        /// </summary>
        private readonly float[] _gtNuggetHp = new[] {150f, 180f, 225f, 450f, 700f};
        /// <summary>
        /// Each entry is written as a number times 1e-3, so 180 * 1e-3f stores 0.18; the melee and
        /// ranged arrays differ only in their first two entries.
        /// </summary>
        private readonly float[] _gtNuggetMeleeDps = new[] {180 * 1e-3f, 180 * 1e-3f, 270 * 1e-3f, 550 * 1e-3f, 700 * 1e-3f};
        private readonly float[] _gtNuggetRangedDps = new[] {150 * 1e-3f, 150 * 1e-3f, 270 * 1e-3f, 550 * 1e-3f, 700 * 1e-3f};

        private readonly string _gtPlayerTier = "GT_PlayerTier";
        private readonly int _gtStartingPlayerLevel = 20;

    /// <summary>
    /// Both camp helpers build their names from this counter, e.g. the first in-area camp's factory
    /// is UtilsCA_CAMPA_1001_FACTORY, and add one at the end; an early -1 return from
    /// Core_MakeCampInArea leaves it unchanged.
    /// </summary>
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;

    /// <summary>
    /// Both spawn triggers require the player's population to be below this value before deploying.
    /// </summary>
    private int m_MaxPopAllowed = 180;

#endregion

    /// <summary>
    /// Runs generation in a fixed order: UtilsGT_PreInit comes before anything else, and
    /// UtilsGT_Init only after the quest areas and external objects are placed.
    /// </summary>
    public override void Main() {
        UtilsGT_PreInit();

        // Progress values climb from 0.01 to 1.0 over Main; the text argument is empty at every
        // call.
        RandomMap.SetStatusText("", 0.01f);

        // Default budget is 21000 square meters per non-Gaia player with 2 major polises;
        // questMapSize is compared case-insensitively, so "small" or "LARGE" also match, and any
        // other value keeps the defaults.
        var squareMetersPerNonGaiaPlayer = 21000;
        var majorPolises = 2;
        if (String.Compare(questMapSize, "Small", true) == 0) {
            squareMetersPerNonGaiaPlayer = 36000;
            majorPolises = 1;
        } else if (String.Compare(questMapSize, "Large", true) == 0) {
            squareMetersPerNonGaiaPlayer = 52000;
            majorPolises = 4;
        }
        int playerArea = squareMetersPerNonGaiaPlayer * cNumberNonGaiaPlayers;

        // The side is twice the square root of the total area, so the map covers four times the
        // summed budget; e.g. two players at the default give 42000, whose square root is about
        // 204.94, doubled to 409.88 and truncated by the cast to 409 m.
        int mapsize = (int) (2*Math.Sqrt(playerArea));
        RandomMap.Info("Map size=" + mapsize + "m x " + mapsize + "m");
            RandomMap.SetMapSize(mapsize, mapsize);

		//set base terrain across entire map to be water
		GetTerrain("Greek Isles");
            // Water is laid over the whole map first, so the later Areas given a base height and
            // baseMix form land on top of it.
            RandomMap.SetMapElevationParameters(ElevationType.ELEVATION_MAP_DEFAULT, 0.02f, 7, 0.5f, 8f);
            RandomMap.InitializeAsWater(waterType, 5f, 2f);
           RandomMap.SetMapType("water");

        RandomMap.SetStatusText("", 0.1f);

    // ********************************
    // Define Constraints and Classes
    // ********************************

    // PLAYER stuff
            Class playerClass = new Class("player");

    // objects
            Class cliffClass = new Class("cliff");
            Class forestClass = new Class("forest");

    // area constraints
            Class landClass = new Class("Water");

    // quest stuff
            Class questTargetClass = new Class("questTargets");

    // area classes
            Class islandClass = new Class("Island");
            Class questAreaClass = new Class("Quest area");

    // ********************************
    // Define constraints
    // ********************************

    // most objects are separated from each other
            Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2);

    // water and player constraints
            Constraint avoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, 3);
            // Fish use this constraint while land objects use avoidWater; both measure against the
            // Land terrain type but differ in the flag and in the distance, 10 versus 3.
            Constraint landConstraint = new TerrainDistanceConstraint("land constraint", "Land", true, 10);
            // Two player distances are used: 15 for quest areas E and G, forests, mines and deer;
            // 30 for quest areas C, D and F, small islands, predators and dangerous animals.
            Constraint avoidPlayer = new ClassDistanceConstraint("keep away from the player", playerClass, 15);
            Constraint avoidPlayerFar = new ClassDistanceConstraint("keep away from the player far", playerClass, 30);
    // avoid the questTargets
            Constraint avoidQuestTarget = new ClassDistanceConstraint("quest target constraint", questTargetClass, 4);

    // must be separated from other islands on the same plane
            Constraint avoidIsland = new ClassDistanceConstraint("avoid placed islands", islandClass, 25);
            // The 25 gap keeps quest areas C, D, E and G clear of islands; the smaller 12 is used
            // for Quest_Area_F and the small islands loop.
            Constraint avoidIslandSmall = new ClassDistanceConstraint("avoid placed islands small", islandClass, 12);

    // avoid cliffs
            Constraint avoidCliff = new ClassDistanceConstraint("avoid cliffs", cliffClass, 5);

    // avoid quest area
            Constraint avoidQuestArea = new ClassDistanceConstraint("avoid placed quest areas", questAreaClass, 15);
            // Only the predator herds use this 30 distance; the other placements that avoid quest
            // targets keep 4.
            Constraint avoidQuestTargetFar = new ClassDistanceConstraint("quest target constraint far", questTargetClass, 30);

    // tree resource
            Constraint treeResourceConstraint = new TypeDistanceConstraint("forest", "resource", 4);

    // MEAT objects
            Constraint predatorConstraintType = new TypeDistanceConstraint("predator vs predator", predatorType, 80);
            // Predators and dangerous animals keep 10 from forests, while forests keep 30 from
            // each other.
            Constraint predatorConstraintClass = new ClassDistanceConstraint("predator vs forest", forestClass, 10);
            Constraint forestConstraintClass = new ClassDistanceConstraint("forest vs forest", forestClass, 30);

    // object constraints
            Constraint avoidGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75);
            Constraint avoidStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75);
            Constraint avoidDeer = new TypeDistanceConstraint("deer vs deer", "deer", 40);
            Constraint avoidDeerGold = new TypeDistanceConstraint("deer vs gold", "gold", 5).SetBufferDistance(10);
            Constraint avoidDeerStone = new TypeDistanceConstraint("deer vs stone", "stone", 5).SetBufferDistance(10);
            Constraint avoidDeerTree = new TypeDistanceConstraint("deer vs tree", "tree", 6).SetBufferDistance(10);
            // Fish keep 30 apart and have no avoidAll rule, so only this and landConstraint shape
            // where they go.
            Constraint avoidFish = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 30);

    // nugget constraints
        Class nuggetClass = new Class("nugget");
        // Nuggets get their own 20 distance from players and keep 80 from each other through
        // nuggetClass, which only the nugget loop joins.
        Constraint avoidNuggetPlayer = new ClassDistanceConstraint("nugget vs player", playerClass, 20);
        Constraint avoidNuggetNugget = new ClassDistanceConstraint("nugget vs nugget", nuggetClass, 80);

    // dangerous constraints
        Constraint avoidDangerousPredator = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60);
        Constraint dangerousPredatorConstraintClass = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10);

    // ********************************
    // Generate NPC islands
    // ********************************

        RandomMap.SetStatusText("", 0.3f);

    // SOUTH ISLAND

            Area sIsland = new Area("south island");
            // The three fixed islands are built before the quest areas and join islandClass, so
            // later areas using avoidIsland or avoidIslandSmall keep away from them.
            sIsland.SetSize(0.075f, 0.075f);
            sIsland.SetBaseHeight(3f);
            sIsland.SetMix(baseMix);
            // Only the south and north islands get an influence segment; the random island is
            // built without one.
            sIsland.AddInfluenceSegment(0.20f, 0.20f, 0.20f, 0.20f);
            sIsland.SetLocation(0.25f, 0.37f);
            sIsland.SetCoherence(0.3f);
            sIsland.SetSmoothDistance(40);
            sIsland.AddToClass(islandClass);
            sIsland.SetObeyWorldCircleConstraint(false);
            sIsland.Build();

    // NORTH ISLAND
            Area nIsland = new Area("north island");
            nIsland.SetSize(0.060f, 0.100f);
            nIsland.SetBaseHeight(3f);
            nIsland.SetMix(baseMix);
            nIsland.AddInfluenceSegment(0.20f, 0.20f, 0.20f, 0.20f);
            // Quest_Area_A is later placed at this same point, 0.6 by 0.7, so it falls on the
            // north island.
            nIsland.SetLocation(0.6f, 0.7f);
            nIsland.SetCoherence(0.3f);
            nIsland.SetSmoothDistance(40);
            nIsland.AddToClass(islandClass);
            nIsland.SetObeyWorldCircleConstraint(false);
            nIsland.Build();

    // RANDOM ISLAND
            Area rIsland = new Area("random island");
            // One size draw is used for both axes, so both get the same fraction between 0.07 and
            // 0.08.
            float randomIslandSize = RandomMap.RandFloat(0.07f, 0.08f);
            rIsland.SetSize(randomIslandSize, randomIslandSize);
            rIsland.SetBaseHeight(3f);
            rIsland.SetMix(baseMix);

    // island placement section
            float randomX = RandomMap.RandFloat(0.300f, 0.300f);
            float randomZ = RandomMap.RandFloat(0.65f, 0.65f);

            rIsland.SetLocation(randomX, randomZ);
            rIsland.SetCoherence(0.3f);
            rIsland.SetSmoothDistance(40);
            rIsland.AddToClass(islandClass);
            rIsland.SetObeyWorldCircleConstraint(false);
            rIsland.Build();

    // ********************************
    // Place players in circle
    // ********************************

        RandomMap.SetPlacementTeam(0);
        // Team 0 and the section 0.580 to 0.670 are set before PlacePlayersCircular(0.38f) so that
        // they apply to that call.
        RandomMap.SetPlacementSection(0.580f, 0.670f);
            RandomMap.PlacePlayersCircular(0.38f);

        // CreatePlayerAreas receives playerClass, the class that avoidPlayer, avoidPlayerFar and
        // avoidNuggetPlayer measure from, so it must run before any step that uses those
        // constraints.
        CreatePlayerAreas(playerClass, 100);

        RandomMap.SetStatusText("", 0.4f);

    // ********************************
    // Place WEG areas
    // ********************************

    // quest area WEG_A
        Area area = new Area("Quest_Area_A");
            // Every quest area is flagged with SetQuest(true) and full coherence 1; A is only 20
            // tiles, B is 150 and the rest are 800.
            area.SetQuest(true);
            area.SetSize(RandomMap.AreaTilesToFraction(20), RandomMap.AreaTilesToFraction(20));
            area.SetLocation(0.6f, 0.7f);
            area.SetCoherence(1f);
            area.AddToClass(questAreaClass);
            area.Build();

    // quest area WEG_B
        area = new Area("Quest_Area_B");
            area.SetQuest(true);
            area.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(150));
            area.SetLocation(randomX, randomZ);
            area.SetCoherence(1f);
            area.AddToClass(questAreaClass);
            area.Build();

        var e_built = false;
        var g_built = false;
        int attemptCount = 0;

        // E and G are retried together: each pass rebuilds only whichever has not yet succeeded,
        // and a success is kept. The loop ends once both Build calls have returned true or after
        // 100 passes; if the cap is reached Main carries on, since the two flags are not read
        // again.
        while (!e_built || !g_built) {
            if (!e_built) {
                var E_Area = new Area("Quest_Area_E");
                    E_Area.SetQuest(true);
                    E_Area.SetSize(RandomMap.AreaTilesToFraction(800), RandomMap.AreaTilesToFraction(800));
                    // E and G have fixed centers close together, 0.5 by 0.3 and 0.55 by 0.35, and
                    // neither is constrained against questAreaClass.
                    E_Area.SetLocation(0.5f, 0.30f);
                    E_Area.SetCoherence(1f);
                    E_Area.AddToClass(questAreaClass);

                    E_Area.AddConstraint(avoidPlayer);
                    E_Area.AddConstraint(avoidIsland);
                e_built = E_Area.Build();
            }

            if (!g_built) {
                var G_Area = new Area("Quest_Area_G");
                    G_Area.SetQuest(true);
                    G_Area.SetSize(RandomMap.AreaTilesToFraction(800), RandomMap.AreaTilesToFraction(800));
                    G_Area.SetLocation(0.55f, 0.35f);
                    G_Area.SetCoherence(1f);
                    G_Area.AddToClass(questAreaClass);

                    G_Area.AddConstraint(avoidPlayer);
                    G_Area.AddConstraint(avoidIsland);
                g_built = G_Area.Build();
            }

            // give up after this many attempts
            attemptCount++;
            if(attemptCount >= 100)
                break;
        }

    // quest area WEG_C
        area = new Area("Quest_Area_C");
            // C and D have no location, so only their constraints steer them; both join
            // islandClass, so D keeps 25 from C and the later small islands keep 12 from both.
            area.SetQuest(true);
            area.SetSize(RandomMap.AreaTilesToFraction(800), RandomMap.AreaTilesToFraction(800));
            area.SetCoherence(1f);
            area.AddToClass(islandClass);
            area.AddToClass(questAreaClass);

            area.AddConstraint(avoidIsland);
            area.AddConstraint(avoidPlayerFar);
        area.Build();

    // quest area WEG_D
        area = new Area("Quest_Area_D");
            area.SetQuest(true);
            area.SetSize(RandomMap.AreaTilesToFraction(800), RandomMap.AreaTilesToFraction(800));
            area.SetCoherence(1f);
            area.AddToClass(islandClass);
            area.AddToClass(questAreaClass);

            area.AddConstraint(avoidIsland);
            area.AddConstraint(avoidPlayerFar);
        area.Build();

    // quest area WEG_F
        area = new Area("Quest_Area_F");
            // F stays out of islandClass and uses the smaller 12 island gap, so it may sit closer
            // to islands than C and D.
            area.SetQuest(true);
            area.SetSize(RandomMap.AreaTilesToFraction(800), RandomMap.AreaTilesToFraction(800));
            area.SetCoherence(1f);
            area.AddToClass(questAreaClass);

            area.AddConstraint(avoidIslandSmall);
            area.AddConstraint(avoidPlayerFar);
        area.Build();

        // Receives questTargetClass, which avoidQuestTarget and avoidQuestTargetFar measure from;
        // most placements after this line use one of them, fish being the exception.
        PlaceExternalObjects(questTargetClass);

        //take care of the custom stuff.
        UtilsGT_Init();

    // ********************************
    // Place objects and resources on player islands
    // ********************************

        RandomMap.SetStatusText("", 0.5f);

        // place the NPC islands
        int isleCount = RandomMap.RandInt(4, 6);
        // isleCount comes from RandInt(4, 6); failCount counts consecutive failures only, because
        // a success resets it. E.g. fail, fail, success, fail leaves it at 1; five failures in a
        // row stop the loop early.
        int failCount = 0;

        for (var i = 0; i < isleCount; i++) {
            var newIsland = new Area("small islands" + i);
                // Failure warnings are off for these areas; failures are counted below instead.
                newIsland.SetWarnFailure(false);
                // Islands range from 1250 to 1650 tiles; avoidQuestArea and avoidQuestTarget keep
                // them off the quest areas and their targets.
                newIsland.SetSize(RandomMap.AreaTilesToFraction(1250), RandomMap.AreaTilesToFraction(1650));
                newIsland.SetBaseHeight(3f);
                newIsland.SetMix(baseMix);
                newIsland.SetCoherence(0.5f);
                newIsland.SetSmoothDistance(40);
                newIsland.AddToClass(islandClass);

                newIsland.AddConstraint(avoidAll);
                newIsland.AddConstraint(avoidIslandSmall);
                newIsland.AddConstraint(avoidQuestArea);
                newIsland.AddConstraint(avoidQuestTarget);
                newIsland.AddConstraint(avoidPlayerFar);

            if (!newIsland.Build())
            {
                failCount++;
                if (failCount >= 5)
                    break;
            }
            else
            {
                failCount = 0;
            }
        }

        RandomMap.SetStatusText("", 0.6f);

        // place the NPC FORESTS
        int forestCount = 60;
        // Up to 60 forests are attempted, with the same reset-on-success counting as the islands
        // but a limit of 10 consecutive failures.
        failCount = 0;

        for (var i = 0; i < forestCount; i++) {

                var newForest = new Area("forest" + i);
                    newForest.SetWarnFailure(false);
                    newForest.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(350));
                    newForest.SetForestType(forestType);
                    newForest.SetForestDensity(0.6f);
                    newForest.SetForestClumpiness(0.4f);
                    newForest.SetForestUnderbrush(0f);
                    newForest.SetMinBlobs(2);
                    newForest.SetMaxBlobs(4);
                    newForest.SetMinBlobDistance(5f);
                    newForest.SetMaxBlobDistance(20f);
                    newForest.SetCoherence(0.5f);
                    newForest.SetSmoothDistance(5);
                    newForest.AddToClass(forestClass);

                    newForest.AddConstraint(avoidAll);
                    newForest.AddConstraint(avoidCliff);
                    newForest.AddConstraint(forestConstraintClass);
                    // The forest keeps 4 from objects of the resource type.
                    newForest.AddConstraint(treeResourceConstraint);
                    newForest.AddConstraint(avoidQuestTarget);
                    newForest.AddConstraint(avoidPlayer);

            if (!newForest.Build())
            {
                failCount++;
                if (failCount >= 10)
                    break;
            }
            else
            {
                failCount = 0;
            }
        }
        RandomMap.SetStatusText("", 0.7f);

        // Five gold and five stone mines per non-Gaia player, e.g. 20 of each with four players,
        // all placed for player 0 within half the map width of the center; avoidGold and
        // avoidStone keep 75 between mines of the same kind.
        var numExtraGoldMines = 5 * cNumberNonGaiaPlayers;
        var extraGold = new ObjectDef("GoldMine");
            extraGold.AddItem("MineGold", 1);
            extraGold.SetMinDistance(0);
            extraGold.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
            extraGold.AddConstraint(avoidAll);
            extraGold.AddConstraint(avoidWater);
            extraGold.AddConstraint(avoidCliff);
            extraGold.AddConstraint(avoidPlayer);
            extraGold.AddConstraint(avoidQuestTarget);
            extraGold.AddConstraint(avoidGold);
            extraGold.PlaceAtLoc(0, 0.5f, 0.5f, numExtraGoldMines);

        var numExtraStoneMines = 5 * cNumberNonGaiaPlayers;
        var extraStone = new ObjectDef("StoneMine");
            extraStone.AddItem("MineStone", 1);
            extraStone.SetMinDistance(0);
            extraStone.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
            extraStone.AddConstraint(avoidAll);
            extraStone.AddConstraint(avoidWater);
            extraStone.AddConstraint(avoidCliff);
            extraStone.AddConstraint(avoidPlayer);
            extraStone.AddConstraint(avoidQuestTarget);
            extraStone.AddConstraint(avoidStone);
            extraStone.PlaceAtLoc(0, 0.5f, 0.5f, numExtraStoneMines);

        RandomMap.SetStatusText("", 0.8f);

        // place deer hunting
        var deerClusterCount = RandomMap.RandInt(6, 8);
        // deerClusterCount is drawn once and used for every cluster. The loop starts at 1, so it
        // places 6 * cNumberPlayers - 1 areas, e.g. 17 for three players, and it counts
        // cNumberPlayers rather than cNumberNonGaiaPlayers.
        for (int i = 1; i < 6*cNumberPlayers; i++) {
            var deerClusterArea = new DeerHuntingArea(region, deerClusterCount);
                deerClusterArea.MainArea.AddConstraint(avoidPlayer);
                deerClusterArea.MainArea.AddConstraint(avoidQuestTarget);
                deerClusterArea.MainArea.AddConstraint(avoidWater);
                deerClusterArea.MainArea.AddConstraint(avoidCliff);
                deerClusterArea.MainArea.AddConstraint(avoidDeer);
                deerClusterArea.MainArea.AddConstraint(avoidDeerGold);
                deerClusterArea.MainArea.AddConstraint(avoidDeerStone);
                deerClusterArea.MainArea.AddConstraint(avoidDeerTree);
                deerClusterArea.Place();
        }

        // place meat
        var predatorsInHerds = new ObjectDef("predator");
            // The herd size is drawn once from 1 to suggestedPredatorNum, so every herd placed
            // below gets the same count.
            predatorsInHerds.AddItem(predatorType, RandomMap.RandInt(1, suggestedPredatorNum), 4);
            predatorsInHerds.SetMinDistance(0);
            predatorsInHerds.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
            predatorsInHerds.AddConstraint(avoidAll);
            predatorsInHerds.AddConstraint(avoidWater);
            predatorsInHerds.AddConstraint(predatorConstraintType);
            predatorsInHerds.AddConstraint(predatorConstraintClass);
            predatorsInHerds.AddConstraint(avoidPlayerFar);
            predatorsInHerds.AddConstraint(avoidQuestTargetFar);
            // 2 * majorPolises herds are requested: 2 on small maps, 4 by default and 8 on large
            // ones.
            predatorsInHerds.PlaceAtLoc(0, 0.5f, 0.5f, 2 * majorPolises);

        var dangerousAnimalsInHerds = new ObjectDef("dangerous");
            dangerousAnimalsInHerds.AddItem(dangerousType, suggestedDangerousTypeNum, 4);
            dangerousAnimalsInHerds.SetMinDistance(0);
            dangerousAnimalsInHerds.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
            dangerousAnimalsInHerds.AddConstraint(avoidAll);
            dangerousAnimalsInHerds.AddConstraint(avoidPlayerFar);
            dangerousAnimalsInHerds.AddConstraint(avoidDangerousPredator);
            dangerousAnimalsInHerds.AddConstraint(dangerousPredatorConstraintClass);
            dangerousAnimalsInHerds.AddConstraint(avoidQuestTarget);
        // place packs depending on map size
        for (int i = 1; i < 3 * majorPolises; i++)
        {
            // Starting the loop at 1 gives 3 * majorPolises - 1 single placements: 2 on small
            // maps, 5 by default and 11 on large ones.
            dangerousAnimalsInHerds.PlaceAtLoc(0, 0.5f, 0.5f, 1);
        }

        var fish = new ObjectDef("fish");
            fish.AddItem("Resource_Fish");
            fish.SetMinDistance(0);
            fish.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
            fish.AddConstraint(avoidFish);
            fish.AddConstraint(landConstraint);
            // Twenty fish, a fixed count regardless of player number or map size.
            fish.PlaceAtLoc(0, 0.5f, 0.5f, 20);

        // Nugget cluster
        var clusterCount = RandomMap.RandInt(3, 5);

        for (var i = 0; i < clusterCount; i++) {
            var nugget = new Nugget(i);
            // A Nugget whose IsValid returns false is skipped without a retry, so fewer than
            // clusterCount may be placed; each valid one is placed singly from the map center.
            if (nugget.IsValid())
            {
                nugget.SetMinDistance(0);
                nugget.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
                nugget.AddToClass(nuggetClass);
                nugget.AddConstraint(avoidNuggetPlayer);
                nugget.AddConstraint(avoidWater);
                nugget.AddConstraint(avoidNuggetNugget);
                nugget.AddConstraint(avoidQuestTarget);
                nugget.PlaceAtLoc(0, 0.5f, 0.5f, 1);
            }
        }

        RandomMap.SetStatusText("", 1.0f);
    }

    /// <summary>
    /// Builds one camp: places strFactoryUnit inside spawnArea, then sets up a looping spawn
    /// trigger that deploys strDeployUnit at the factory's position into the deploy army, and
    /// returns that trigger's index. A null area or empty factory unit returns -1 at once, before
    /// any army is created or the camp index moves.
    /// </summary>
    private int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay,
        float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist,
        float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar,
        int MaintainCount, int nPredefinedArmyID)
    {
        if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float nX = 0f;
        float nZ = 0f;

        string camp = "UtilsCA_CAMPA_";
        string deploy_success = "true";

        string deployStr = null;

        int attackMoveTrigger = -1;
        int triggerLoop = -1;
        int armyIDSpawn = -1;

        // A caller-supplied id other than -1 is used as is; only -1 creates a new deploy army
        // named after this camp.
        int armyIDDeploy = nPredefinedArmyID;

        if (armyIDDeploy == -1)
        {
            armyIDDeploy = RandomMap.CreateArmy(playerID, camp + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        ///////////////////////////////////////////////
        // ObjectDef factoryDef
        //
        // A factory structure
        ///////////////////////////////////////////////
        ObjectDef factoryDef = new ObjectDef( camp + m_CurrentCampIndex + "_FACTORY" );
        factoryDef.AddItem( strFactoryUnit, 1); // There is 1 of this item
        factoryDef.AddToClass( cSpawnerClass);

        // Each extra constraint is added only for a positive distance, so 0 or a negative value
        // leaves the factory without it.
        if (nEdgeDist > 0.0f)
        {
            Constraint edgeConstraint = new EdgeDistanceConstraint( camp + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            factoryDef.AddConstraint( edgeConstraint );
        }

        if (nClassDist > 0.0f)
        {
            Constraint classConstraint = new ClassDistanceConstraint( camp + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist); //but also, avoid previous camps and misc stuff that's nearby

            factoryDef.AddConstraint( classConstraint );
        }

        factoryDef.PlaceInArea( playerID, spawnArea, 1);

        // The factory's placed position becomes the deploy point string, which both the spawn
        // condition and the deploy effect use.
        RandomMap.GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out nX, out nZ);
        deployStr = RandomMap.GetTriggerLocationString(nX, nZ);

        // create the trigger for checking the army and deployment
        armyIDSpawn = RandomMap.CreateArmy(playerID, camp + m_CurrentCampIndex + "_ARMY_SPAWN");
        // The spawn army holds the factory placed above; the spawn trigger checks this army's
        // distance to the deploy point.
        RandomMap.AddUnitsToArmy(playerID, armyIDSpawn, factoryDef.mID);

        ///////////////////////////////////////////////
        // Add the camp into the camp group.
        ///////////////////////////////////////////////
        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            // The grouping is placed at the factory's position shifted by offsetX and offsetZ.
            UtilsAH_AddGrouping(playerID, strCampGrouping, nX + offsetX, nZ + offsetZ, camp, m_CurrentCampIndex, bRotate);
        }

        ///////////////////////////////////////////////
        // Setup attack move trigger
        ///////////////////////////////////////////////
        if (!string.IsNullOrEmpty(strTargetLoc))
        {
            // With bForceArmy a looping trigger on a 19 timer re-issues the move; its index is
            // handed to the move effect below, otherwise -1 is passed.
            if (bForceArmy)
            {
                triggerLoop = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                    TriggerCondition_Timer(19);
                    TriggerEffect_ArmyMove(playerID, armyIDDeploy, strTargetLoc, "true");
            }

            // The move trigger has no condition of its own; the spawn trigger fires it after each
            // deploy.
            attackMoveTrigger = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
                TriggerEffect_ArmyMove(playerID, armyIDDeploy, strTargetLoc, "true", triggerLoop);
        }


        ///////////////////////////////////////////////
        // Create a trigger to reinforce army
        ///////////////////////////////////////////////

        // Activate this trigger when the game starts and loop.
        int triggerIndex = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        // The spawn trigger is given, in order: the interval timer, the factory army within 10 of
        // the deploy point, fewer than MaintainCount units when MaintainCount is positive,
        // strReqQuestVar at 0 when given, population under m_MaxPopAllowed, and ATTACK_COMPLETE at
        // 0.
        TriggerCondition_Timer(nSpawnInterval);

        if (armyIDSpawn > -1)
        {
            TriggerCondition_ArmyDistanceToPoint(playerID, armyIDSpawn, deployStr, "<", 10);
        }

        if (MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Each firing deploys one strDeployUnit at the factory point, then fires the move trigger
        // when one exists.
        TriggerEffect_ArmyDeploy(playerID, armyIDDeploy, strDeployUnit, deployStr, 1, deploy_success);
        if (attackMoveTrigger > -1)
        {
            TriggerEffect_FireEvent(attackMoveTrigger);
        }

        // With a positive delay the spawn trigger is switched inactive while it is still the
        // trigger being built, and a start trigger fires it after nStartDelay; with zero or less
        // it is left active.
        if (nStartDelay > 0.0f)
        {
            RandomMap.SetTriggerActive(false);
            CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_START", true, false);
                TriggerCondition_Timer(nStartDelay);
                TriggerEffect_FireEvent(triggerIndex);
        }

        // Advanced only on this path, so the next camp's names start one higher, e.g. 1001 then
        // 1002.
        m_CurrentCampIndex = m_CurrentCampIndex + 1;

        return triggerIndex;
    }

    /// <summary>
    /// Like Core_MakeCampInArea but aimed at a map-fraction point: the factory is optional and is
    /// placed around locX, locZ between minFactoryDistance and maxFactoryDistance with any caller
    /// constraints, and the looping move uses nLoopDelay instead of 19. There is no early return,
    /// so every call creates triggers and advances the camp index.
    /// </summary>
    private int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay,
        float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX, float locZ,
        string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount,
        List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float nX = 0f;
        float nZ = 0f;

        // local variables used only in this function
        string camp = "UtilsCA_CAMPL_";
        string deploy_success = "true";

        string deployStr = null;

        int attackMoveTrigger = -1;
        int triggerLoop = -1;
        int armyIDSpawn = -1;

        int armyIDDeploy = nPredefinedArmyID;

        if (armyIDDeploy == -1)
        {
            armyIDDeploy = RandomMap.CreateArmy(playerID, camp + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        if (!string.IsNullOrEmpty(strFactoryUnit))
        {
            ///////////////////////////////////////////////
            // ObjectDef factoryDef
            //
            // A factory structure
            ///////////////////////////////////////////////
            ObjectDef factoryDef = new ObjectDef( camp + m_CurrentCampIndex + "_FACTORY" );
            factoryDef.AddItem( strFactoryUnit, 1); // There is 1 of this item

            factoryDef.SetMinDistance(minFactoryDistance);
            factoryDef.SetMaxDistance(maxFactoryDistance);

            factoryDef.AddToClass( cSpawnerClass);

            // A null list is skipped, leaving the factory with only its distance limits.
            if (factoryConstraints != null)
            {
                foreach (var constraint in factoryConstraints)
                {
                    factoryDef.AddConstraint(constraint);
                }
            }

            factoryDef.PlaceAtLoc( playerID, locX, locZ, 1);

            RandomMap.GetUnitPosition(factoryDef.GetUnitPlacedOfPlayer(playerID), out nX, out nZ);
            deployStr = RandomMap.GetTriggerLocationString(nX, nZ);

            // create the trigger for checking the army and deployment
            armyIDSpawn = RandomMap.CreateArmy(playerID, camp + m_CurrentCampIndex + "_ARMY_SPAWN");
            RandomMap.AddUnitsToArmy(playerID, armyIDSpawn, factoryDef.mID);
        }
        else
        {
            // Without a factory there is no spawn army, so armyIDSpawn stays -1 and the distance
            // condition is left off; the deploy point is the location itself, converted from
            // fractions to meters.
            nX = RandomMap.XFractionToMeters(locX);
            nZ = RandomMap.ZFractionToMeters(locZ);
            deployStr = RandomMap.GetTriggerLocationString(nX, nZ);
        }

        ///////////////////////////////////////////////
        // Add the camp into the camp group.
        ///////////////////////////////////////////////
        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, nX + offsetX, nZ + offsetZ, camp, m_CurrentCampIndex, bRotate);
        }

        ///////////////////////////////////////////////
        // Setup attack move trigger
        ///////////////////////////////////////////////
        if (!string.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                triggerLoop = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                    TriggerCondition_Timer(nLoopDelay);
                    TriggerEffect_ArmyMove(playerID, armyIDDeploy, strTargetLoc, "true");
            }

            attackMoveTrigger = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
                TriggerEffect_ArmyMove(playerID, armyIDDeploy, strTargetLoc, "true", triggerLoop);
        }

        ///////////////////////////////////////////////
        // Create a trigger to reinforce army
        ///////////////////////////////////////////////

        // Activate this trigger when the game starts and loop.
        int triggerIndex = CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Spawn intervals of 5 or less set trigger priority 4; longer ones keep whatever priority
        // the trigger was created with.
        if (nSpawnInterval <= 5.0f)
        {
            RandomMap.SetTriggerPriority(4);
        }

        TriggerCondition_Timer(nSpawnInterval);

        if (armyIDSpawn > -1)
        {
            TriggerCondition_ArmyDistanceToPoint(playerID, armyIDSpawn, deployStr, "<", 10);
        }

        if (MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }

        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        TriggerEffect_ArmyDeploy(playerID, armyIDDeploy, strDeployUnit, deployStr, 1, deploy_success);
        if (attackMoveTrigger > -1)
        {
            TriggerEffect_FireEvent(attackMoveTrigger);
        }

        // Same delayed start as the in-area camp: the spawn trigger is deactivated and a start
        // trigger fires it after nStartDelay.
        if (nStartDelay > 0.0f)
        {
            RandomMap.SetTriggerActive(false);
            CreateTrigger(camp + m_CurrentCampIndex + "_TRIGGER_START", true, false);
                TriggerCondition_Timer(nStartDelay);
                TriggerEffect_FireEvent(triggerIndex);
        }

        m_CurrentCampIndex = m_CurrentCampIndex + 1;

        return triggerIndex;
    }
}
