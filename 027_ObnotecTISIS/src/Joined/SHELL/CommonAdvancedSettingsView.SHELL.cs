// The advanced settings view (remote debugging, maintenance and option debuggers): the feature, text and
// message identifiers it names are packed values not in the sources (every reader throws); its texts are
// LocalizationHelper.STR; its parent window is the window that hosts it.
using System;
using System.Windows;

namespace Obnotec.TISIS.Settings.Views.Advanced
{
    public partial class CommonAdvancedSettingsView
    {
        /// <summary>The text of a packed text identifier (LocalizationHelper.STR).</summary>
        private static string STR(int _Id)
        {
            return LocalizationHelper.STR(_Id);
        }

        /// <summary>The window that hosts the view (null when it is not shown in a window).</summary>
        private object GetParentWindow()
        {
            return Window.GetWindow(this);
        }
    }

    /// <summary>Licensed feature identifiers (packed values).</summary>
    internal static class ETisisFeature
    {
        public static int RemoteDebug { get { throw new NotSupportedException("Feature identifier RemoteDebug is not available."); } }
    }

    /// <summary>Packed text identifiers.</summary>
    internal static class EStrings
    {
        internal static class Id
        {
            public static int STR25021 { get { throw new NotSupportedException("Text identifier STR25021 is not available."); } }
            public static int STR58020 { get { throw new NotSupportedException("Text identifier STR58020 is not available."); } }
        }
    }

    /// <summary>Event log message identifiers (packed values).</summary>
    internal static class EMessageId
    {
        public static int MsgIdTisisRemoteSessionData { get { throw new NotSupportedException("Message identifier MsgIdTisisRemoteSessionData is not available."); } }
    }
}
