/*
 * Lazily caches, per machine subtype, the tool systems of the first database machine of that
 * subtype, behind one shared instance. Both public lookups fill the cache for the subtype first.
 * One returns the whole list; the other finds the tool system holding a given support position.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;

namespace ArticleEditor.ViewModels
{
    public class ToolSystemFactory
    {

        #region Singleton

        private static volatile ToolSystemFactory singletonInstance = null;

        /// <summary>
        /// Entries are added once and never replaced. A subtype without a machine is never stored,
        /// so each request for it queries the database again.
        /// </summary>
        private Dictionary<EnumMachineSubtype, IList<ToolSystemDisplay>> dictToolSystemsForMachineSubtype;

        private ToolSystemFactory()
        {
            this.dictToolSystemsForMachineSubtype = new Dictionary<EnumMachineSubtype, IList<ToolSystemDisplay>>();
        }

        private static object globalFactoryLock = new object();

        public static ToolSystemFactory Instance
        {
            get
            {
                if (singletonInstance == null)
                {
                    lock (globalFactoryLock)
                    {
                        if (singletonInstance == null)
                        {
                            singletonInstance = new ToolSystemFactory();
                        }
                    }
                }
                return singletonInstance;
            }
        }

        #endregion

        /// <summary>
        /// Returns an empty list when the database holds no machine of this subtype, since
        /// nothing is cached for it.
        /// </summary>
        public IList<ToolSystemDisplay> GeToolSystemsForMachine(EnumMachineSubtype _MachineSubType)
        {
            FetchElementsForMachine(_MachineSubType);
            IList<ToolSystemDisplay> result;
            // Returns the cached list itself, so changes made by a caller are seen by later
            // callers.
            return dictToolSystemsForMachineSubtype.TryGetValue(_MachineSubType, out result) ? result : new List<ToolSystemDisplay>();
        }

        /// <summary>
        /// Systems are checked in cached order, and the first one with a position display whose
        /// Position equals _PositionNumber wins. For example, with A holding positions 1 and 2 and
        /// B holding 3 and 4, position 3 returns B and position 7 returns null.
        /// </summary>
        public ToolSystemDisplay GeToolSystemForToolSupportPosition(EnumMachineSubtype _MachineSubType, int _PositionNumber)
        {
            FetchElementsForMachine(_MachineSubType);
            IList<ToolSystemDisplay> toolSystems;
            if (!dictToolSystemsForMachineSubtype.TryGetValue(_MachineSubType, out toolSystems))
            {
                return null;
            }
            foreach (var toolSystem in toolSystems)
            {
                if (toolSystem.PositionDisplays.FirstOrDefault(e => e.Position == _PositionNumber) != null)
                {
                    return toolSystem;
                }
            }

            return null;
        }

        private void FetchElementsForMachine(EnumMachineSubtype _MachineType)
        {
            if (!dictToolSystemsForMachineSubtype.ContainsKey(_MachineType))
            {
                // Only the first machine of the subtype is considered. If it is not a MachineBase,
                // nothing is cached.
                var machine = DatabaseManager.MachineContainer.Machines.FirstOrDefault(e => e.MachineSubtype == _MachineType) as MachineBase;
                if (machine != null)
                {
                    var factoryList = machine.GetToolSystems().ToList();
                    dictToolSystemsForMachineSubtype.Add(_MachineType, factoryList);
                }

            }
        }

    }
}
