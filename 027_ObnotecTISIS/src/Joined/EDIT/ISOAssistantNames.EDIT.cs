// The part-info view lists the part-variable assistants under their localized
// name, matches pages to assistants by their name key, and copies each parameter's value and
// validity from the assistants of the document.
namespace Obnotec.TISIS.ISOAssistant
{
    public partial class ISOAssistantBase
    {
        /// <summary>The localization key of the assistant's name (<see cref="LocalizableName"/>).</summary>
        public string Name => LocalizableName;

        /// <summary>The localized name of the assistant (<see cref="LocalizedName"/>).</summary>
        public string Label => LocalizedName;
    }

    public partial class AssistantParameter
    {
        /// <summary>True when the parameter's value was found valid.</summary>
        public bool Valid { get; set; }
    }
}

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class GenericISOAssistantControl
    {
        /// <summary>True while the page showing the control is the selected one.</summary>
        public bool IsSelected { get; set; }
    }
}
