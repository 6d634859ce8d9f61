// Stand-in for the interpreter's application settings (Properties/Settings.settings of the
// isotornos.analisisinterprete assembly), whose values are not part of the source: every read
// throws NotSupportedException.
using System;

namespace isotornos.analisisinterprete.Properties
{
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        internal static Settings Default
        {
            get { return defaultInstance; }
        }

        internal int CODE_UNBLOCK_AXIS
        {
            get { throw new NotSupportedException("Setting CODE_UNBLOCK_AXIS is not available."); }
        }

        internal int CODE_SYNCSLAVESPINDLE_ON
        {
            get { throw new NotSupportedException("Setting CODE_SYNCSLAVESPINDLE_ON is not available."); }
        }

        internal int CODE_SYNCMASTERSPINDLE_ON
        {
            get { throw new NotSupportedException("Setting CODE_SYNCMASTERSPINDLE_ON is not available."); }
        }
    }
}
