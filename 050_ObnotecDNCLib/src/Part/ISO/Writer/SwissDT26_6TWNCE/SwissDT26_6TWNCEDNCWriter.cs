/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDTNCE26_6TW; everything else this
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_6TWNCE
{
    internal class SwissDT26_6TWNCEDNCWriter : DNCWriterBase
    {
        public SwissDT26_6TWNCEDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDTNCE26_6TW;
        }
    }
}
