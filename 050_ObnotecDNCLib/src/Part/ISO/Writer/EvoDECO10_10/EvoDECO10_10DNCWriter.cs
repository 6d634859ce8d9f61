/*
 * Gives DNCWriterBase the machine type EnumMachineType.EVODECO10ISO_10; everything else this
 * writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.EvoDECO10_10
{
    internal class EvoDECO10_10DNCWriter : DNCWriterBase
    {
        public EvoDECO10_10DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10ISO_10;
        }
    }
}
