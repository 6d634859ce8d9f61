
/*
 * Specializes DNCWriterBase with one override that returns EnumMachineType.SWISSDT32; the empty
 * constructor adds no setup of its own.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT32_5
{
    class SwissDT32CE_5DNCWriter : DNCWriterBase
    {
        public SwissDT32CE_5DNCWriter()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32;
        }
    }
}
