/*
 * Gives DNCWriterBase the machine type EnumMachineType.SwissDECO36_9_ISO; everything else this
 * public writer does comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDeco36_9_ISO
{
    public class SwissDeco36_9_ISODNCWriter : DNCWriterBase
    {
        public SwissDeco36_9_ISODNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SwissDECO36_9_ISO;
        }
    }
}
