// Stand-in for the analyzer's application settings read by the mirror/rocker lock functions
// (Properties/Settings.settings, whose values are not part of the source): every read throws
// NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        internal static Settings Default
        {
            get { return defaultInstance; }
        }

        internal bool MirrorLockingWithAxisGroup
        {
            get { throw new NotSupportedException("Setting MirrorLockingWithAxisGroup is not available."); }
        }

        internal bool MirrorUnlockingWithAxisGroup
        {
            get { throw new NotSupportedException("Setting MirrorUnlockingWithAxisGroup is not available."); }
        }

        internal bool RockerLockingWithAxisGroup
        {
            get { throw new NotSupportedException("Setting RockerLockingWithAxisGroup is not available."); }
        }

        internal bool RockerUnlockingWithAxisGroup
        {
            get { throw new NotSupportedException("Setting RockerUnlockingWithAxisGroup is not available."); }
        }
    }
}
