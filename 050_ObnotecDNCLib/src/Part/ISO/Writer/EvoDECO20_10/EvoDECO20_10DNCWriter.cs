/*
 * Adds nothing to the DNCWriterBase behaviour it inherits except a GetMachineType override
 * returning EVODECO20ISO_10.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.EvoDECO20_10
{
    class EvoDECO20_10DNCWriter : DNCWriterBase
    {
        public EvoDECO20_10DNCWriter()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO20ISO_10;
        }
    }
}
