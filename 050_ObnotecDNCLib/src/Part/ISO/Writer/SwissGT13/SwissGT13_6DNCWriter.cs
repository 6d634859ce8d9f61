/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSGT13_6; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissGT13
{
    public class SwissGT13_6DNCWriter : DNCWriterBase
    {
        public SwissGT13_6DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }
    }
}
