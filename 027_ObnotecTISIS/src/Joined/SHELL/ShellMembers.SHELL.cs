// The members the shell's main view model, ribbon tabs and program list call, written from their callers.
using SolroTro.Client.Discovery;
using System.Windows;

namespace Obnotec.TISIS
{
    internal static class MessageBoxOwnedTextForms
    {
        extension(System.Windows.MessageBox)
        {
            /// <summary>A plain message (OK button), shown over the application's main window when asked.</summary>
            public static MessageBoxResult Show(string _Text, string _Caption, bool _OverMainWindow)
            {
                return System.Windows.MessageBox.Show(_Text, _Caption, MessageBoxButton.OK, MessageBoxImage.None, _OverMainWindow);
            }
        }
    }
}

namespace Obnotec.TISIS.Settings
{
    public partial class SettingsWindow
    {
        /// <summary>Opens the settings dialog over the window holding the given element, showing the main view model (as the application's settings request does).</summary>
        public static bool? ShowSettingsWindow(DependencyObject _Owner)
        {
            System.Windows.Window l_Window = new SettingsWindow();
            l_Window.DataContext = MainViewModel.Instance;
            l_Window.Owner = (_Owner == null ? null : System.Windows.Window.GetWindow(_Owner)) ?? Application.Current?.MainWindow;
            return l_Window.ShowDialog();
        }
    }
}

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        /// <summary>Shows the window modally; true when the packages were added (dialog result true).</summary>
        public new bool ShowDialog()
        {
            return base.ShowDialog() == true;
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The system's default choices for how documents open.</summary>
    internal static class SystemDefault
    {
        /// <summary>Whether a new document window opens on the secondary monitor (off unless set).</summary>
        public static bool OpenOnSecondaryMonitor { get; set; }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        /// <summary>The id of the machine this station runs on: the monitored machine with this id is the local machine.</summary>
        [System.Xml.Serialization.XmlElement]
        public int MachineId { get; set; }
    }
}

namespace Obnotec.TISIS.Right
{
    /// <summary>The data connection the rights are read over.</summary>
    public static class DataAccess
    {
        /// <summary>The id of the open data connection (0 while none is open).</summary>
        public static int ConnectionId { get; set; }
    }

    public partial class RightManagerAccess
    {
        /// <summary>True when the application option is granted to the user (the rights read over the given connection).</summary>
        public static bool IsExistingOption(int _ConnectionId, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The answer (and the buttons) of a message dialog.</summary>
    public enum MsgBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    /// <summary>Dialogs the main view model opens over its window.</summary>
    public static class MainViewModelHelper
    {
        /// <summary>Shows a message over the main view model's window with the given button; returns the button pressed.</summary>
        public static MsgBoxResult OpenMessageDialog(MainViewModel _MainViewModel, string _Text, string _Caption, string _ButtonText, MsgBoxResult _Buttons)
        {
            MessageBoxButton l_Buttons = _Buttons == MsgBoxResult.Yes || _Buttons == MsgBoxResult.No ? MessageBoxButton.YesNo
                : _Buttons == MsgBoxResult.Cancel ? MessageBoxButton.OKCancel : MessageBoxButton.OK;
            Window l_Owner = _MainViewModel == null ? null : _MainViewModel.MainWindow;
            MessageBoxResult l_Result = l_Owner != null
                ? System.Windows.MessageBox.Show(l_Owner, _Text, _Caption, l_Buttons)
                : System.Windows.MessageBox.Show(_Text, _Caption, l_Buttons);
            return (MsgBoxResult)(int)l_Result;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private Obnotec.TISIS.Document.DocumentBase m_CurrentDocument;

        /// <summary>The document opened last (set before its view is built).</summary>
        public Obnotec.TISIS.Document.DocumentBase CurrentDocument
        {
            get { return m_CurrentDocument; }
            set
            {
                m_CurrentDocument = value;
                NotifyPropertyChanged(nameof(CurrentDocument));
            }
        }
    }

    /// <summary>Creates subprogram files: a new one in the subprogram folder, or a copy of an existing one.</summary>
    public class CreateSubProgramForm
    {
        /// <summary>The file the form created (null when the user cancelled).</summary>
        public string FileName { get; private set; }

        /// <summary>Duplicates the subprogram <paramref name="_Filename"/>: asks for the new name (in the same folder) and copies the file there.</summary>
        public CreateSubProgramForm(string _Filename)
        {
            string l_Target = AskFileName(System.IO.Path.GetDirectoryName(_Filename), System.IO.Path.GetFileName(_Filename));
            if (!string.IsNullOrEmpty(l_Target) && !string.Equals(l_Target, _Filename, System.StringComparison.OrdinalIgnoreCase))
            {
                System.IO.File.Copy(_Filename, l_Target, true);
                FileName = l_Target;
            }
        }

        /// <summary>Asks for the name of a new subprogram in <paramref name="_Directory"/>, creates the empty file and returns its path (null when cancelled).</summary>
        public static string CreateNewSubProgram(string _Directory)
        {
            string l_Target = AskFileName(_Directory, null);
            if (string.IsNullOrEmpty(l_Target))
            {
                return null;
            }
            if (!System.IO.File.Exists(l_Target))
            {
                System.IO.File.WriteAllText(l_Target, string.Empty);
            }
            return l_Target;
        }

        private static string AskFileName(string _Directory, string _ProposedName)
        {
            var l_Dialog = new Microsoft.Win32.SaveFileDialog();
            if (!string.IsNullOrEmpty(_Directory))
            {
                l_Dialog.InitialDirectory = _Directory;
            }
            if (!string.IsNullOrEmpty(_ProposedName))
            {
                l_Dialog.FileName = _ProposedName;
            }
            return l_Dialog.ShowDialog() == true ? l_Dialog.FileName : null;
        }
    }

    /// <summary>Reads the subprograms of a folder: per program number, the pairs (tool, subprogram name).</summary>
    public static class SubProgramReader
    {
        public static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Tuple<int, string>>> Read(string _Directory)
        {
            // The layout of the subprogram files (program number, tools) is not in the sources.
            throw new System.NotSupportedException("SubProgramReader.Read: the subprogram file layout is not in the source.");
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The folders of the installed packages.</summary>
    public static class SystemPath
    {
        /// <summary>The folder of the machine package of the given name, under the program folder (whose Machines
        /// subfolder holds the shipped plug-ins, as the ISO analyzer's machine folder).</summary>
        public static string GetPackageMachineFolder(string _PackageName)
        {
            return System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, _PackageName);
        }
    }

    /// <summary>The service of the machine tool packages.</summary>
    public sealed class MachineToolsPackageService
    {
        private static readonly MachineToolsPackageService s_Instance = new MachineToolsPackageService();

        public static MachineToolsPackageService Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The name of the machine package: empty, the machines ship in the program folder itself.</summary>
        public string MachinePackageName
        {
            get { return string.Empty; }
        }
    }

}

namespace Obnotec.TISIS.Services.SolroTro
{
    public partial class NetworkManager
    {
        /// <summary>The connection the machines are reached over: the networking mode in use.</summary>
        public TRIContinuousDiscoveryClient.EnumNetworkingMode ConnectionIdentifierInUse
        {
            get { return NetworkingMode; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>A PTO document for the main view model whose modules are given (machine informations of the main view model, as the parameterless form).</summary>
        public PTODocument(ModulesManager _ModulesManager) : this()
        {
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Loads the machine catalogue from the plug-ins of the machines folder, narrowed to the given subtype,
        /// template and post-processor (067's InitMachineContainer, as the compare program loads it).</summary>
        protected virtual void CreateMachine(string _MachinesFolder, Obnotec.DNCLib.EnumMachineSubtype _MachineSubtype, global::TISIS.MachineBackend.Common.Enums.EnumMachineTemplates _MachineTemplate, Obnotec.TISIS.Database.EnumPostProcessor _PostProcessor)
        {
            Obnotec.TISIS.Database.DatabaseManager.InitMachineContainer(_MachinesFolder, _MachineSubtype, _MachineTemplate, _PostProcessor);
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ProgramListParsingExtensions
    {
        extension(Obnotec.TISIS.Monitoring.TRIMachine _Machine)
        {
            /// <summary>The ISO parser of the given machine's type (null when no parser serves it).</summary>
            public Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase GetParserFor(Obnotec.TISIS.Database.IMachine _DatabaseMachine)
            {
                return Obnotec.TISIS.Document.DNCParserManager.GetParser(_DatabaseMachine.DncLibMachineType);
            }
        }

        extension(Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase _Parser)
        {
            /// <summary>The program <paramref name="_ProgramName"/> read into the part file (<see cref="Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase.Parse"/>).</summary>
            public Obnotec.DNCLib.Part.Data.Program ParsedProgram(Obnotec.DNCLib.Part.Data.PartFile _PartFile, string _ProgramName)
            {
                return _Parser.Parse(_PartFile, _ProgramName);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class PartProgramsExtensions
    {
        // The program list reads a part file's programs (PartFile.Program) as its program: the name is the main
        // (first) program's name, and parsed programs join the part's programs.
        extension(System.Collections.ObjectModel.ObservableCollection<Obnotec.DNCLib.Part.Data.Program> _Programs)
        {
            /// <summary>The name of the part's main (first) program; null without programs.</summary>
            public string Name
            {
                get { return _Programs.Count > 0 && _Programs[0] != null ? _Programs[0].Name : null; }
            }

            /// <summary>The programs of the part, where the programs parsed for it are added.</summary>
            public System.Collections.ObjectModel.ObservableCollection<Obnotec.DNCLib.Part.Data.Program> SubPgms
            {
                get { return _Programs; }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class MachineMatchingExtensions
    {
        // The program list matches the selected (connected) machine against the database machines by the kind of
        // machine both know: the connected machine's type in its machine infos, the database machine's TRI type.
        extension(Obnotec.TISIS.Database.IMachine _Machine)
        {
            /// <summary>The machine's identity in the connected machines' terms: its TRI machine type.</summary>
            public SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType? ID
            {
                get { return _Machine.TRIMachineType; }
            }
        }

        extension(Obnotec.TISIS.Monitoring.TRIMachine _Machine)
        {
            /// <summary>The connected machine's type (from its current machine infos); null without infos.</summary>
            public SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType? ID
            {
                get { return _Machine.CurrentMachineInfos != null ? _Machine.CurrentMachineInfos.MachineType : null; }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        private Obnotec.TISIS.MainWindow m_MainView;

        /// <summary>The window's view model: the window itself (it holds the packages it shows).</summary>
        public AddNewArticlePackage ViewModel
        {
            get { return this; }
        }

        /// <summary>The package configuration file to add: the one package the window loads (Packages).</summary>
        public string PackageConfigPath
        {
            get { return Packages != null && Packages.Count > 0 ? Packages[0] : null; }
            set { Packages = new System.Collections.ObjectModel.ObservableCollection<string>(string.IsNullOrEmpty(value) ? new string[0] : new[] { value }); }
        }

        /// <summary>The main view the window was opened from.</summary>
        public Obnotec.TISIS.MainWindow MainView
        {
            get { return m_MainView; }
            set
            {
                m_MainView = value;
                OnPropertyChanged(nameof(MainView));
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The main view: the application's main window showing this view model.</summary>
        public MainWindow MainView
        {
            get { return System.Windows.Application.Current == null ? null : System.Windows.Application.Current.MainWindow as MainWindow; }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The configuration of the program's optional workflows.</summary>
    public static class ConfigurationManagement
    {
        private static readonly TISISConfiguration s_TISISConfiguration = new TISISConfiguration();

        public static TISISConfiguration TISISConfiguration
        {
            get { return s_TISISConfiguration; }
        }
    }

    /// <summary>The TISIS workflow switches.</summary>
    public sealed class TISISConfiguration
    {
        /// <summary>Whether process sheets are active (programs opened are checked against the machine program manager); off unless set.</summary>
        public bool ProcesSheetActivation { get; set; }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>Whether the PTO was opened from the general program manager.</summary>
        public bool FromGeneralProgramManager { get; set; }

        /// <summary>Whether the PTO is identified as a program of the machine's program manager (and its tools match the machine's).</summary>
        public bool IsPTOIdentified { get; set; }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>The view's data context: the view itself (set at construction), as the document opening reads it.</summary>
        public new DocumentView DataContext
        {
            get { return base.DataContext as DocumentView; }
            set { base.DataContext = value; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The document's file access: the document itself (its FileName is the file it reads and writes).</summary>
        public ProgramDocumentBase Adapter
        {
            get { return this; }
        }
    }
}

// The document views the main view model opens a file in take, beside the document, whether the content is loaded
// without its header primitives (sub-programs always, other programs when the program's loading option says so).
namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        public DocumentView(Obnotec.TISIS.Document.ProgramDocumentBase _Document, bool _IgnoreHeaderPrimitives) : this(_Document)
        {
            IgnoreHeaderPrimitives = _IgnoreHeaderPrimitives;
        }

        /// <summary>Whether the content was loaded without its header primitives.</summary>
        public bool IgnoreHeaderPrimitives { get; private set; }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentView
    {
        public RawISOEditorDocumentView(Obnotec.TISIS.Document.RawISOEditorDocument _Document, bool _IgnoreHeaderPrimitives) : this(_Document)
        {
            IgnoreHeaderPrimitives = _IgnoreHeaderPrimitives;
        }

        /// <summary>Whether the content was loaded without its header primitives.</summary>
        public bool IgnoreHeaderPrimitives { get; private set; }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    public partial class SubProgramEditorDocumentView
    {
        public SubProgramEditorDocumentView(Obnotec.TISIS.Document.SubProgramEditorDocument _Document, bool _IgnoreHeaderPrimitives) : this(_Document)
        {
            IgnoreHeaderPrimitives = _IgnoreHeaderPrimitives;
        }

        /// <summary>Whether the content was loaded without its header primitives.</summary>
        public bool IgnoreHeaderPrimitives { get; private set; }
    }
}
