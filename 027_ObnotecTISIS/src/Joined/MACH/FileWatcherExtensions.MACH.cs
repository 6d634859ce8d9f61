// The file kinds the file watcher services watch and compare names with (EnumComponentExtension): the
// watcher filter of the xml settings files ("*.xml") and the extension of the json feature files
// (".json"), each read from its description (ToEnumDescription).
using System;
using System.ComponentModel;
using System.Reflection;

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    internal enum EnumComponentExtension
    {
        [Description("*.xml")]
        Xml,

        [Description(".json")]
        JSon,
    }

    internal static class EnumDescriptionExtensions
    {
        /// <summary>The text of the member's Description attribute; its name when it has none.</summary>
        internal static string ToEnumDescription(this Enum _Value)
        {
            FieldInfo field = _Value.GetType().GetField(_Value.ToString());
            DescriptionAttribute attribute = field != null ? field.GetCustomAttribute<DescriptionAttribute>() : null;
            return attribute != null ? attribute.Description : _Value.ToString();
        }
    }
}
