/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDT13_S; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13S
{
    public class SwissDT13S_DNCWriter : DNCWriterBase
    {
        public SwissDT13S_DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_S;
        }
    }
}
