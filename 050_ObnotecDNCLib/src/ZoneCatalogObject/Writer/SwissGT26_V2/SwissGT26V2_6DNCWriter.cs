
/*
 * Zone catalog object writer whose sole change to DNCWriterBase is reporting SWISSGT26_6 as its
 * machine type.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissGT26_V2
{
    public class SwissGT26V2_6DNCWriter : DNCWriterBase
    {
        public SwissGT26V2_6DNCWriter() { }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
