using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A
    {
        /// <summary>The code element a decoded word stands for (<see cref="SyntaxAnalyserCodeElement.CodeElement"/>).</summary>
        protected CodeElement GetActiveCodeElement(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>Binds the tool setting to the block it appears in (<see cref="SimpleFunction.Block"/>).</summary>
        public void Init(Block _Block)
        {
            this.Block = _Block;
        }

        /// <summary>The default of a parameter of the tool setting: a parameter of that name given no value (as GetDefaultFunctionParameter).</summary>
        public static FunctionParameter<int> GetDefaultParameterValue(string _Name)
        {
            return new FunctionParameter<int>(_Name);
        }
    }
}
