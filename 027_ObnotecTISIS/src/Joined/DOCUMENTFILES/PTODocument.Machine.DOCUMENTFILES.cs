// The machine names the PTO document's machine-change handler reads: the machine's
// id (its DNC machine type), the main machine of a type (the PTO machine data), the machine's
// structure (its channel and axis counts) and the machine the settings remember.
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The id of the document's machine; null when it has none.</summary>
        public EnumMachineType? MachineID
        {
            get { return Machine == null ? null : Machine.ID; }
        }
    }

    /// <summary>The counts of a machine's structure.</summary>
    public sealed class MachineStructureCounts
    {
        public MachineStructureCounts(int _ChannelNumber, int _AxisNumber)
        {
            ChannelNumber = _ChannelNumber;
            AxisNumber = _AxisNumber;
        }

        public int ChannelNumber { get; private set; }

        public int AxisNumber { get; private set; }
    }

    internal static class PTODocumentMachineExtensions
    {
        extension(MachineBase _Machine)
        {
            /// <summary>The machine's id: its DNC machine type.</summary>
            public EnumMachineType? ID
            {
                get { return _Machine.DncLibMachineType; }
            }

            /// <summary>The channel and axis counts of the machine.</summary>
            public MachineStructureCounts Structure
            {
                get { return new MachineStructureCounts(_Machine.Channels == null ? 0 : _Machine.Channels.Count, _Machine.Axes == null ? 0 : _Machine.Axes.Count); }
            }
        }

        extension(MachinePtoBase)
        {
            /// <summary>The main PTO machine of the type in the machine database; null when there is none.</summary>
            public static MachinePtoBase GetMachineFromIniFile(EnumMachineType? _MachineType)
            {
                return _MachineType.HasValue ? DatabaseManager.GetMachine(_MachineType.Value) as MachinePtoBase : null;
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The machine (id) of the last PTO document whose machine changed.</summary>
        public Obnotec.DNCLib.EnumMachineType? MachineID { get; set; }
    }
}
