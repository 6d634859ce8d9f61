// The default value the settings manager gives the XML serializer for a marked setting
// (SettingsManager: attribs.XmlDefaultValue = attribute.DefaultValue); none unless the attribute names one.
namespace Obnotec.TISIS.Settings.Attributes
{
    public abstract partial class SettingsAttributeBase
    {
        public object DefaultValue { get; set; }
    }
}
