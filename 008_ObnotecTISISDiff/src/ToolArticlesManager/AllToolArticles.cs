/*
 * A plain container that groups one machine, its machine type and the tool articles built for it;
 * ToolArticlesManager creates one of these for each machine type it loads and caches it.
 */
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISISDiff.ToolArticlesManager
{
    public class AllToolArticles
    {
        private MachineBase machine;
        /// <summary>
        /// Assigned as a whole by ToolArticlesManager.LoadToolArticles; the setter replaces the
        /// collection reference rather than its contents.
        /// </summary>
        private ObservableCollection<ToolArticle> toolArticles;
        private EnumMachineType machineType;
        public AllToolArticles()
        {

        }

        public MachineBase Machine
        {
            get
            {
                return this.machine;
            }
            set
            {
                this.machine = value;
            }
        }
        public ObservableCollection<ToolArticle> ToolArticles
        {
            get
            {
                return this.toolArticles;
            }
            set
            {
                this.toolArticles = value;
            }
        }
        public EnumMachineType MachineType
        {
            get
            {
                return this.machineType;
            }
            set
            {
                this.machineType = value;
            }
        }
    }
}
