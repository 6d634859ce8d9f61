/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_5; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26
{
    internal class SwissDT26CE_5DNCWriter : DNCWriterBase
    {
        public SwissDT26CE_5DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }
    }
}
