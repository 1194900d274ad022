
    /// <summary>
    /// A treasure nugget. The index picks its treasure; past the list the nugget holds nothing and
    /// is not valid.
    /// </summary>
    public class Nugget : ObjectDef {

        private static readonly string[] m_NuggetTypes = new[] {"Nugget_Food", "Nugget_Wood", "Nugget_Gold", "Nugget_Stone"};

    public Nugget(int index) : base("nugget" + index)
    {
        if (index >= 0 && index < m_NuggetTypes.Length)
        {
            AddItem(m_NuggetTypes[index]);
        }
    }

    public bool IsValid()
    {
        return items.Count > 0;
    }
}
