namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public static partial class MathHelper
    {
        /// <summary>Absolute value (G939).</summary>
        public static double Abs(double _Value)
        {
            return System.Math.Abs(_Value);
        }
    }
}
