/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_SII; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26SII
{
    public class SwissDT26SII_DNCWriter : DNCWriterBase
    {
        public SwissDT26SII_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_SII;
        }
    }
}
