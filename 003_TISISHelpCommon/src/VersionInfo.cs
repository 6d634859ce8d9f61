using System;
using System.Diagnostics;
using System.Reflection;

namespace TISIS.Help.Common
{
    public static class VersionInfo
    {
        static VersionInfo()
        {
#if DEBUG
            VersionStatus = EnumVersionStatus.Debug;
#else
            VersionStatus = EnumVersionStatus.Stable;
#endif
        }

        public static string ShortVersionNumber
        {
            get
            {
                Version lVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return VersionStatus != EnumVersionStatus.Stable
                    ? string.Format("{0} {1}", lVersion.ToString(2), VersionStatus)
                    : lVersion.ToString(2);
            }
        }

        public static string VersionNumberWithoutStatus
        {
            get
            {
                Version lVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return lVersion.ToString(3);
            }
        }

        public static string FullVersionNumber
        {
            get
            {
                Version lVersion = Assembly.LoadFile(Process.GetCurrentProcess().MainModule.FileName).GetName().Version;
                return VersionStatus != EnumVersionStatus.Stable
                    ? string.Format("{0} {1}", lVersion, VersionStatus)
                    : lVersion.ToString();
            }
        }

        public static EnumVersionStatus VersionStatus { get; }

        public enum EnumVersionStatus
        {
            Debug,
            Stable
        }
    }
}
