
/*
 * Specializes DNCWriterBase with one override that returns EnumMachineType.SWISSDT26_5TW; the
 * empty constructor adds no setup of its own.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT26_5TW
{
    class SwissDT26CE_5TWDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_5TWDNCWriter()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5TW;
        }
    }
}
