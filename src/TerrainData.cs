
    /// <summary>
    /// One terrain of the terrain picker: its water, land mix, forest and region.
    /// </summary>
    public class TerrainData {

        public string waterType;
        public string baseMix;
        public string forestType;
        public TerrainPickerRegionType region;

    public TerrainData(string strWaterType, string strBaseMix, string strForestType, TerrainPickerRegionType region)
    {
        waterType = strWaterType;
        baseMix = strBaseMix;
        forestType = strForestType;
        this.region = region;
    }
}
