/*
 * Derives from SwissST26DNCWriterBase and only overrides GetMachineType, which reports
 * MachineTypeCodes.Value(2004) cast to EnumMachineType; all other behaviour comes from the base.
 */
using Singletons;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer.SwissST26
{
    public class SwissST26DNCWriter : SwissST26DNCWriterBase
    {

        public SwissST26DNCWriter()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return (EnumMachineType)MachineTypeCodes.Value(2004);
        }

    }

}
