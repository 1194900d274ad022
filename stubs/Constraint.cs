// Stand-in for the game engine's random map API: constraints are kept by name and not evaluated.

    public abstract class Constraint {

        public string name;
        public int bufferDistance;

        protected Constraint(string strName) { name = strName; }

    public Constraint SetBufferDistance(int nDistance)
    {
        bufferDistance = nDistance;
        return this;
    }
}

    public class ClassDistanceConstraint : Constraint {
        /// <summary>
        /// The class and distance are dropped here, as are the terrain, type, area and distance in
        /// the constructors below, so a constraint keeps only its name and buffer; the engine's
        /// constraints act on these arguments when placing.
        /// </summary>
        public ClassDistanceConstraint(string strName, Class cClass, float nDistance) : base(strName) { }
}

    public class TerrainDistanceConstraint : Constraint {
        public TerrainDistanceConstraint(string strName, string strTerrain, bool bPassable, float nDistance) : base(strName) { }
}

    public class TypeDistanceConstraint : Constraint {
        public TypeDistanceConstraint(string strName, string strType, float nDistance) : base(strName) { }
}

    public class EdgeDistanceConstraint : Constraint {
        public EdgeDistanceConstraint(string strName, Area area, float nDistance) : base(strName) { }
}
