// Stand-in for the game engine's random map API: an object definition records where it is placed
// and builds no real units.
using System;
using System.Collections.Generic;

    public class ObjectDef {

        private static int m_NextID = 1;

        public int mID;
        public string name;
        public List<(string unit, int count, float clusterDistance)> items = new List<(string, int, float)>();
        public float minDistance, maxDistance;
        public List<Class> classes = new List<Class>();
        public List<Constraint> constraints = new List<Constraint>();

        private Dictionary<int, int> m_LastUnitOfPlayer = new Dictionary<int, int>();

        public ObjectDef(string strName)
        {
            name = strName;
            mID = m_NextID++;
        }

    public void AddItem(string strUnit, int nCount = 1, float nClusterDistance = 0) { items.Add((strUnit, nCount, nClusterDistance)); }

    public void SetMinDistance(float nDistance) { minDistance = nDistance; }

    public void SetMaxDistance(float nDistance) { maxDistance = nDistance; }

    public void AddToClass(Class cClass) { classes.Add(cClass); }

    public void AddConstraint(Constraint constraint) { constraints.Add(constraint); }

    /// <summary>
    /// Places nCount of this object around (nX, nZ) in map fractions, each at a random point
    /// between the min and max distance in metres.
    /// </summary>
    public void PlaceAtLoc(int playerID, float nX, float nZ, int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            double angle = RandomMap.RandFloat(0f, (float) (2 * Math.PI));
            float distance = RandomMap.RandFloat(minDistance, maxDistance);
            Place(playerID, (float) (RandomMap.XFractionToMeters(nX) + distance * Math.Cos(angle)),
                (float) (RandomMap.ZFractionToMeters(nZ) + distance * Math.Sin(angle)));
        }
    }

    public void PlaceInArea(int playerID, Area area, int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            Place(playerID, RandomMap.XFractionToMeters(area.locX), RandomMap.ZFractionToMeters(area.locZ));
        }
    }

    public int GetUnitPlacedOfPlayer(int playerID) { return m_LastUnitOfPlayer[playerID]; }

    private void Place(int playerID, float nX, float nZ)
    {
        m_LastUnitOfPlayer[playerID] = RandomMap.Placements.Count;
        RandomMap.Placements.Add(new RandomMap.Placement(this, playerID, nX, nZ));
    }
}
