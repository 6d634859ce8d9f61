/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT38_A; everything else this writer
 * does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT38_5_ISO_A
{
    internal class SwissDT38_5_ISO_A_DNCWriter : DNCWriterBase
    {
        public SwissDT38_5_ISO_A_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38_A;
        }
    }
}
