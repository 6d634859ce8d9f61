/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT13_HP_A; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13HP_A
{
    internal class SwissDT13HP_A_DNCWriter : DNCWriterBase
    {
        public SwissDT13HP_A_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_HP_A;
        }
    }
}
