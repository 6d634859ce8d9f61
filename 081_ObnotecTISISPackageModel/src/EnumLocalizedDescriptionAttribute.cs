using System;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Names the localization key of the description of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumLocalizedDescriptionAttribute : Attribute
    {
        public EnumLocalizedDescriptionAttribute(string _Key)
        {
            Key = _Key;
        }

        public string Key { get; private set; }
    }
}
