
/*
 * Publicly specializes DNCWriterBase with one override that returns EnumMachineType.SWISSGT13_6;
 * the empty constructor adds no setup of its own.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissGT13
{
    public class SwissGT13_6DNCWriter : DNCWriterBase
    {
        public SwissGT13_6DNCWriter()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }
    }
}
