/*
 * Only overrides GetMachineType, which reports MachineTypeCodes.Value(2000) cast to
 * EnumMachineType; everything else comes from DNCWriterBase.
 */
using Singletons;

namespace Obnotec.DNCLib.Part.ISO.Writer
{

    public class ISOStandardDNCWriter : DNCWriterBase
    {

        public ISOStandardDNCWriter()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return (EnumMachineType)MachineTypeCodes.Value(2000);
        }
    }

}
