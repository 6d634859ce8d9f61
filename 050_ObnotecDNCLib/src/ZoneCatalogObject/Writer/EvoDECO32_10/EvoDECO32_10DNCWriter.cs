/*
 * Adds only a GetMachineType override to DNCWriterBase, returning EnumMachineType.EVODECO32ISO_10;
 * all remaining behaviour is inherited.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO32_10
{
    public class EvoDECO32_10DNCWriter : DNCWriterBase
    {
        public EvoDECO32_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO32ISO_10;
        }
    }
}
