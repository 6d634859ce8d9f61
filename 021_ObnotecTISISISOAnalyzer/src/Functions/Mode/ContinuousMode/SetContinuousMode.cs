using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode
{
    /// <summary>
    /// Sets channel continuous-cutting mode with binding type 1; the base class applies
    /// BindingType to the channel when interpreted.
    /// </summary>
    public partial class SetContinuousMode : SetContinuousModeBase
    {
        public SetContinuousMode()
        {
            this.BindingType = 1;
        }

        /// <summary>
        /// Each call builds a fresh instance bound to its own code element, so per-instruction
        /// state is never shared.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetContinuousMode retInstance = new SetContinuousMode();
            retInstance.InitFunction(_FunctionCodeElement);
            
            return retInstance;
        }
    }
}
