/*
 * Holds a program's channel number and whether it is ISO, as settable properties.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        public int Channel { get; set; }

        public bool IsIso { get; set; }
    }
}
