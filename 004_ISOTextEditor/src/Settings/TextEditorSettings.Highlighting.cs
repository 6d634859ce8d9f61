// The text colour and weight the sub-program editor view applies, joined to
// the settings that give them, and the highlighting built from settings.
using System.Windows.Media;
using System.Xml.Serialization;

namespace ISOTextEditor.Settings
{
    public partial class TextEditorSettings
    {
        /// <summary>The colour of the editor text (<see cref="TextEditorForegroundColor"/>).</summary>
        [XmlIgnore]
        public Color Color
        {
            get { return ((SolidColorBrush)TextEditorForegroundColor).Color; }
        }

        /// <summary>The editor font is bold (<see cref="EditorBoldFont"/>).</summary>
        [XmlIgnore]
        public bool IsBold
        {
            get { return EditorBoldFont; }
        }
    }
}

namespace ISOTextEditor.Highlighting
{
    public partial class ISOHighlighter
    {
        /// <summary>A highlighting following the settings.</summary>
        public static ISOHighlighter FromTextEditorSettings(ISOTextEditor.Settings.TextEditorSettings _Settings)
        {
            return new ISOHighlighter(_Settings);
        }
    }
}
