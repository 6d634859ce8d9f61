// The colour settings view's reset button: puts the colours and bold flags of the highlighting
// back to their defaults, leaving the other options (font, margins, intervals) as they are.
using System.Reflection;
using System.Windows.Media;
using System.Xml.Serialization;

namespace ISOTextEditor.Settings
{
    public partial class TextEditorSettings
    {
        public void ResetStylingColorSettings()
        {
            TextEditorSettings defaults = new TextEditorSettings();
            foreach (PropertyInfo property in typeof(TextEditorSettings).GetProperties())
            {
                bool styling = property.PropertyType == typeof(Color)
                    || (property.PropertyType == typeof(bool) && property.Name.StartsWith("Is") && property.Name.EndsWith("Bold"));
                if (styling && property.CanWrite && property.IsDefined(typeof(XmlElementAttribute), false))
                {
                    property.SetValue(this, property.GetValue(defaults));
                }
            }
        }
    }
}
