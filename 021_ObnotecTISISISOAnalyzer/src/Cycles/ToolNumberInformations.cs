/*
 * Splits one combined integer into a tool number and a corrector number, where the last two
 * decimal digits are the corrector.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public class ToolNumberInformations
    {
        public ToolNumberInformations(int _ToolNumberWithCorrector) { ToolNumberWithCorrector = _ToolNumberWithCorrector; }
        int ToolNumberWithCorrector;
        public int ToolNumber
        {
            get
            {
                int correctonNumber = ToolNumberWithCorrector % 100;
                // Subtracting the corrector first makes the division exact, so 1203 gives
                // corrector 3 and tool 12.
                return (ToolNumberWithCorrector - correctonNumber) / 100;
            }
        }
        public int CorrectorNumber { get { return ToolNumberWithCorrector % 100; } }
    }
}
