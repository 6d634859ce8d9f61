/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT26_S; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26S
{
    public class SwissDT26CE_SDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_SDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_S;
        }
    }
}
