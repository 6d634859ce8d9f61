using System;
using System.Diagnostics;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.Services.RSSFeed
{
    /// <summary>The configuration the RSS feeds read their cache folder from.</summary>
    internal static class ConfigurationService
    {
        public static RemoteParameterSet RemoteParameters { get; } = new RemoteParameterSet();

        internal sealed class RemoteParameterSet
        {
            public ConfigurationPathSet ConfigurationPath { get; } = new ConfigurationPathSet();
        }

        internal sealed class ConfigurationPathSet
        {
            /// <summary>The configured folder (<see cref="PathManager"/>).</summary>
            public string GetPath(EnumConfigurationPath _Path)
            {
                return PathManager.InstanceOf[_Path];
            }
        }
    }

    /// <summary>Writes the feeds' failures to the trace log.</summary>
    internal static class LogManagerService
    {
        public static void HandleException(string _Message)
        {
            Trace.WriteLine(_Message);
        }
    }

    /// <summary>Writes the exceptions that end a feed download to the trace log.</summary>
    internal static class ExitLog
    {
        public static void AddExitLog(Exception _Exception)
        {
            Trace.WriteLine(_Exception);
        }
    }
}
