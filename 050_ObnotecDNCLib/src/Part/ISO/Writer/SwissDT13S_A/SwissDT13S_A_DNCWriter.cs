/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT13_S_A; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13S_A
{
    internal class SwissDT13S_A_DNCWriter : DNCWriterBase
    {
        public SwissDT13S_A_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_S_A;
        }
    }
}
