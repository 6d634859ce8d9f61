/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26NCE_S; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26NCE_S
{
    internal class SwissDT26NCE_SDNCWriter : DNCWriterBase
    {
        public SwissDT26NCE_SDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26NCE_S;
        }
    }
}
