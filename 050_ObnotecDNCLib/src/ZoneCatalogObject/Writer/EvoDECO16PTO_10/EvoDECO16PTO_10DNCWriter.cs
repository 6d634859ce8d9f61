/*
 * Adds only a GetMachineType override to DNCWriterBase, returning EnumMachineType.EVODECO16PTO_10;
 * all other writer behaviour is inherited from the base class.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO16PTO_10
{
    public class EvoDECO16PTO_10DNCWriter : DNCWriterBase
    {
        public EvoDECO16PTO_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16PTO_10;
        }
    }
}
