
    public partial class RMScript : RandomMap {

    /// <summary>
    /// Places the grouping strGrouping for the player at (nX, nZ) in metres, in
    /// playerGroupingClass, turned at random when bRotate is set.
    /// </summary>
    private void UtilsAH_AddGrouping(int playerID, string strGrouping, float nX, float nZ, string strCamp, int nCampIndex, bool bRotate)
    {
        float rotation = bRotate ? RandomMap.RandFloat(0f, 360f) : 0f;
        RandomMap.PlaceGrouping(strCamp + nCampIndex + "_GROUPING_" + m_CurrentGroupIndex, strGrouping, playerID, nX, nZ, rotation, playerGroupingClass);

        m_CurrentGroupIndex = m_CurrentGroupIndex + 1;
    }
}
