using System.Globalization;

namespace Obnotec.TISIS.ISOAnalyzer.Config
{
    /// <summary>Settings of the analyzer the languages read: the culture numbers are written in for the messages.</summary>
    internal static class ConfigManager
    {
        /// <summary>The culture of the user interface, which the messages are shown in.</summary>
        internal static CultureInfo Culture { get { return CultureInfo.CurrentCulture; } }
    }
}
