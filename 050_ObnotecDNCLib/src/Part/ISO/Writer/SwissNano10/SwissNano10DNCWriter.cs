/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSNANO10; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissNano10
{
    public class SwissNano10DNCWriter : DNCWriterBase
    {
        public SwissNano10DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO10;
        }
    }
}
