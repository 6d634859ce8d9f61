using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog;
using Obnotec.TISIS.Monitoring;
using TriMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>
        /// The monitored machines of the document's machine type (the import window offers the first
        /// one as the machine to read the catalogue from).
        /// </summary>
        public List<TRIMachine> MachineList
        {
            get
            {
                if (MainViewModel == null || MainViewModel.MachineMonitors == null || PartFile == null)
                {
                    return new List<TRIMachine>();
                }
                return MainViewModel.MachineMonitors
                    .Where(_M => _M.CurrentMachineInfos != null && MachineTypeNames.Same(_M.CurrentMachineInfos.MachineType, SelectedMachineType))
                    .ToList();
            }
        }

        /// <summary>
        /// The tool articles an ISO program text declares, for a machine type as the monitoring
        /// service names it (matched to DNCLib's type by name; unknown names read as Unknown).
        /// </summary>
        public List<ToolArticle> GetToolCatalog(string _Content, TriMachineType _MachineType)
        {
            DNCLib.EnumMachineType l_Type;
            if (!Enum.TryParse(_MachineType.ToString(), out l_Type))
            {
                l_Type = DNCLib.EnumMachineType.Unknown;
            }
            return GetToolCatalog(_Content, l_Type);
        }
    }
}
