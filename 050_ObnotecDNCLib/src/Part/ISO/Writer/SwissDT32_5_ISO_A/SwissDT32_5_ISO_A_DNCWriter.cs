/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT32_A; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT32_5_ISO_A
{
    internal class SwissDT32_5_ISO_A_DNCWriter : DNCWriterBase
    {
        public SwissDT32_5_ISO_A_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32_A;
        }
    }
}
