using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public partial class EvoDeco_PartValidationRules
    {
        // The machine variable of the spindle clock and the part variable of the spindle start
        // speed: their identifiers are not in the source.
        private static int horloge_broche_id => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("EvoDeco_PartValidationRules.horloge_broche_id");

        private static string broche_start_speed => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("EvoDeco_PartValidationRules.broche_start_speed");
    }

    /// <summary>Text helpers of the part-variable rules.</summary>
    internal static class Utility
    {
        /// <summary>The text without its carriage returns.</summary>
        internal static string RemoveCarriageReturn(string _Text)
        {
            return _Text?.Replace("\r", string.Empty);
        }
    }

    /// <summary>Localized texts of the rules: the current language's text of the key.</summary>
    internal static class WPFMultilanguage
    {
        internal static string StaticLoadString(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key);
        }
    }

    /// <summary>
    /// Names under which the rules read a part variable's value: the value carries its
    /// variable, whose ID is the variable number ($2087 is 2087).
    /// </summary>
    internal static class PartVariableNames
    {
        extension(PartVariableValue _Value)
        {
            public PartVariableValue PartVariable => _Value;

            public int ID => _Value.Number;
        }
    }
}
