/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT38; everything else this writer does
 * comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT38_5
{
    internal class SwissDT38_5_DNCWriter : DNCWriterBase
    {
        public SwissDT38_5_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38;
        }
    }
}
