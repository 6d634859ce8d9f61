/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSGT32_6; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissGT32
{
    public class SwissGT32_6DNCWriter : DNCWriterBase
    {
        public SwissGT32_6DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT32_6;
        }
    }
}
