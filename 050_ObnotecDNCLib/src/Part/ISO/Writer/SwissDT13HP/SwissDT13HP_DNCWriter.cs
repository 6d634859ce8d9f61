/*
 * Only overrides GetMachineType, returning SWISSDT13_HP; everything else comes unchanged from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13HP
{
    public class SwissDT13HP_DNCWriter : DNCWriterBase
    {
        public SwissDT13HP_DNCWriter()
		{
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_HP;
        }
    }
}
