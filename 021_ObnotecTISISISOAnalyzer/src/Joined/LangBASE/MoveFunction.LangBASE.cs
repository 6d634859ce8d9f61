using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>How the threading decoders (SyntaxAnalyzer/Language) give a move its words: the feed (F) or an axis value.</summary>
    public abstract partial class MoveFunction
    {
        /// <summary>Sets the feed (address F) or the axis value of the given address.</summary>
        public void SetFunctionParameter(string _Address, FunctionParameter<double> _Parameter)
        {
            if (_Address == OperandIdentifier.F)
            {
                this.Feed = _Parameter;
            }
            else
            {
                this.AxisValues[_Address] = _Parameter;
            }
        }

        /// <summary>Whether the move holds a value for the given address.</summary>
        public bool IsValueDefined(string _Address)
        {
            if (_Address == OperandIdentifier.F)
            {
                return this.Feed != null && this.Feed.HasValue;
            }
            FunctionParameter<double> l_Value;
            return this.AxisValues.TryGetValue(_Address, out l_Value) && l_Value != null && l_Value.HasValue;
        }
    }
}
