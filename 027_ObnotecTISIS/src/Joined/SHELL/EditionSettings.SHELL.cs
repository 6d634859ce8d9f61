// Names the settings views and the edition holders use on EditionSettings.
using ISOTextEditor.Settings;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class EditionSettings
    {
        /// <summary>The editor settings the colour views bind to (the declared TextEditor).</summary>
        [XmlIgnore]
        public TextEditorSettings Editor
        {
            get { return TextEditor; }
        }

        /// <summary>Shallow copy (MemberwiseClone) that Clone starts from.</summary>
        internal object ShallowCopy()
        {
            return MemberwiseClone();
        }
    }
}
