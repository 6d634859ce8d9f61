/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT13_5; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13
{
    internal class SwissDT13CE_5DNCWriter : DNCWriterBase
    {
        public SwissDT13CE_5DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
    }
}
