
    /// <summary>
    /// The regions that the terrain picker knows. A region picks the map's animals.
    /// </summary>
    public enum TerrainPickerRegionType {
        Mediterranean
}
