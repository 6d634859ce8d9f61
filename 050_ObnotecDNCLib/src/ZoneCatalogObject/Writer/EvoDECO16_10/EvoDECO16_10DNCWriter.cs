/*
 * Extends DNCWriterBase only by overriding GetMachineType to return
 * EnumMachineType.EVODECO16ISO_10; the rest of the writing logic is inherited.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO16_10
{
    public class EvoDECO16_10DNCWriter : DNCWriterBase
    {
        public EvoDECO16_10DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16ISO_10;
        }
    }
}
