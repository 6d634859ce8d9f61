// The feature-use log the program document writes when a user without the debug/surface
// option switches a calculation mode (ProgramDocumentBase.SetMachine.cs): the rights it asks (in force), the user
// and host names it logs and the log itself (trace listeners).
using System;
using System.Diagnostics;
using System.Globalization;

namespace Obnotec.TISIS.Right
{
    /// <summary>Readability of the application options (<see cref="RightManager.GetApplicationOption(EnumApplicationOption)"/>).</summary>
    public static class Rights
    {
        public static bool IsApplicationOptionReadable(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS.Common
{
    /// <summary>Logs the use of features: user, host, time, feature and details.</summary>
    public static class FeaturesLogger
    {
        public static bool AddLogItem(string _UserName, string _HostName, DateTime _Time, string _Feature, string _Detail1, string _Detail2, int _Value)
        {
            Trace.TraceInformation(string.Format(CultureInfo.InvariantCulture, "{0:o};{1};{2};{3};{4};{5};{6}", _Time, _UserName, _HostName, _Feature, _Detail1, _Detail2, _Value));
            return true;
        }
    }

    /// <summary>The user and host the features are logged for.</summary>
    public static class SettingsManager
    {
        public static class ApplicationOptions
        {
            public static string UserName
            {
                get { return Environment.UserName; }
            }
        }

        public static class ApplicationSettings
        {
            public static string HostName
            {
                get { return Environment.MachineName; }
            }
        }
    }
}
