
    /// <summary>
    /// A treasure nugget. The index picks its treasure; past the list the nugget holds nothing and
    /// is not valid.
    /// </summary>
    public class Nugget : ObjectDef {

        private static readonly string[] m_NuggetTypes = new[] {"Nugget_Food", "Nugget_Wood", "Nugget_Gold", "Nugget_Stone"};

        private bool m_Valid;

    public Nugget(int index) : base("nugget" + index)
    {
        m_Valid = index >= 0 && index < m_NuggetTypes.Length;
        if (m_Valid)
        {
            AddItem(m_NuggetTypes[index]);
        }
    }

    public bool IsValid()
    {
        return m_Valid;
    }
}
