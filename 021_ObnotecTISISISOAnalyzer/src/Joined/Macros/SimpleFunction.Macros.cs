using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the macros (Macros/, Functions/Macros/, Functions/TurboMacros/) bind a function
    /// to the code element it was parsed from, and test its parameters.
    /// </summary>
    public abstract partial class SimpleFunction
    {
        /// <summary>Type of the macro that built this function, when a macro built it.</summary>
        public string Method { get; set; }

        /// <summary><see cref="Initialize"/> under the name the drilling cycles use.</summary>
        public void SetToNullMachineCode(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the drilling cycles use.</summary>
        public void SetFunctionCodeElementGeneral(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the threading cycle uses.</summary>
        public void TakeDataFromTokenExpression(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the groove cycles use for their helper moves.</summary>
        public void CalculateGetAbsoluteValues(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the macros use.</summary>
        public void Init(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the turbo macros use.</summary>
        public void CheckAndStoreFunctionCodeElement(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary><see cref="Initialize"/> under the name the macros use for the functions they build.</summary>
        public void SetFunction(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
        public bool IsFunctionParametersDefined(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }
    }
}
