/*
 * Extends DNCWriterBase only by overriding GetMachineType to return
 * EnumMachineType.EVODECO10PTO_8; the rest of the writing logic is inherited.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.EvoDECO10PTO_8
{
    public class EvoDECO10PTO_8DNCWriter : DNCWriterBase
    {
        public EvoDECO10PTO_8DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10PTO_8;
        }
    }
}
