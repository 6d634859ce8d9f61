// The message reader, message keys, string helper and settings client the sub-program
// find-and-replace dialog calls. The message texts are hidden resources: the reader throws.
using System;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>Keys of the messages the find-and-replace dialog shows.</summary>
    internal static class MessageDictionary
    {
        internal const string SEARCH_TEXT_NOT_FOUND = "SEARCH_TEXT_NOT_FOUND";
        internal const string REPLACE_ALL_COUNT = "REPLACE_ALL_COUNT";
        internal const string FIND_ALL_COUNT = "FIND_ALL_COUNT";
    }

    /// <summary>Reads the text of a message key, filled with the arguments (hidden resource).</summary>
    internal static class Message
    {
        internal static string Get(string _Key, params object[] _Args)
        {
            throw new NotSupportedException("Message text " + _Key + " is not available.");
        }
    }

    /// <summary>String helpers of the dialog.</summary>
    internal sealed class CommonHelper
    {
        internal static readonly CommonHelper Instance = new CommonHelper();

        /// <summary>True when the text holds at least one character.</summary>
        internal bool IsStringNotEmpty(string _Text)
        {
            return !string.IsNullOrEmpty(_Text);
        }
    }

    /// <summary>The user's choices the dialog starts from.</summary>
    internal sealed class SettingsClient
    {
        internal static readonly SettingsClient Instance = new SettingsClient();

        /// <summary>Whether the search matches whole words only.</summary>
        internal bool AppFindAndReplaceWholeWordValue { get; set; }
    }
}

namespace Obnotec.TISIS.Base
{
    /// <summary>Ids of the application's hidden texts.</summary>
    internal static class ObnotecBase
    {
        internal static int TINotFoundID { get { throw new NotSupportedException("Packed id ObnotecBase.TINotFoundID is not available."); } }
    }
}

namespace Obnotec.TISIS.Controls.Search
{
    /// <summary>Reads a text by id or text, with the application's name as the settings name it (hidden resource).</summary>
    internal static class AppNameExt
    {
        internal static string NamedAccordingSettings(int _Id, bool _Arg1)
        {
            throw new NotSupportedException("Packed text " + _Id + " is not available.");
        }

        internal static string NamedAccordingSettings(string _Text, bool _Arg1)
        {
            throw new NotSupportedException("Packed text AppNameExt.NamedAccordingSettings is not available.");
        }
    }
}
