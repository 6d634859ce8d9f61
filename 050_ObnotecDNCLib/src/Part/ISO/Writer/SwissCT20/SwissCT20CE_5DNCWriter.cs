/*
 * Gives DNCWriterBase the machine type EnumMachineType.CT20CE_5; everything else this writer does
 * comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissCT20
{
    internal class SwissCT20CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20CE_5DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }
    }
}
