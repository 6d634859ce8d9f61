using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// How the functions that delegate a move (origin-shift cancelling) give the move its axis and feed words.
    /// </summary>
    public abstract partial class MoveFunction
    {
        /// <summary>
        /// Sets the feed (address F) or the axis value of the given address from the first code element of the block.
        /// </summary>
        public void SetFunctionParameter(string _Address, Block _Block)
        {
            CodeElement codeElement = _Block.CodeElements.First();
            double value = double.Parse(codeElement.Value.Value, CultureInfo.InvariantCulture);
            FunctionParameter<double> parameter = new FunctionParameter<double>(_Address, value, codeElement);
            if (_Address == OperandIdentifier.F)
            {
                this.Feed = parameter;
            }
            else
            {
                this.AxisValues[_Address] = parameter;
            }
        }
    }
}
