// Stand-in for the game engine's random map API: it records what the script asks for and
// builds no real map.
using System;
using System.Collections.Generic;
using static System.FormattableString;

    public enum ElevationType { ELEVATION_MAP_DEFAULT }

    public abstract class RandomMap {

        public static string questMapSize;
        public static int cNumberNonGaiaPlayers;
        public static int cNumberPlayers;

        public static int MapX, MapZ;
        public static string MapType, WaterType;
        public static float Progress;
        public static ElevationType Elevation;
        public static float ElevationScale, ElevationHeight, ElevationDetail, WaterMin, WaterMax;
        public static int ElevationOctaves, PlacementTeam;
        public static float SectionFrom, SectionTo;
        public static float[] PlayerX, PlayerZ;
        public static Dictionary<int, int> PlayerLevels = new Dictionary<int, int>();
        public static List<(string unit, string area)> ExternalObjects = new List<(string, string)>();
        public static List<Area> Areas = new List<Area>();
        public static List<Placement> Placements = new List<Placement>();
        public static List<Army> Armies = new List<Army>();
        public static List<Grouping> Groupings = new List<Grouping>();
        public static Dictionary<string, int> QuestVars = new Dictionary<string, int>();
        public static List<Trigger> Triggers = new List<Trigger>();

        private static Random m_Random = new Random(1);

        public record Placement(ObjectDef def, int playerID, float x, float z);
        public record Army(int playerID, string name, List<int> objectDefIDs);
        public record Grouping(string name, string grouping, int playerID, float x, float z, float rotation, Class groupingClass);

        public class Trigger {
            public string name;
            public bool active, runImmediately, loop;
            public int priority;
            public List<string> conditions = new List<string>();
            public List<string> effects = new List<string>();
        }

        public abstract void Main();

    /// <summary>
    /// Forgets the last map and seeds the random numbers: the host calls this before each map.
    /// </summary>
    public static void NewMap(int nSeed)
    {
        m_Random = new Random(nSeed);
        PlayerLevels.Clear();
        ExternalObjects.Clear();
        Areas.Clear();
        Placements.Clear();
        Armies.Clear();
        Groupings.Clear();
        QuestVars.Clear();
        Triggers.Clear();
        MapType = WaterType = null;
        PlayerX = PlayerZ = null;
        Progress = 0f;
    }

    /// <summary>
    /// The text is dropped and only the progress is kept for Print, where the engine shows the text
    /// while the map loads.
    /// </summary>
    public static void SetStatusText(string strText, float nProgress) { Progress = nProgress; }

    public static void Info(string strText) { Console.WriteLine(strText); }

    public static void SetMapSize(int nX, int nZ) { MapX = nX; MapZ = nZ; }

    public static void SetMapElevationParameters(ElevationType type, float nScale, int nOctaves, float nDetail, float nHeight)
    {
        Elevation = type;
        ElevationScale = nScale;
        ElevationOctaves = nOctaves;
        ElevationDetail = nDetail;
        ElevationHeight = nHeight;
    }

    public static void InitializeAsWater(string strWaterType, float nMin, float nMax)
    {
        WaterType = strWaterType;
        WaterMin = nMin;
        WaterMax = nMax;
    }

    public static void SetMapType(string strType) { MapType = strType; }

    /// <summary>
    /// A random float from nMin to nMax, both ends included.
    /// </summary>
    public static float RandFloat(float nMin, float nMax)
    {
        return (float) (nMin + (nMax - nMin) * (m_Random.Next(int.MaxValue) / (double) (int.MaxValue - 1)));
    }

    /// <summary>
    /// A random int from nMin to nMax, both ends included.
    /// </summary>
    public static int RandInt(int nMin, int nMax) { return m_Random.Next(nMin, nMax + 1); }

    /// <summary>
    /// A tile is 2 m by 2 m.
    /// </summary>
    public static float AreaTilesToFraction(int nTiles) { return nTiles / ((MapX / 2f) * (MapZ / 2f)); }

    public static float XFractionToMeters(float nFraction) { return nFraction * MapX; }

    public static float ZFractionToMeters(float nFraction) { return nFraction * MapZ; }

    public static int GetPlayerLevel(int playerID) { return PlayerLevels[playerID]; }

    public static void SetPlacementTeam(int nTeam) { PlacementTeam = nTeam; }

    public static void SetPlacementSection(float nFrom, float nTo)
    {
        SectionFrom = nFrom;
        SectionTo = nTo;
    }

    /// <summary>
    /// Spreads players 1 to cNumberNonGaiaPlayers evenly over the placement section (fractions of
    /// a whole turn) of a circle of radius nRadius around the map centre.
    /// </summary>
    public static void PlacePlayersCircular(float nRadius)
    {
        PlayerX = new float[cNumberPlayers];
        PlayerZ = new float[cNumberPlayers];
        for (int i = 1; i < cNumberPlayers; i++)
        {
            double angle = 2 * Math.PI * (SectionFrom + (SectionTo - SectionFrom) * (i - 0.5) / cNumberNonGaiaPlayers);
            PlayerX[i] = (float) (0.5 + nRadius * Math.Cos(angle));
            PlayerZ[i] = (float) (0.5 + nRadius * Math.Sin(angle));
        }
    }

    public static int CreateArmy(int playerID, string strName)
    {
        Armies.Add(new Army(playerID, strName, new List<int>()));
        return Armies.Count - 1;
    }

    public static void AddUnitsToArmy(int playerID, int armyID, int objectDefID) { Armies[armyID].objectDefIDs.Add(objectDefID); }

    /// <summary>
    /// A unit's id is its placement's index, and its position is in metres.
    /// </summary>
    public static void GetUnitPosition(int unitID, out float nX, out float nZ)
    {
        nX = Placements[unitID].x;
        nZ = Placements[unitID].z;
    }

    public static string GetTriggerLocationString(float nX, float nZ) { return Invariant($"{nX:0.##},{nZ:0.##}"); }

    /// <summary>
    /// Places the quest's own objects that the host handed in, each in its quest area where that
    /// area was built.
    /// </summary>
    public static void PlaceExternalObjects(Class cClass)
    {
        foreach (var (unit, areaName) in ExternalObjects)
        {
            Area area = Areas.Find(a => a.name == areaName);
            if (area != null)
            {
                ObjectDef def = new ObjectDef(unit);
                def.AddItem(unit);
                def.AddToClass(cClass);
                def.PlaceInArea(0, area, 1);
            }
        }
    }

    public static void SetQuestVar(string strName, int nValue) { QuestVars[strName] = nValue; }

    public static void PlaceGrouping(string strName, string strGrouping, int playerID, float nX, float nZ, float nRotation, Class groupingClass)
    {
        Groupings.Add(new Grouping(strName, strGrouping, playerID, nX, nZ, nRotation, groupingClass));
    }

    public static int CreateTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop = false)
    {
        Triggers.Add(new Trigger { name = strName, active = bActive, runImmediately = bRunImmediately, loop = bLoop });
        return Triggers.Count - 1;
    }

    public static void SetTriggerActive(bool bActive) { Triggers[^1].active = bActive; }

    public static void SetTriggerPriority(int nPriority) { Triggers[^1].priority = nPriority; }

    public static void TriggerCondition_Timer(float nSeconds) { Triggers[^1].conditions.Add(Invariant($"Timer({nSeconds})")); }

    public static void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string strLocation, string strOp, int nDistance)
    {
        Triggers[^1].conditions.Add($"ArmyDistanceToPoint({playerID}, {armyID}, {strLocation}, {strOp}, {nDistance})");
    }

    public static void TriggerCondition_PlayerUnitCount(int playerID, string strUnit, string strOp, int nCount)
    {
        Triggers[^1].conditions.Add($"PlayerUnitCount({playerID}, {strUnit}, {strOp}, {nCount})");
    }

    public static void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int nValue)
    {
        Triggers[^1].conditions.Add($"QuestVarCheck({strQuestVar}, {strOp}, {nValue})");
    }

    public static void TriggerCondition_PlayerPopulation(int playerID, string strOp, int nPopulation)
    {
        Triggers[^1].conditions.Add($"PlayerPopulation({playerID}, {strOp}, {nPopulation})");
    }

    public static void TriggerEffect_ArmyDeploy(int playerID, int armyID, string strUnit, string strLocation, int nCount, string strSuccess)
    {
        Triggers[^1].effects.Add($"ArmyDeploy({playerID}, {armyID}, {strUnit}, {strLocation}, {nCount}, {strSuccess})");
    }

    /// <summary>
    /// A loop trigger of 0 or more is fired along with the move.
    /// </summary>
    public static void TriggerEffect_ArmyMove(int playerID, int armyID, string strLocation, string strAttackMove, int loopTriggerID = -1)
    {
        Triggers[^1].effects.Add($"ArmyMove({playerID}, {armyID}, {strLocation}, {strAttackMove})");
        if (loopTriggerID >= 0)
        {
            TriggerEffect_FireEvent(loopTriggerID);
        }
    }

    public static void TriggerEffect_FireEvent(int triggerID) { Triggers[^1].effects.Add($"FireEvent({triggerID})"); }

    public static void TriggerEffect_SetNuggetStats(float nHp, float nMeleeDps, float nRangedDps)
    {
        Triggers[^1].effects.Add(Invariant($"SetNuggetStats({nHp}, {nMeleeDps}, {nRangedDps})"));
    }
}
