// The settings manager hands the override set to XmlSerializer and reads it by type
// (SettingsManager: new XmlSerializer(type, overrides), overrides.Overrides[type]).
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.XML
{
    public partial class XmlAttributeOverridesEnumerable
    {
        /// <summary>The overrides by type, then by member name (Entries).</summary>
        public Dictionary<Type, Dictionary<string, CustomXmlAttributes>> Overrides => Entries;

        /// <summary>A fresh override set of every entry (GetXmlAttributeOverrides).</summary>
        public static implicit operator XmlAttributeOverrides(XmlAttributeOverridesEnumerable _Overrides)
        {
            return _Overrides == null ? null : _Overrides.GetXmlAttributeOverrides();
        }
    }
}
