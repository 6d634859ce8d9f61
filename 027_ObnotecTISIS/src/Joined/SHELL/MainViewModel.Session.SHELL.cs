// The current session's rights as the main view model asks them (CurrentSession.CurrentUser.MayI(option):
// forwarded to the application rights, RightManager, and in force), the build configuration of the running
// program (CurrentTFOInformation.CompilationConfiguration, read from the assembly's configuration attribute),
// and texts whose values are not in the sources (help topic, localized formats: the readers throw).
using System;
using System.Reflection;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    /// <summary>Build configurations of the program.</summary>
    public enum CompilationConfiguration
    {
        Release,
        Debug,
        Alpha
    }

    public partial class MainViewModel
    {
        private static readonly SessionInformation s_CurrentSession = new SessionInformation();
        private static readonly TFOInformation s_CurrentTFOInformation = new TFOInformation();

        /// <summary>The session of the logged user.</summary>
        protected SessionInformation CurrentSession
        {
            get { return s_CurrentSession; }
        }

        /// <summary>The build information of the running program.</summary>
        protected TFOInformation CurrentTFOInformation
        {
            get { return s_CurrentTFOInformation; }
        }

        /// <summary>The logged user of a session.</summary>
        public sealed class SessionInformation
        {
            private readonly SessionUser m_CurrentUser = new SessionUser();

            public SessionUser CurrentUser
            {
                get { return m_CurrentUser; }
            }
        }

        /// <summary>A logged user: an option is allowed when the application rights grant it.</summary>
        public sealed class SessionUser
        {
            public bool MayI(EnumApplicationOption _Option)
            {
                return RightManager.GetApplicationOption(_Option);
            }
        }

        /// <summary>The build information of the program's assembly.</summary>
        public sealed class TFOInformation
        {
            /// <summary>
            /// The configuration the program was built in: the assembly's configuration attribute when it names one,
            /// else the compiler's DEBUG symbol.
            /// </summary>
            public CompilationConfiguration CompilationConfiguration
            {
                get
                {
                    AssemblyConfigurationAttribute _Attribute = typeof(MainViewModel).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>();
                    CompilationConfiguration _Configuration;
                    if (_Attribute != null && Enum.TryParse(_Attribute.Configuration, true, out _Configuration))
                    {
                        return _Configuration;
                    }
#if DEBUG
                    return CompilationConfiguration.Debug;
#else
                    return CompilationConfiguration.Release;
#endif
                }
            }
        }
    }

    /// <summary>Help topics (their identifiers are not in the sources).</summary>
    public static class HelpTopic
    {
        public static class General
        {
            public static string ScreenDescription { get { throw new NotSupportedException("Help topic General.ScreenDescription is not available."); } }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    /// <summary>Localized formats (texts not in the sources).</summary>
    internal static class Resources
    {
        internal static string messageErrorProgramFormat { get { throw new NotSupportedException("Resource text messageErrorProgramFormat is not available."); } }
    }
}

namespace Obnotec.TISIS.Pilot
{
    /// <summary>The machine informations of the application (MainViewModel.MachineInformations) and their machine catalogue.</summary>
    public static class MachineInformationsExtensions
    {
        extension(MachineInformations)
        {
            /// <summary>The machine informations of the application's main view model (null before it exists).</summary>
            public static MachineInformations Instance
            {
                get { return MainViewModel.Instance != null ? MainViewModel.Instance.MachineInformations : null; }
            }
        }

        extension(MachineInformations _Informations)
        {
            /// <summary>The machine catalogue (DatabaseManager.MachineContainer).</summary>
            public Obnotec.TISIS.Database.MachineDatabase.MachineContainer MachineContainer
            {
                get { return Obnotec.TISIS.Database.DatabaseManager.MachineContainer; }
            }
        }
    }
}
