// Names the main program's edition and raw-ISO views use for editor
// settings: two joined to the settings that hold them, and the code-folding switch the edition
// view sets from the program view (shown only user code or not).
using System.Xml.Serialization;

namespace ISOTextEditor.Settings
{
    public partial class TextEditorSettings
    {
        /// <summary>The energy-optimization margin is shown (<see cref="EnergyOptimizationMarginVisible"/>).</summary>
        [XmlIgnore]
        public bool ShowEnergyOptimizationMargin
        {
            get { return EnergyOptimizationMarginVisible; }
            set { EnergyOptimizationMarginVisible = value; }
        }

        /// <summary>The editor font is bold (<see cref="EditorBoldFont"/>).</summary>
        [XmlIgnore]
        public bool BoldFont
        {
            get { return EditorBoldFont; }
            set { EditorBoldFont = value; }
        }

        bool m_EnableFolding;

        /// <summary>Code folding is on in the editors.</summary>
        public bool EnableFolding
        {
            get { return m_EnableFolding; }
            set
            {
                m_EnableFolding = value;
                NotifyPropertyChanged(() => EnableFolding);
            }
        }
    }
}
