
    public partial class RMScript : RandomMap {

#region Terrain picker variables

        private string waterType;
        private string baseMix;
        private string forestType;
        private TerrainPickerRegionType region;

        private string predatorType;
        private int suggestedPredatorNum;
        private string dangerousType;
        private int suggestedDangerousTypeNum;

#endregion

    /// <summary>
    /// Fills the terrain picker with the map's terrain and its region's animals.
    /// </summary>
    public RMScript()
    {
        terrainList["Greek Isles"] = new TerrainData("Mediterranean Sea", "Greek Grass", "Greek Forest", TerrainPickerRegionType.Mediterranean);
        animalList[TerrainPickerRegionType.Mediterranean] = new AnimalCollective("Wolf", 3, "Bear", 2);
    }

    /// <summary>
    /// Picks the terrain strTerrain, and the animals of its region.
    /// </summary>
    private void GetTerrain(string strTerrain)
    {
        TerrainData terrain = terrainList[strTerrain];
        waterType = terrain.waterType;
        baseMix = terrain.baseMix;
        forestType = terrain.forestType;
        region = terrain.region;

        AnimalCollective animals = animalList[region];
        predatorType = animals.predatorType;
        suggestedPredatorNum = animals.suggestedPredatorNum;
        dangerousType = animals.dangerousType;
        suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
    }

    /// <summary>
    /// Builds a land area of nTiles at each non-Gaia player's place, in cPlayerClass.
    /// </summary>
    private void CreatePlayerAreas(Class cPlayerClass, int nTiles)
    {
        for (int i = 1; i <= cNumberNonGaiaPlayers; i++)
        {
            Area playerArea = new Area("player area " + i);
            playerArea.SetSize(RandomMap.AreaTilesToFraction(nTiles), RandomMap.AreaTilesToFraction(nTiles));
            playerArea.SetLocPlayer(i);
            playerArea.SetBaseHeight(3f);
            playerArea.SetMix(baseMix);
            playerArea.SetCoherence(0.3f);
            playerArea.SetSmoothDistance(40);
            playerArea.AddToClass(cPlayerClass);
            playerArea.Build();
        }
    }
}
