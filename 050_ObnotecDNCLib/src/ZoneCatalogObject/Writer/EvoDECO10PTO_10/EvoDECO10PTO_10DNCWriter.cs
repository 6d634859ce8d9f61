/*
 * Adds only a GetMachineType override to DNCWriterBase, returning EnumMachineType.EVODECO10PTO_10;
 * all other writer behaviour is inherited from the base class.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO10PTO_10
{
    public class EvoDECO10PTO_10DNCWriter : DNCWriterBase
    {
        public EvoDECO10PTO_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10PTO_10;
        }
    }
}
