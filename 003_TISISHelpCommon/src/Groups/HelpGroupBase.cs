/*
 * Abstract base for help groups; the XmlInclude attributes let XmlSerializer write and read either
 * derived group through a base-typed property.
 */
using System.Xml.Serialization;
using TISIS.Help.Common.Enums;

namespace TISIS.Help.Common.Groups
{
    [XmlInclude(typeof(StandardHelpGroup))]
    [XmlInclude(typeof(MachineHelpGroup))]
    [System.Serializable]
    public abstract class HelpGroupBase
    {
        public abstract EnumHelpGroupType GroupType { get; }

        public abstract override string ToString();
    }
}
