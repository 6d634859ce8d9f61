/*
 * Gives DNCWriterBase the machine type EnumMachineType.DT13E_NCE; everything else this writer does
 * comes from the base class.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissDT13_E
{
    internal class SwissDT13CE_EDNCWriter : DNCWriterBase
    {
        public SwissDT13CE_EDNCWriter()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.DT13E_NCE;
        }
    }
}
