/*
 * Inherits all writing behaviour from DNCWriterBase and only overrides GetMachineType, which
 * returns EVODECO32ISO_10 on every call.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.EvoDECO32_10
{
    class EvoDECO32_10DNCWriter : DNCWriterBase
    {
        public EvoDECO32_10DNCWriter()
		{
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO32ISO_10;
        }
    }
}
