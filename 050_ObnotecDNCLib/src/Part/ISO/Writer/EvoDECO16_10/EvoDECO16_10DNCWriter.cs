/*
 * Specialises DNCWriterBase with no state or logic of its own, only overriding GetMachineType to
 * report EVODECO16ISO_10.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.EvoDECO16_10
{
    class EvoDECO16_10DNCWriter : DNCWriterBase
    {
        public EvoDECO16_10DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16ISO_10;
        }
    }
}
