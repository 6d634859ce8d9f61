// Joins of the single assistants: a typed value given as text (a choice with that Value), a flag
// choice read as bool ("1"/"true"), the parameter ids named by EnumAssistantParameter, a parameter's
// type (its Id), the configurator/helper steps that read the function's programmed values (the code block,
// ICodeBlock, is declared with IFunction in 102 and is every single function of 021), the decimal
// form of a value, and the packed constants (stand-ins that throw).
using System;
using System.Globalization;
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameterValue
    {
        /// <summary>A text given where a choice is set: the choice with that value.</summary>
        public static implicit operator AssistantParameterValue(string _Text)
        {
            return new AssistantParameterValue { Value = _Text };
        }

        /// <summary>A flag choice read as bool: "1" or "true".</summary>
        public static explicit operator bool(AssistantParameterValue _Choice)
        {
            string text = ReferenceEquals(_Choice, null) ? null : (string)_Choice.Value;
            return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }
    }

    public partial class AssistantParameter
    {
        /// <summary>The parameter's type: its id (Id).</summary>
        public ParameterKey ParameterType
        {
            get { return Id; }
        }

        /// <summary>The decimal value of a text, written invariant ("0.50" gives "0.5"); the text itself when it is no number.</summary>
        public static string GetDecimalValueFromString(string _Text)
        {
            decimal number;
            if (_Text != null && decimal.TryParse(_Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return (number / 1.0000000000000000000000000000m).ToString(CultureInfo.InvariantCulture);
            }
            return _Text;
        }

        /// <summary>The decimal value of a choice's value.</summary>
        public static string GetDecimalValueFromString(AssistantParameterValue _Value)
        {
            return GetDecimalValueFromString(ReferenceEquals(_Value, null) ? null : (string)_Value.Value);
        }
    }

    /// <summary>Configures an assistant from its code block: the values programmed in the block.</summary>
    internal static class AssistantConfigurator
    {
        internal static void Configure(ISOAssistantBase _Assistant, ICodeBlock _Block, ProgramEditor _ProgramEditor)
        {
            if (_Block != null)
            {
                _Assistant.InitializeValues(_Block, _ProgramEditor);
            }
        }
    }

    /// <summary>The step of the milling cycle assistants that applies the movement of the function: its programmed values.</summary>
    internal static class AssistantHelper
    {
        internal static void SetMovementRule(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValues(_Function, _ProgramEditor);
        }
    }

    /// <summary>Packed constants of the assistants: the data is not part of the source.</summary>
    internal static class AssistantsConstants
    {
        internal static string IDT0
        {
            get { throw new NotSupportedException("Constant AssistantsConstants.IDT0 is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The ids of the assistant parameters the assistants look up by id.</summary>
    internal static class EnumAssistantParameter
    {
        internal const string SINUSOIDPRECISION = "SINUSOIDPRECISION";
        internal const string SwissDecoAnalyzerInTurretMachiningMode = "SwissDecoAnalyzerInTurretMachiningMode";
    }

    /// <summary>Packed exception/dialog constants of the assistants.</summary>
    internal enum EnumAssistant
    {
        EXC0213,
        EXC0217,
    }

    internal static class EnumAssistantExtensions
    {
        /// <summary>Stand-in for the packed value of the constant: the data is not part of the source.</summary>
        internal static int ToInt(this EnumAssistant _Constant)
        {
            throw new NotSupportedException("Constant " + _Constant + " is not available.");
        }
    }

    /// <summary>Stand-in for the machine software functions reader (style variant): the data is not part of the source.</summary>
    internal static class SFunctions
    {
        internal static int StyleVariant
        {
            get { throw new NotSupportedException("SFunctions.StyleVariant is not available."); }
        }
    }

    public partial class StopAnticipatedAssistant
    {
        /// <summary>The code of the end option expression parameter (packed constant: not part of the source).</summary>
        private static string ASSISTANT_PARAM_SUBST_ENDOPTION_EXPR
        {
            get { throw new NotSupportedException("Constant ASSISTANT_PARAM_SUBST_ENDOPTION_EXPR is not available."); }
        }
    }
}
