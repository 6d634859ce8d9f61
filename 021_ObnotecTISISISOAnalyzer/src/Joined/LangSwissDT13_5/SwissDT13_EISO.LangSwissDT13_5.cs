// Joins for SwissDT13_EISO (SyntaxAnalyzer/Language/SwissDT13_5/). Throwing members (target not determined):
// FeaturesManagementBase.IsSubSpindleF52, FeaturesManagementBase.IsTool64, ProgramContext.Features,
// SyntaxAnalyserCodeElement.Channel, IInterpretableFunction.SetLevelForParameter, SwissDT13_EISO.GetProgrammedValue,
// SwissDT13_EISO.DecodeG800Function.
using System;
using System.Collections.Generic;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    public abstract partial class FeaturesManagementBase
    {
        /// <summary>Whether the sub-spindle runs on the F52 track handlers (SwissDT13_EISO.MAuxFunctionsAndToolParameters).</summary>
        public bool IsSubSpindleF52() { throw new NotSupportedException("FeaturesManagementBase.IsSubSpindleF52: target not determined"); }

        /// <summary>Whether the machine has 64 tools (SwissDT13_EISO.MAuxFunctionsAndToolParameters).</summary>
        public bool IsTool64() { throw new NotSupportedException("FeaturesManagementBase.IsTool64: target not determined"); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>The program being analysed (SwissDT13_EISO.ApplyAxisParameters sets its thread limit and Fanuc mode), as InterpretationDataGeneral.Header names it.</summary>
        public ProgramDefinition Header { get; set; }
    }

    public partial class ProgramDefinition
    {
        /// <summary>How many threads the program may run at once (SwissDT13_EISO.ApplyAxisParameters, G4001 .. G4004).</summary>
        public int MaximumSimultaneousNumberOfThreads { get; set; }

        /// <summary>Whether the program uses the Fanuc mode (SwissDT13_EISO.ApplyAxisParameters, G4108).</summary>
        public bool UseFanuc { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Colour of the element's text as ARGB (SwissDT13_EISO.VariableInitializationCut marks the elements a function consumed).</summary>
        public int fontColor { get; set; }

        /// <summary>The channel the element belongs to (SwissDT13_EISO.MAuxFunctionsAndToolParameters).</summary>
        public int Channel { get { throw new NotSupportedException("SyntaxAnalyserCodeElement.Channel: target not determined"); } }

        /// <summary>The element read as a real value (as <see cref="AsInteger"/> for an integer).</summary>
        public CodeElement AsDouble { get { return this.CodeElement; } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        public bool IsSConstantSpeed { get; set; }
        public bool IsTool64 { get; set; }
        public int NbChannel { get; set; }

        /// <summary>The S parameter of the tool change (SwissDT13_EISO.MAuxFunctionsAndToolParameters).</summary>
        public FunctionParameter<int> ToolS { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class Pecking
    {
        public FunctionParameter<int> SpindleSpeed { get; set; }
    }

    public partial class InclinedThreadMilling
    {
        public FunctionParameter<int> RotationAxis { get; set; }
    }

    public partial class ChipsBreakerFunction
    {
        public FunctionParameter<double> I { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    internal static class SwissDT13_EISOJoins
    {
        /// <summary>Whether the element's text (address and value) contains the text (SwissDT13_EISO.MAuxFunctionsAndToolParameters: a G96 S word).</summary>
        internal static bool Contains(this CodeElement _Element, string _Text)
        {
            return (_Element.Key.Value + _Element.Value.Value).Contains(_Text);
        }

        internal static void SetLevelForParameter(this IInterpretableFunction _Function, SyntaxAnalyserCodeElement _Element, int _Level) { throw new NotSupportedException("IInterpretableFunction.SetLevelForParameter: target not determined"); }
    }

    public partial class SwissDT13_EISO
    {
        /// <summary>Stores the S parameter of a tool change.</summary>
        private void SetToolSParameters(ToolSetFunction _Function, FunctionParameter<int> _S)
        {
            _Function.ToolS = _S;
        }

        /// <summary>Whether the tool change has its S parameter.</summary>
        private bool HasToolS(ToolSetFunction _Function)
        {
            return _Function.ToolS != null;
        }

        /// <summary>The S parameter a tool change without S takes: the S parameter with no value.</summary>
        private FunctionParameter<int> GetMockToolSParameters()
        {
            return new FunctionParameter<int>("S");
        }

        /// <summary>Parses a default text into a typed parameter (SwissDT13_EISO.VariableInitializationCut: Utilities.Parse&lt;T&gt;).</summary>
        private static class Utilities
        {
            internal static FunctionParameter<T> Parse<T>(string _Text)
            {
                return new FunctionParameter<T>(_Text, (T)Convert.ChangeType(_Text, typeof(T), CultureInfo.InvariantCulture));
            }
        }

        private double GetProgrammedValue(string _Name) { throw new NotSupportedException("SwissDT13_EISO.GetProgrammedValue: target not determined"); }

        private void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT13_EISO.DecodeG800Function: target not determined"); }
    }
}
