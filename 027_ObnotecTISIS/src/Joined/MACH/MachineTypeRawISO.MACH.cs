// Whether a monitored machine takes raw ISO text (the transfer step of a raw ISO document): the ISO
// controlled machines, whose identifiers are the seven-digit ISO codes (1xxxxxx..4xxxxxx); the PTO machines
// (short codes, and the 12xxxxx SwissDECO PTO group) do not.
using RIEnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;

namespace Obnotec.TISIS.Controls.Transfer
{
    internal static class MachineTypeRawISOExtensions
    {
        public static bool SupportsRawISO(this RIEnumMachineType _MachineType)
        {
            int l_Code = (int)_MachineType;
            return l_Code >= 1000000 && l_Code < 5000000 && l_Code / 100000 != 12;
        }
    }
}
