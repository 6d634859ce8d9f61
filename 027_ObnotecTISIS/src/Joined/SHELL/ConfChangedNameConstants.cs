// Names under which the general settings raise their changes; as the neighbouring notifications
// of GeneralSettings ("MacroPathChanged", "UpdateNotificationMessageDismissedChangedNotify" ...),
// each name is the text of the constant's name.
namespace Obnotec.TISIS.Settings.Configuration
{
    public static class ConfChangedNameConstants
    {
        public const string LCIDChangedNotify = "LCIDChangedNotify";
        public const string TspkUserPathChangedNotify = "TspkUserPathChangedNotify";
        public const string PartTemplateUserPathChangedNotify = "PartTemplateUserPathChangedNotify";
        public const string UpdateNotificationChangedNotify = "UpdateNotificationChangedNotify";
        public const string AutoSaveEnabledChangedNotify = "AutoSaveEnabledChangedNotify";
        public const string AutoSaveIntervalChangedNotify = "AutoSaveIntervalChangedNotify";
    }
}
