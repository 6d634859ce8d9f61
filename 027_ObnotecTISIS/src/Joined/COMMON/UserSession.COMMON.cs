// The logged-in user's session as the converters read it: the user policy (USR_* keys -> values; USR_ADV_DIGIT
// non-zero = display in mm/100), the Package.Instance text reader, and Dig (a mm value in the display resolution
// the policy chooses: mm/100 or mm/10).
using System.Collections.Generic;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    internal sealed class UserSession
    {
        public const string USR_ADV_DIGIT = "USR_ADV_DIGIT";

        private static readonly UserSession s_Current = new UserSession();
        private readonly Dictionary<string, int> m_UserPolicy = new Dictionary<string, int>();

        public static UserSession Current
        {
            get { return s_Current; }
        }

        public Dictionary<string, int> UserPolicy
        {
            get { return m_UserPolicy; }
        }
    }

    internal static class WearDisplayExtensions
    {
        public static double Dig(this double _Value, bool _AdvancedDigit)
        {
            return _AdvancedDigit ? _Value * 100.0 : _Value * 10.0;
        }
    }
}

namespace Obnotec.TISIS.Package
{
    internal static class Instance
    {
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
}
