/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT32; everything else this writer does
 * comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT32_5
{
    internal class SwissDT32_5DNCWriter : DNCWriterBase
    {
        public SwissDT32_5DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32;
        }
    }
}
