/*
 * Caches tool article sets per machine type, so each set is built only once from the machine
 * database and the main view model's tool-support result. GetToolArticles scans the cached list
 * first. On a miss it calls LoadToolArticles, which may append a new entry, and then reads that
 * entry back as the list's last item. MainViewModel must be assigned before any load, because the
 * conversion reads its TspkManagerResult.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISISDiff.ToolArticlesManager
{
    public class ToolArticlesManager
    {
        private MainViewModel mainViewModel;

        /// <summary>
        /// Entries are appended only by LoadToolArticles, one per successful load, and a lookup
        /// returns the first entry whose MachineType matches.
        /// </summary>
        private List<AllToolArticles> allToolArticles;
        public ToolArticlesManager()
        {
            this.AllToolArticles = new List<AllToolArticles>();
        }

        /// <summary>
        /// Returns the cached entry for the machine type, or loads one. A machine type with no
        /// matching machine returns null.
        /// </summary>
        public AllToolArticles GetToolArticles(EnumMachineType _MachineType)
        {
            foreach (var i in this.AllToolArticles)
            {
                if (i.MachineType == _MachineType)
                {
                    return i;
                }
            }
            LoadToolArticles(_MachineType);
            // When loading adds nothing, the list is empty or its last entry is for another
            // machine type, so null is returned.
            if (this.AllToolArticles.Count == 0 || this.AllToolArticles.Last().MachineType != _MachineType)
            {
                return null;
            }
            return this.AllToolArticles.Last();
        }

        private void LoadToolArticles(EnumMachineType _MachineType)
        {
            // Takes the first machine whose DncLibMachineType matches. When there is none, nothing
            // is added, and because a miss is not cached, a later call for the same type repeats
            // this lookup.
            var machine = (MachineBase)DatabaseManager.MachineContainer.Machines.FirstOrDefault(x => x.DncLibMachineType == _MachineType);
            if (machine != null)
            {
                var toolArticles = new ObservableCollection<ToolArticle>(global::TISIS.TspkManager.TspkManager.ConvertSupportToToolArticle(_MachineType, machine, this.MainViewModel.TspkManagerResult.MachineToolSupports));
                this.AllToolArticles.Add(new AllToolArticles()
                {
                    Machine = machine,
                    MachineType = _MachineType,
                    ToolArticles = toolArticles
                });
            }
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return this.mainViewModel;
            }
            set
            {
                this.mainViewModel = value;
            }
        }

        public List<AllToolArticles> AllToolArticles
        {
            get
            {
                return this.allToolArticles;
            }
            set
            {
                this.allToolArticles = value;
            }
        }
    }
}
