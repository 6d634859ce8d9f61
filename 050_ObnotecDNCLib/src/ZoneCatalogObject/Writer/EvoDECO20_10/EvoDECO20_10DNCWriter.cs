/*
 * Specializes DNCWriterBase only by reporting EnumMachineType.EVODECO20ISO_10 from GetMachineType;
 * everything else comes from the base writer.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO20_10
{
    public class EvoDECO20_10DNCWriter : DNCWriterBase
    {
        public EvoDECO20_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO20ISO_10;
        }
    }
}
