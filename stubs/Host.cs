// Stand-in for the game engine's host: it starts a map with the settings given, runs the script
// and prints what the script asked for. It builds no real map.
using System;
using System.Linq;
using static System.FormattableString;

    public static class Host {

    /// <summary>
    /// Arguments: map size setting, non-Gaia players, their level, seed. Missing ones default to
    /// Default, 2, 20 and 1.
    /// </summary>
    public static void Main(string[] args)
    {
        StartMap(args.Length > 0 ? args[0] : "Default", args.Length > 1 ? int.Parse(args[1]) : 2,
            args.Length > 2 ? int.Parse(args[2]) : 20, args.Length > 3 ? int.Parse(args[3]) : 1);
        Print();
    }

    /// <summary>
    /// Starts a new map, sets the settings and the players' levels, hands in the quest's targets,
    /// and runs the script.
    /// </summary>
    public static RMScript StartMap(string strMapSize, int nPlayers, int nLevel, int nSeed)
    {
        RandomMap.NewMap(nSeed);
        RandomMap.questMapSize = strMapSize;
        RandomMap.cNumberNonGaiaPlayers = nPlayers;
        RandomMap.cNumberPlayers = nPlayers + 1;
        for (int i = 1; i <= nPlayers; i++)
        {
            RandomMap.PlayerLevels[i] = nLevel;
        }
        foreach (char letter in "ABCDEFG")
        {
            RandomMap.ExternalObjects.Add(("Quest_Target", "Quest_Area_" + letter));
        }
        var script = new RMScript();
        script.Main();
        return script;
    }

    public static void Print()
    {
        Console.WriteLine($"map: {RandomMap.MapX} m x {RandomMap.MapZ} m, type {RandomMap.MapType}, water {RandomMap.WaterType}");
        for (int i = 1; i < RandomMap.cNumberPlayers; i++)
        {
            Console.WriteLine(Invariant($"player {i} (level {RandomMap.PlayerLevels[i]}) at {RandomMap.PlayerX[i]:0.###}, {RandomMap.PlayerZ[i]:0.###}"));
        }
        foreach (var area in RandomMap.Areas)
        {
            Console.WriteLine(Invariant($"area {area.name} at {area.locX:0.###}, {area.locZ:0.###} size {area.minSize:0.####}-{area.maxSize:0.####} ")
                + (area.forestType != null ? "forest " + area.forestType : "mix " + area.mix) + " smooth " + area.smoothDistance
                + " classes [" + string.Join(", ", area.classes.Select(c => c.name)) + "]");
        }
        foreach (var placement in RandomMap.Placements)
        {
            Console.WriteLine(Invariant($"place {placement.def.name} [") + string.Join(", ", placement.def.items.Select(item => item.count + " " + item.unit))
                + Invariant($"] player {placement.playerID} at {placement.x:0.#}, {placement.z:0.#} m"));
        }
        foreach (var army in RandomMap.Armies)
        {
            Console.WriteLine($"army {army.name} player {army.playerID} objects [{string.Join(", ", army.objectDefIDs)}]");
        }
        foreach (var grouping in RandomMap.Groupings)
        {
            Console.WriteLine(Invariant($"grouping {grouping.name} ({grouping.grouping}) player {grouping.playerID} at {grouping.x:0.#}, {grouping.z:0.#} m turned {grouping.rotation:0.#}"));
        }
        foreach (var questVar in RandomMap.QuestVars)
        {
            Console.WriteLine($"quest var {questVar.Key} = {questVar.Value}");
        }
        for (int i = 0; i < RandomMap.Triggers.Count; i++)
        {
            var trigger = RandomMap.Triggers[i];
            Console.WriteLine($"trigger {i} {trigger.name} active={trigger.active} runImmediately={trigger.runImmediately} loop={trigger.loop} priority={trigger.priority}");
            trigger.conditions.ForEach(condition => Console.WriteLine("  if " + condition));
            trigger.effects.ForEach(effect => Console.WriteLine("  do " + effect));
        }
        Console.WriteLine(Invariant($"progress {RandomMap.Progress}"));
    }
}
