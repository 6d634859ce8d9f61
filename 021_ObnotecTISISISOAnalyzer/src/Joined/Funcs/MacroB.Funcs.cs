using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps
{
    /// <summary>
    /// Values the jump function (GOTO) reads that its class does not declare.
    /// </summary>
    public partial class JumpFunction
    {
        /// <summary>Address letter that precedes the label number in the jump's code.</summary>
        private const string _MACC_VALUE_L = "L";

        /// <summary>Text of the jump's code (the value of its code element, e.g. L12).</summary>
        public new string Code
        {
            get { return this.CodeElement != null ? this.CodeElement.Value.Value : string.Empty; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional
{
    /// <summary>
    /// Value the conditional jump function keeps that its class does not declare.
    /// </summary>
    public partial class ConditionalJumpFunction
    {
        /// <summary>Line index the function has advanced to.</summary>
        public int LineIndex { get; private set; }

        /// <summary>Sets <see cref="LineIndex"/>.</summary>
        public void SetLineIndex(int _LineIndex)
        {
            this.LineIndex = _LineIndex;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Variables
{
    /// <summary>
    /// Replaces the variables of a condition by their values before the condition is evaluated.
    /// </summary>
    internal static class Variable
    {
        /// <summary>Numbers of the program variables defined in the state the last condition was evaluated in.</summary>
        internal static List<int> Current { get; private set; } = new List<int>();

        /// <summary>Condition with its channel variables replaced by their values (<see cref="InterpretationDataGeneral.ReplaceVariableValue"/>).</summary>
        internal static string SetVariableValues(InterpretationDataGeneral _InterpretationData, string _Condition)
        {
            Current = _InterpretationData.GetAllProgramVariables().Keys.ToList();
            return _InterpretationData.ReplaceVariableValue(_Condition);
        }

        /// <summary>Condition with its numeric expressions computed (<see cref="InterpretationDataGeneral.CalculateAndReplaceVariableValue"/>).</summary>
        internal static string SetExpresionNumericValues(InterpretationDataGeneral _InterpretationData, string _Condition)
        {
            return _InterpretationData.CalculateAndReplaceVariableValue(_Condition);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB
{
    /// <summary>
    /// Logs the exceptions the MacroB functions catch (<see cref="Obnotec.ISIS.ISOAnalyzer.EventLogger.ISOAnalyzerEventLogger"/>).
    /// </summary>
    internal static class ExceptionsLogger
    {
        internal static void LogError(string _Path, Exception _Exception, int _EventId, System.Diagnostics.EventLogEntryType _Type, int _Category)
        {
            Obnotec.ISIS.ISOAnalyzer.EventLogger.ISOAnalyzerEventLogger.Save(_Exception);
        }
    }

    /// <summary>
    /// Location of the running application.
    /// </summary>
    internal static class ReflectionManager
    {
        internal static string ActualPath
        {
            get { return AppContext.BaseDirectory; }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Setting the MacroB jump function reads that the analyzer configuration does not declare.
    /// </summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary>Whether a label missing from a closed block is an error (rather than a warning).</summary>
        public bool GenerateException { get; set; }
    }
}
