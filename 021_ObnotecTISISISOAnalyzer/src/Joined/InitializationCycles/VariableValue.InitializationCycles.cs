namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableValue
    {
        /// <summary>The variable of the given number holding the value (Cycles/G900_*, G866).</summary>
        public static VariableValue NewValue(int _Number, double _Value)
        {
            return new VariableValue(_Number, _Value);
        }
    }
}
