/*
 * Specializes DNCWriterBase only by reporting EnumMachineType.EVODECO10ISO_10 from GetMachineType;
 * everything else comes from the base writer.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO10_10
{
    public class EvoDECO10_10DNCWriter : DNCWriterBase
    {
        public EvoDECO10_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10ISO_10;
        }
    }
}
