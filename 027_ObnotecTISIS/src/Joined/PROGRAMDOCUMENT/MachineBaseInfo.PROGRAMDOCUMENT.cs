// The machine identity the program document keys its tool supports by
// (MachineBase.MachineInfo.Type, the same key as the machine tool's settings machine type).
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    /// <summary>Identity of a machine: its machine type.</summary>
    public sealed class MachineIdentityInfo
    {
        public MachineIdentityInfo(Obnotec.DNCLib.EnumMachineType _Type)
        {
            Type = _Type;
        }

        /// <summary>The machine type (<see cref="MachineBase.DncLibMachineType"/>).</summary>
        public Obnotec.DNCLib.EnumMachineType Type { get; }
    }

    public static class MachineBaseInfoExtensions
    {
        extension(MachineBase _Machine)
        {
            /// <summary>The identity of the machine, built from its DNC machine type.</summary>
            public MachineIdentityInfo MachineInfo => new MachineIdentityInfo(_Machine.DncLibMachineType);
        }
    }
}
