/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_SII_A; everything else this
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26SII_A
{
    internal class SwissDT26SII_A_DNCWriter : DNCWriterBase
    {
        public SwissDT26SII_A_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_SII_A;
        }
    }
}
