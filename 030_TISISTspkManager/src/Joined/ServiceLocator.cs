using System.Collections.Generic;
using Obnotec.TISIS.Database;

namespace TISIS.TspkManager
{
    /// <summary>
    /// The services the Tspk managers look the machines up in: the machines of the catalogue.
    /// </summary>
    internal static class ServiceLocator
    {
        internal static class ProfileService
        {
            internal static IEnumerable<IMachine> MachinesProfile
            {
                get { return DatabaseManager.Machines; }
            }
        }
    }

    internal static class Machines
    {
        internal static IEnumerable<IMachine> List
        {
            get { return DatabaseManager.Machines; }
        }
    }
}
