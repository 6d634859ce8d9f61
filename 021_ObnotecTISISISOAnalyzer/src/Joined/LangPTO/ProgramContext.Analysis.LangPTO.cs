// Members the PTO decoders (PtoLanguageBase.cs, .CuttingAndBarFunctions.cs) use on the program context.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>The program is analysed again after a first pass, whose syntax errors were already reported (false until set).</summary>
        public bool IsInRetryCompilationMode { get; set; }

        /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
        public void SetFunctionParameterValue(MacroFunctionBase _Function, string _Name, FunctionParameter _Value)
        {
            Singletons.ParameterSetter.SetParameter(_Function, _Name, _Value);
        }
    }
}
