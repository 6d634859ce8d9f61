/*
 * Gives DNCWriterBase the machine type EnumMachineType.SWISSDTNCE26_5TW; everything else this
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_5TWNCE
{
    internal class SwissDT26_5NCETWDNCWriter : DNCWriterBase
    {
        public SwissDT26_5NCETWDNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDTNCE26_5TW;
        }
    }
}
