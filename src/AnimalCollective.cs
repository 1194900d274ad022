
    /// <summary>
    /// The animals of one region: its predator and dangerous animal, with the suggested group
    /// sizes of each.
    /// </summary>
    public class AnimalCollective {

        public string predatorType;
        public int suggestedPredatorNum;
        public string dangerousType;
        public int suggestedDangerousTypeNum;

    public AnimalCollective(string strPredatorType, int nSuggestedPredatorNum, string strDangerousType, int nSuggestedDangerousTypeNum)
    {
        predatorType = strPredatorType;
        suggestedPredatorNum = nSuggestedPredatorNum;
        dangerousType = strDangerousType;
        suggestedDangerousTypeNum = nSuggestedDangerousTypeNum;
    }
}
