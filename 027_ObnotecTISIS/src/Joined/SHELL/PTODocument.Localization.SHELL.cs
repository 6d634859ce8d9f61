// The PTO document's save error reads its message as
// Localization.GetData().FormatString(default text, LK key): the text of the key in the program's
// localization (Local), else the default text the caller gives. The keys are the DNCLib message
// keys (Obnotec.DNCLib.Localization.LK); MESSAGE_ERROR_SAVE_PROGRAM_TRY_AGAIN_IN_SAVE_MENU is
// declared without a known number (it is also the event id of the log entry).
namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private static class Localization
        {
            private static readonly LocalizationData s_Data = new LocalizationData();

            public static LocalizationData GetData()
            {
                return s_Data;
            }
        }

        private sealed class LocalizationData
        {
            /// <summary>The localized text of the key, or the default text when the key has none.</summary>
            public string FormatString(string _DefaultText, Obnotec.DNCLib.Localization.LK _Key)
            {
                string l_Text = Local.Instance.GetLocalizedTextEx(_Key, true);
                return string.IsNullOrEmpty(l_Text) ? _DefaultText : l_Text;
            }
        }
    }
}

namespace Obnotec.DNCLib.Localization
{
    /// <summary>The DNCLib message keys.</summary>
    public enum LK
    {
        MESSAGE_ERROR_SAVE_PROGRAM_TRY_AGAIN_IN_SAVE_MENU
    }
}
