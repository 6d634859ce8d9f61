/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSNANO7; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissNano
{
    public class SwissNano7DNCWriter : DNCWriterBase
    {
        public SwissNano7DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO7;
        }
    }
}
