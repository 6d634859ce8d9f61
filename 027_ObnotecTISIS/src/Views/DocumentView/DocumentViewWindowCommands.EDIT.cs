// The application services the document window commands call under the name
// Program (user rights, features logger, computer and application name); nested so the name
// does not hide the part-data Program type elsewhere in the namespace.
using System;
using System.Reflection;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentViewWindowCommands
    {
        private static class Program
        {
            /// <summary>Name of the running application (entry assembly).</summary>
            public static string ApplicationName
            {
                get { return Assembly.GetEntryAssembly()?.GetName().Name ?? "Obnotec.TISIS"; }
            }

            public static class UserRights
            {
                /// <summary>True when the application option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
                public static bool HasOption(EnumApplicationOption _Option)
                {
                    return RightManager.GetApplicationOption(_Option);
                }
            }

            public static class TisisComputer
            {
                /// <summary>Name of this computer.</summary>
                public static string Name
                {
                    get { return Environment.MachineName; }
                }
            }

            public static class FeaturesLogger
            {
                /// <summary>Logs the use of a feature through the features tracking (015), with the application version.</summary>
                public static bool Log(string _Computer, string _Application, string _Feature, string _Client, string _Hardware, int _Id)
                {
                    string lVersion = Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? string.Empty;
                    return FeaturesTracking.InstanceOf.TrackFeature(_Application, lVersion, _Feature, string.IsNullOrEmpty(_Client) ? _Computer : _Client, _Hardware);
                }
            }
        }
    }
}
