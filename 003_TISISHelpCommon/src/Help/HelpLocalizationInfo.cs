/*
 * Carries a help document's localized title and description as a value type.
 */
namespace TISIS.Help.Common.Help
{
    public struct HelpLocalizationInfo
    {
        public string LocalizedTitle { get; set; }

        public string LocalizedDescription { get; set; }
    }
}
