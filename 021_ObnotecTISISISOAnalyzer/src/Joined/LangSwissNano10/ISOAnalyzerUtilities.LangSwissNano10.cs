using System;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>Number helpers the language definitions use for their variable defaults.</summary>
    public static class ISOAnalyzerUtilities
    {
        /// <summary>The value rounded to the given number of decimals.</summary>
        public static double RoundValue(double _Value, int _Decimals)
        {
            return Math.Round(_Value, _Decimals);
        }
    }
}
