
/*
 * Specializes DNCWriterBase with one override that returns EnumMachineType.SWISSDT38; the empty
 * constructor adds no setup of its own.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT38_5
{
    class SwissDT38_5_DNCWriter : DNCWriterBase
    {
        public SwissDT38_5_DNCWriter()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38;
        }

        
    }
}
