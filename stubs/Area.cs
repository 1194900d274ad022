// Stand-in for the game engine's random map API: an area keeps what the script sets on it and
// builds no real terrain.
using System.Collections.Generic;

    public class Area {

        public string name;
        public float minSize, maxSize, baseHeight, coherence;
        public int smoothDistance;
        public string mix, forestType;
        public bool quest, hasLocation, warnFailure = true, obeyWorldCircle = true;
        public float locX, locZ;
        public List<float[]> influenceSegments = new List<float[]>();
        public List<Class> classes = new List<Class>();
        public List<Constraint> constraints = new List<Constraint>();
        public float forestDensity, forestClumpiness, forestUnderbrush, minBlobDistance, maxBlobDistance;
        public int minBlobs, maxBlobs;

        public Area(string strName) { name = strName; }

    public void SetSize(float nMin, float nMax)
    {
        minSize = nMin;
        maxSize = nMax;
    }

    public void SetBaseHeight(float nHeight) { baseHeight = nHeight; }

    public void SetMix(string strMix) { mix = strMix; }

    public void AddInfluenceSegment(float nX1, float nZ1, float nX2, float nZ2) { influenceSegments.Add(new[] {nX1, nZ1, nX2, nZ2}); }

    public void SetLocation(float nX, float nZ)
    {
        locX = nX;
        locZ = nZ;
        hasLocation = true;
    }

    /// <summary>
    /// Puts the area at the player's place on the placement circle.
    /// </summary>
    public void SetLocPlayer(int playerID) { SetLocation(RandomMap.PlayerX[playerID], RandomMap.PlayerZ[playerID]); }

    public void SetCoherence(float nCoherence) { coherence = nCoherence; }

    public void SetSmoothDistance(int nDistance) { smoothDistance = nDistance; }

    public void AddToClass(Class cClass) { classes.Add(cClass); }

    public void AddConstraint(Constraint constraint) { constraints.Add(constraint); }

    public void SetObeyWorldCircleConstraint(bool bObey) { obeyWorldCircle = bObey; }

    public void SetQuest(bool bQuest) { quest = bQuest; }

    public void SetWarnFailure(bool bWarn) { warnFailure = bWarn; }

    public void SetForestType(string strForestType) { forestType = strForestType; }

    public void SetForestDensity(float nDensity) { forestDensity = nDensity; }

    public void SetForestClumpiness(float nClumpiness) { forestClumpiness = nClumpiness; }

    public void SetForestUnderbrush(float nUnderbrush) { forestUnderbrush = nUnderbrush; }

    public void SetMinBlobs(int nBlobs) { minBlobs = nBlobs; }

    public void SetMaxBlobs(int nBlobs) { maxBlobs = nBlobs; }

    public void SetMinBlobDistance(float nDistance) { minBlobDistance = nDistance; }

    public void SetMaxBlobDistance(float nDistance) { maxBlobDistance = nDistance; }

    /// <summary>
    /// Records the area, gives it a random location when it has none, and always succeeds.
    /// </summary>
    public bool Build()
    {
        if (!hasLocation)
        {
            // The random spot ignores the size, constraints and world circle, and the area is kept
            // even where it would overlap others; the engine's build instead searches for a spot
            // that meets them and can fail.
            SetLocation(RandomMap.RandFloat(0f, 1f), RandomMap.RandFloat(0f, 1f));
        }
        RandomMap.Areas.Add(this);
        return true;
    }
}
