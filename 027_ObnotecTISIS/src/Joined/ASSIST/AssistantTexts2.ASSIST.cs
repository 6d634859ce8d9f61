// Texts of single assistants whose source is hidden (packed): the words the G903 tool indexing assistant
// relabels its parameters with on a revolver point, the names/values of the inclined threading function's
// placement parameter and the spindle field texts. Each read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameter
    {
        /// <summary>Relabels the parameter's word (shown name).</summary>
        public void SetWordsParameter(string _Word)
        {
            Name = _Word;
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G903_ToolIndexingAssistant
    {
        private static string CiEId
        {
            get { throw new NotSupportedException("Text G903 CiEId is not available."); }
        }

        private static string CstringIOAId
        {
            get { throw new NotSupportedException("Text G903 CstringIOAId is not available."); }
        }
    }

    public partial class InclinedThreadingAssistant
    {
        /// <summary>The inclined threading function's texts (packed).</summary>
        private static class InclinedThreadFunction
        {
            internal static string StrG81PlaceOnUB { get { throw new NotSupportedException("Text InclinedThreadFunction.StrG81PlaceOnUB is not available."); } }
            internal static string StrG81PlaceOnUBSpindle { get { throw new NotSupportedException("Text InclinedThreadFunction.StrG81PlaceOnUBSpindle is not available."); } }
            internal static string StrG81PlaceOnUBCounterSpindle { get { throw new NotSupportedException("Text InclinedThreadFunction.StrG81PlaceOnUBCounterSpindle is not available."); } }
        }

        /// <summary>The spindle fields of the assistant.</summary>
        private enum AssistantFieldText
        {
            SelectedSpindle,
            SelectedCounterSpindle,
        }
    }

    internal static class AssistantFieldTextExtensions
    {
        /// <summary>The shown text of a spindle field (packed).</summary>
        internal static string ToSpindle(this Enum _Field)
        {
            throw new NotSupportedException("Text of spindle field " + _Field + " is not available.");
        }
    }
}
