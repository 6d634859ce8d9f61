/*
 * Shares SwissST26DNCWriterBase with SwissST26DNCWriter and differs from it only in reporting
 * MachineTypeCodes.Value(2008) as its machine type.
 */
using Singletons;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer.SwissST26
{
    public class SwissSt26NCEDNCWriter : SwissST26DNCWriterBase
    {

        public SwissSt26NCEDNCWriter()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return (EnumMachineType)MachineTypeCodes.Value(2008);
        }

    }

}
