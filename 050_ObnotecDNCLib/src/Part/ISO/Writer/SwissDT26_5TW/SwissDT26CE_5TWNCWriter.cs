/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_5TW; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_5TW
{
    internal class SwissDT26CE_5TWNCWriter : DNCWriterBase
    {
        public SwissDT26CE_5TWNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5TW;
        }
    }
}
