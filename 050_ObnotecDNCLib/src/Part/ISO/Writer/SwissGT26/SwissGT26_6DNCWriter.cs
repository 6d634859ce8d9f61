/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSGT26_6; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissGT26
{
    public class SwissGT26_6DNCWriter : DNCWriterBase
    {
        public SwissGT26_6DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
