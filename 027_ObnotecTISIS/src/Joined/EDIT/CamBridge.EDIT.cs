// What the edition view's CAM export names: the program's one Mastercam Swiss
// launcher, the logger it is given, its generation (RunAsync: the launcher's own licence-bound
// run); the editor's interpreter results; the operation ids of zone groups and zones (the CAM
// operation the zones were made for); the main view model's controller services (the program's logger).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.Launcher;
using Obnotec.TISIS.CAM.Bridge.Result;

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class CamBridgeLauncherNames
    {
        private static readonly Lazy<MastercamSwissLauncher> s_Launcher = new Lazy<MastercamSwissLauncher>(() => new MastercamSwissLauncher());
        private static readonly ConditionalWeakTable<MastercamSwissLauncher, StrongBox<Logger>> s_Loggers = new ConditionalWeakTable<MastercamSwissLauncher, StrongBox<Logger>>();

        extension(MastercamSwissLauncher)
        {
            /// <summary>The program's Mastercam Swiss launcher.</summary>
            public static MastercamSwissLauncher MastercamSwissLauncherInstance
            {
                get { return s_Launcher.Value; }
            }
        }

        extension(MastercamSwissLauncher _Launcher)
        {
            /// <summary>The logger the launcher was given.</summary>
            public Logger Logger
            {
                get { return s_Loggers.GetOrCreateValue(_Launcher).Value; }
                set { s_Loggers.GetOrCreateValue(_Launcher).Value = value; }
            }

            /// <summary>Generates the Mastercam files of the configuration (<see cref="MastercamSwissLauncher.RunAsync"/>).</summary>
            public Task<MastercamSwissOutput> CabGenerateMastercamFiles(MastercamSwissConfig _Config)
            {
                return _Launcher.RunAsync(_Config);
            }
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>The editor's interpreter: the interpreter results of its last analysis.</summary>
            public ProgramEditorInterpreter Interpreter
            {
                get { return new ProgramEditorInterpreter(_Editor); }
            }
        }
    }

    /// <summary>The interpreter results of an editor's last analysis (none before the first).</summary>
    public sealed class ProgramEditorInterpreter
    {
        private readonly ProgramEditor m_Editor;

        public ProgramEditorInterpreter(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public IList<IInterpreterResult> Results
        {
            get
            {
                var lResult = m_Editor.AnalyzerResult;
                return lResult == null || lResult.InterpreterResults == null ? new List<IInterpreterResult>() : lResult.InterpreterResults;
            }
        }
    }

    /// <summary>The CAM operations of an editing session's zone groups and zones.</summary>
    internal static class SessionEditor
    {
        /// <summary>The CAM operation a zone was made for (its TextZoneOperation id).</summary>
        public static int GetOperationId(TextZone _Zone)
        {
            if (_Zone.Operation == null)
                throw new InvalidOperationException("The zone was not made for a CAM operation.");
            return _Zone.Operation.Id;
        }

        /// <summary>The CAM operation a zone group was made for: the operation of its zones.</summary>
        public static int GetOperationId(TextZoneGroup _Group)
        {
            TextZone lZone = _Group.TextZones.FirstOrDefault(_Zone => _Zone.Operation != null);
            if (lZone == null)
                throw new InvalidOperationException("The zone group was not made for a CAM operation.");
            return lZone.Operation.Id;
        }

        /// <summary>Whether the group's operation is the child of another: nothing in the source gives it.</summary>
        public static bool IsChildOperation(TextZoneGroup _Group)
        {
            throw new NotSupportedException("SessionEditor.IsChildOperation: what makes an operation a child is not in the source.");
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private static readonly ApplicationController s_Controller = new ApplicationController();

        /// <summary>The application's controller (its services).</summary>
        internal ApplicationController Controller
        {
            get { return s_Controller; }
        }

        /// <summary>The application's controller: its services.</summary>
        internal sealed class ApplicationController
        {
            private readonly ApplicationServices m_Services = new ApplicationServices();

            public ApplicationServices Services
            {
                get { return m_Services; }
            }
        }

        /// <summary>The application's services: its logger.</summary>
        internal sealed class ApplicationServices
        {
            public Logger Logger
            {
                get { return Logger.Instance; }
            }
        }
    }
}
