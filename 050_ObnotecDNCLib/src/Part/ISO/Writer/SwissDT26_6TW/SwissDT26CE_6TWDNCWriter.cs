/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_6TW; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_6TW
{
    internal class SwissDT26CE_6TWDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_6TWDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_6TW;
        }
    }
}
