/*
 * Lazily builds and caches, per machine subtype, tool support locations taken from the first
 * database machine of that subtype. Callers reach the one shared instance through Instance. Each
 * lookup fills the cache for its subtype when needed, then reads from it.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.ViewModels
{
    public class ToolSupportLocationFactory
    {

        #region Singleton

        /// <summary>
        /// Volatile so that the null check outside the lock in Instance sees a fully built
        /// instance.
        /// </summary>
        private static volatile ToolSupportLocationFactory singletonInstance = null;

        /// <summary>
        /// An entry is added once and never replaced or removed, so later database changes are not
        /// picked up.
        /// </summary>
        private Dictionary<EnumMachineSubtype, IList<ToolSupportLocation>> dictToolSystemsForMachineSubtype;

        private ToolSupportLocationFactory()
        {
            this.dictToolSystemsForMachineSubtype = new Dictionary<EnumMachineSubtype, IList<ToolSupportLocation>>();
        }

        private static object globalFactoryLock = new object();

        public static ToolSupportLocationFactory Instance
        {
            get
            {
                if (singletonInstance == null)
                {
                    lock (globalFactoryLock)
                    {
                        if (singletonInstance == null)
                        {
                            singletonInstance = new ToolSupportLocationFactory();
                        }
                    }
                }
                return singletonInstance;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty list when no MachineBase of this subtype exists, because nothing
        /// gets cached.
        /// </summary>
        public IList<ToolSupportLocation> GeToolSupportLocationsForMachine(EnumMachineSubtype _MachineSubType)
        {
            FetchElementsForMachine(_MachineSubType);
            IList<ToolSupportLocation> result;
            // The cached list itself is returned, so a caller that changes it changes what later
            // callers get.
            return dictToolSystemsForMachineSubtype.TryGetValue(_MachineSubType, out result) ? result : new List<ToolSupportLocation>();
        }


        private void FetchElementsForMachine(EnumMachineSubtype _MachineType)
        {
            if (!dictToolSystemsForMachineSubtype.ContainsKey(_MachineType))
            {
                // Only the first machine of the subtype is examined. If it is not a MachineBase,
                // nothing is cached.
                var machine = DatabaseManager.MachineContainer.Machines.FirstOrDefault(e => e.MachineSubtype == _MachineType) as MachineBase;
                if (machine != null)
                {
                    // Each new location copies only LocationReference.
                    var factoryList = machine.Locations.Select(
                        e => new ToolSupportLocation()
                        {
                            LocationReference = e.LocationReference
                        }).ToList();

                    dictToolSystemsForMachineSubtype.Add(_MachineType, factoryList);
                }

            }
        }
    }
}
