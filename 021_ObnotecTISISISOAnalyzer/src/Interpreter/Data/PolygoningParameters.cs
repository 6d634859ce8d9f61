/*
 * Holds a spindle-to-tool ratio as a numerator and denominator plus a dephasing value, starting at
 * a 1:1 ratio with zero dephasing.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class PolygoningParameters
    {
        public PolygoningParameters()
        {
            SpindleToolDeniminatorRatio = 1;
            SpindleToolNumeratorRatio = 1;
            Dephasing = 0;
        }

        public int SpindleToolDeniminatorRatio { get; set; }

        public int SpindleToolNumeratorRatio { get; set; }

        public double Dephasing { get; set; }
    }
}
