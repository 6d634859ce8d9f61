/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSNANO; everything else this public
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissNano
{
    public class SwissNanoDNCWriter : DNCWriterBase
    {
        public SwissNanoDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO;
        }
    }
}
