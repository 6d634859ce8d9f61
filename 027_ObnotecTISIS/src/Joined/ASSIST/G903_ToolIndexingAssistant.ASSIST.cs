// What the G903 tool indexing assistant names beside its own file: the identifiers of its parameters (their
// names are the parameters' identifiers) and how a parameter's word is shown in the program line.
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The identifiers of the tool indexing parameters (the name is the parameter's Identifier).</summary>
    internal enum eIdentifier
    {
        RevolverPoint,
        Tool,
        DecompOffset,
        Speed,
        AdditionalOffsetX,
        OffsetPos
    }
}

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>How a parameter's word is shown: the word alone, or the word with its value.</summary>
    public enum DisplayWhiteSpace
    {
        Parameters,
        ParametersAndValue
    }

    public partial class AssistantParameter
    {
        /// <summary>How the parameter's word is shown in the program line.</summary>
        public DisplayWhiteSpace WordDisplay { get; set; }
    }

    public abstract partial class ISOAssistantBase
    {
        /// <summary>Sets how the word of the parameter is shown; nothing for a missing parameter.</summary>
        protected void SetWordVisible(AssistantParameter _Parameter, DisplayWhiteSpace _Display)
        {
            if (_Parameter != null)
            {
                _Parameter.WordDisplay = _Display;
            }
        }
    }
}
