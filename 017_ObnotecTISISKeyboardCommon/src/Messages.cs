namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Texts of this library's log messages.
    /// </summary>
    internal static class Messages
    {
        /// <summary>Names the keyboard process as not reachable.</summary>
        internal const string KEYBOARD_NOT_RUNNING = "The keyboard is not running.";

        /// <summary>{0} is the reporting type, {1} the exception message.</summary>
        internal const string KEYBOARD_016 = "{0}: {1}";
    }
}
