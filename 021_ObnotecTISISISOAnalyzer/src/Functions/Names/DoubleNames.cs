namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// Sign inversion of a value as the interpreter writes it.
    /// </summary>
    internal static class DoubleNames
    {
        extension(double _Value)
        {
            /// <summary>The value with its sign changed.</summary>
            internal double Invert()
            {
                return -_Value;
            }
        }
    }
}
