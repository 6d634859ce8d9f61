
/*
 * Specializes DNCWriterBase with one override that returns EnumMachineType.SWISSDT26_6TW; the
 * empty constructor adds no setup of its own.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT26_6TW
{
    class SwissDT26CE_6TWDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_6TWDNCWriter()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_6TW;
        }
    }
}
