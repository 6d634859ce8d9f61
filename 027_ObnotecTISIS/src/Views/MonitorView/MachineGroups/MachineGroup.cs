/*
 * A machine group for a single machine type. Its display name is that type run through
 * MachineTypeToMachineNameConverter with the current culture.
 */
using System.Globalization;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Converters;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    public partial class MachineGroup : MachineGroupBase 
    {
        /// <summary>
        /// One converter instance per group, reused for every GroupName read.
        /// </summary>
        private readonly MachineTypeToMachineNameConverter machineTypeConverter;

        private EnumMachineType machineType;

        public MachineGroup()
        {
            machineTypeConverter = new MachineTypeToMachineNameConverter();
        }
        public EnumMachineType MachineType
        {
            get { return machineType; }
            set
            {
                machineType = value;
                // Only MachineType is raised here; GroupName bindings pick up the new name when
                // UpdateLocalization raises GroupName.
                OnPropertyChanged("MachineType");
            }
        }

        public override string GroupName
        {
            get {
                // The converter result is cast straight to string, so it must return a string or
                // null.
                return (string)machineTypeConverter.Convert(MachineType, typeof(string), null, CultureInfo.CurrentCulture);
            }
        }
    }
}
