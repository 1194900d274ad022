
    /// <summary>
    /// A small hunting area with one herd of the region's deer in it. The caller adds its
    /// constraints to MainArea before Place().
    /// </summary>
    public class DeerHuntingArea {

        private static int m_CurrentAreaIndex = 1;

        public Area MainArea;

        private string m_DeerType;
        private int m_DeerCount;
        private int m_AreaIndex;

    public DeerHuntingArea(TerrainPickerRegionType region, int deerCount)
    {
        m_AreaIndex = m_CurrentAreaIndex;
        m_CurrentAreaIndex = m_CurrentAreaIndex + 1;

        MainArea = new Area("deer hunting area " + m_AreaIndex);
        MainArea.SetSize(RandomMap.AreaTilesToFraction(50), RandomMap.AreaTilesToFraction(50));

        switch (region)
        {
            case TerrainPickerRegionType.Mediterranean:
                m_DeerType = "Deer";
                break;
        }
        m_DeerCount = deerCount;
    }

    /// <summary>
    /// Builds MainArea and, when it is built, places the herd for Gaia in it.
    /// </summary>
    public void Place()
    {
        if (MainArea.Build())
        {
            ObjectDef deer = new ObjectDef("deer " + m_AreaIndex);
            deer.AddItem(m_DeerType, m_DeerCount);
            deer.PlaceInArea(0, MainArea, 1);
        }
    }
}
