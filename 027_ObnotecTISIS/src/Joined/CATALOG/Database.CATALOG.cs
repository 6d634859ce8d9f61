using System.Collections.Generic;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// The application's numbered settings the catalog import window reads at start
    /// (Database.Database.m_SettingList[n]: 26 the import mode, 27 with wear, 28 keep unused tools).
    /// A setting never stored reads 0.
    /// </summary>
    internal static class Database
    {
        internal static readonly SettingList m_SettingList = new SettingList();
    }

    /// <summary>
    /// Integer settings by number.
    /// </summary>
    internal sealed class SettingList
    {
        private readonly Dictionary<int, int> m_Values = new Dictionary<int, int>();

        internal int this[int _Index]
        {
            get
            {
                int lValue;
                return m_Values.TryGetValue(_Index, out lValue) ? lValue : 0;
            }
            set { m_Values[_Index] = value; }
        }
    }
}
