/*
 * Holds the state shared by MacroB jump functions. It stores the function that control moves to
 * after a jump, and a pass counter that derived classes raise and test so that work such as label
 * lookup runs only on the first pass.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB
{
    public abstract partial class JumpFunctionBase : MacroBFunctionBase
    {
        private IInterpretableFunction _NextFunction;
        public IInterpretableFunction NextFunction
        {
            get
            {
                return _NextFunction;
            }
            set
            {
                _NextFunction = value;
            }
        }

        private int _NumberOfPass;
        public int NumberOfPass
        {
            get
            {
                return _NumberOfPass;
            }
            protected set
            {
                _NumberOfPass = value;
            }
        }

        protected JumpFunctionBase()
            : base()
        {
            this.NumberOfPass = 0;
        }


        /// <summary>
        /// Only the counter goes back to zero, while NextFunction keeps its value.
        /// </summary>
        public virtual void Reset()
        {
            this.NumberOfPass = 0;
        }
    }
}
