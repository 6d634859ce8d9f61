// Members the decoders of SwissDT13S_ISO_C call under names nothing declares: the cycles' parameters by name
// (MacroFunctionBase.Parameters) and the validation warnings the language collects for the lines of a program.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SwissDT13SCNames
    {
        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>The parameters of the cycle by name (<see cref="MacroFunctionBase.Parameters"/>, created when none are stored yet).</summary>
            public IDictionary<string, FunctionParameter> FunctionParameters
            {
                get
                {
                    if (_Cycle.Parameters == null)
                    {
                        _Cycle.Parameters = new Dictionary<string, FunctionParameter>();
                    }
                    return _Cycle.Parameters;
                }
            }
        }
    }

    /// <summary>Warnings a decoder raises for the validation of a program.</summary>
    public static class WarningDefinition
    {
        /// <summary>The warnings SwissDT13S_ISO_C raises (coolant parameter C of GA08, MOT of GD45).</summary>
        public enum e_WarningDefinition
        {
            COOLANTPARAMTOTAL,
            G945_VALUEMOT
        }
    }

    /// <summary>The validation warnings collected while a program is compiled, each with the line it was raised on.</summary>
    public class ValidationWarnings
    {
        public List<KeyValuePair<int, WarningDefinition.e_WarningDefinition>> Warnings { get; } = new List<KeyValuePair<int, WarningDefinition.e_WarningDefinition>>();

        /// <summary>Adds a warning for the validation, tied to the line it was raised on.</summary>
        public void AddWarningForValidation(int _Line, WarningDefinition.e_WarningDefinition _Warning)
        {
            this.Warnings.Add(new KeyValuePair<int, WarningDefinition.e_WarningDefinition>(_Line, _Warning));
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>The validation warnings the decoders of the language raise (SwissDT13S_ISO_C: base.Compiler.AddWarningForValidation).</summary>
        protected ValidationWarnings Compiler { get; } = new ValidationWarnings();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>Whether the tool is set for the channel (SwissDT13S_ISO_A.SetToolParameters sets it).</summary>
        public new bool Channel { get; set; }
    }
}
