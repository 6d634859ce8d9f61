// The names the edition and raw-ISO views read the edition settings under,
// joined to the settings members that hold them.
using System.Xml.Serialization;
using ISOTextEditor.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The edition settings (<see cref="Edition"/>).</summary>
        [XmlIgnore]
        public EditionSettings EditionSettings => Edition;
    }

    public partial class EditionSettings
    {
        /// <summary>The text editor settings (<see cref="TextEditor"/>).</summary>
        [XmlIgnore]
        public TextEditorSettings TextEditorSettings => TextEditor;

        /// <summary>The text editor settings in use (<see cref="TextEditor"/>).</summary>
        [XmlIgnore]
        public TextEditorSettings CurrentSettings => TextEditor;

        /// <summary>Whether the open/closed data of the edition view is shown (a saved display choice).</summary>
        public bool OpenClosedDisplayed { get; set; }
    }
}
