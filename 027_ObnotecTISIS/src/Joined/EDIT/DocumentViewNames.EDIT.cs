// Names the part-variable views, the document view, the raw ISO editor tab and
// the sub-program window call that stand nowhere else.
// - PartVariableMainView: whether its document's input data (the part) is loaded, the program
//   document it shows (Program) and the dialog that fills the part's dialog-input variables;
// - System.Windows.MessageBox.Show(..., bool): the question shown over the application's main window;
// - XmlLanguage.GetInstance(): the texts of the current language; XmlLanguage.FrenchKey: the key of
//   the French language (hidden: throws);
// - the document view's keyboard commands whose work is not in this build (TAum export/import, DRC
//   retracts, CAM optimisation, code viewer) throw NotSupportedException.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Views.PartVariableView
{
    public partial class PartVariableMainView
    {
        /// <summary>True when the view's document and its part (the input data) are loaded.</summary>
        public bool IsInputInitialized
        {
            get { return Document != null && Document.Part != null; }
        }

        /// <summary>The program document the view shows.</summary>
        public ProgramDocumentBase Program
        {
            get { return Document; }
        }

        /// <summary>
        /// Opens the dialog filling the part's dialog-input variables, with the rules of the document's
        /// machine; returns it once closed.
        /// </summary>
        public Obnotec.TISIS.Controls.PartVariable.InputDialog.InputDialogWindow OpenFillVariableDialog(PartFile _Part)
        {
            var dialog = new Obnotec.TISIS.Controls.PartVariable.InputDialog.InputDialogWindow(
                new ObservableCollection<PartVariableValue>(_Part.PartVariables.Where(_V => _V.HasDialogInput)),
                ((MachinePtoBase)Document.Machine).PartVariableRules);
            dialog.Owner = Application.Current?.MainWindow;
            dialog.ShowDialog();
            return dialog;
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class MessageBoxOwnedForms
    {
        extension(System.Windows.MessageBox)
        {
            /// <summary>The message box, shown over the application's main window when asked.</summary>
            public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image, bool _OverMainWindow)
            {
                Window l_Owner = _OverMainWindow ? Application.Current?.MainWindow : null;
                return l_Owner != null
                    ? System.Windows.MessageBox.Show(l_Owner, _Text, _Caption, _Button, _Image)
                    : System.Windows.MessageBox.Show(_Text, _Caption, _Button, _Image);
            }
        }
    }

    /// <summary>The texts of the current language.</summary>
    internal sealed class CurrentLanguageTexts
    {
        internal static readonly CurrentLanguageTexts Instance = new CurrentLanguageTexts();

        private CurrentLanguageTexts()
        {
        }

        public string GetString(string _Key)
        {
            return LocalizationManager.GetString(_Key, false);
        }
    }

    internal static class XmlLanguageTexts
    {
        extension(XmlLanguage _Language)
        {
            /// <summary>The texts of the current language.</summary>
            public CurrentLanguageTexts GetInstance()
            {
                return CurrentLanguageTexts.Instance;
            }

            /// <summary>The key of the French language (hidden: not in this build).</summary>
            public string FrenchKey
            {
                get { throw new NotSupportedException("The key of the French language is not available."); }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Exports the document as TAum (Ctrl+F9); not available in this build.</summary>
        public bool ExportTAum()
        {
            throw new NotSupportedException("The TAum export is not available.");
        }

        /// <summary>Imports a TAum file into the document (Ctrl+F7); not available in this build.</summary>
        public bool ImportTAum()
        {
            throw new NotSupportedException("The TAum import is not available.");
        }

        /// <summary>The DRC/BRC/CHC maximum retract command (Alt+F9); not available in this build.</summary>
        public void CommandDRCBRCCHCMaxRetract()
        {
            throw new NotSupportedException("The DRC/BRC/CHC maximum retract command is not available.");
        }

        /// <summary>The DRC L max retract command (Alt+F9 without DRC functions); not available in this build.</summary>
        public void CommandDRCLmaxRetract()
        {
            throw new NotSupportedException("The DRC L max retract command is not available.");
        }

        /// <summary>The CAM optimisation of the document (Ctrl+F12); not available in this build.</summary>
        public void CamOptimizationCommand()
        {
            throw new NotSupportedException("The CAM optimisation is not available.");
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>Shows the document's code viewer (Ctrl+F5/F6); not available in this build.</summary>
        public bool ShowCodeViewer()
        {
            throw new NotSupportedException("The code viewer is not available.");
        }
    }
}

namespace Obnotec.TISIS.Views.PartInfoView
{
    internal static class DocumentUserRightNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The user the document is edited by: the logged-on user of its main view-model.</summary>
            public global::TISIS.UserRights.Data.Users.User UserRight
            {
                get { return _Document.GetMainViewModel()?.UserRight; }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class CAMProjectManagerRefresh
    {
        extension(Obnotec.TISIS.CAM.Project.CAMProjectManager)
        {
            /// <summary>Refreshes the CAM project document's editors after its programs were rewritten (<see cref="CAMProjectEditors.Refresh"/>).</summary>
            public static void Refresh(CAMProjectDocument _Document)
            {
                _Document.Editors.Refresh();
            }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class MastercamOutputChannelParts
    {
        extension(Obnotec.TISIS.CAM.Bridge.Result.MastercamSwissOutputChannel _Channel)
        {
            /// <summary>
            /// The part (program channel) the output channel was generated for: its number, as the
            /// generated ids the insertion requests filter by are the output's channel numbers.
            /// </summary>
            public int PartId
            {
                get { return _Channel.Number; }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>The machine a CAM project is for, as its .syp file gives it.</summary>
    internal sealed class CAMProjectMachine
    {
        public CAMProjectMachine(Obnotec.TISIS.CAM.Project.CAMProject _Project)
        {
            Configuration = new CAMProjectMachineConfiguration(_Project);
        }

        public CAMProjectMachineConfiguration Configuration { get; }
    }

    internal sealed class CAMProjectMachineConfiguration
    {
        private readonly Obnotec.TISIS.CAM.Project.CAMProject m_Project;

        public CAMProjectMachineConfiguration(Obnotec.TISIS.CAM.Project.CAMProject _Project)
        {
            m_Project = _Project;
        }

        /// <summary>The machine type of the project's .syp file (<see cref="Obnotec.TISIS.CAM.Project.CAMProject.GetMachineType"/>).</summary>
        public Obnotec.DNCLib.EnumMachineType MachineType
        {
            get { return Obnotec.TISIS.CAM.Project.CAMProject.GetMachineType(m_Project.Path); }
        }
    }

    internal static class CAMProjectMachineNames
    {
        extension(Obnotec.TISIS.CAM.Project.CAMProject _Project)
        {
            /// <summary>The machine the project is for.</summary>
            public CAMProjectMachine Machine
            {
                get { return new CAMProjectMachine(_Project); }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>The application the edition view works in: its main view-model.</summary>
    internal static class ApplicationModel
    {
        public static MainViewModel Current
        {
            get { return MainViewModel.Instance; }
        }
    }

    /// <summary>The paths the edition view writes a CAM project's output to.</summary>
    internal static class TextResolver
    {
        /// <summary>
        /// The output file of the project: in the project's folder, named after its source (the project's
        /// name and the suffix, with the project file extension when asked; <see cref="Obnotec.TISIS.CAM.Project.CAMProjectManager.GetSourceName"/>).
        /// </summary>
        public static string ResolveOutputPath(MainViewModel _Application, Obnotec.TISIS.CAM.Project.CAMProject _Project, string _Suffix, bool _WithExtension)
        {
            string l_Name = Obnotec.TISIS.CAM.Project.CAMProjectManager.Instance.GetSourceName(_Project, _Suffix, _WithExtension);
            string l_Folder = string.IsNullOrEmpty(_Project.Path) ? null : System.IO.Path.GetDirectoryName(_Project.Path);
            return string.IsNullOrEmpty(l_Folder) ? l_Name : System.IO.Path.Combine(l_Folder, l_Name);
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class ChannelEditorPartNames
    {
        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>The program channel the editor edits (<see cref="ISOTextEditor.ProgramEditor.Part"/>).</summary>
            public Obnotec.DNCLib.Part.Data.ProgramChannel CurrentPart
            {
                get { return _Editor.Part; }
            }
        }

        extension(Obnotec.DNCLib.Part.Data.Operation _Operation)
        {
            /// <summary>Where the operation starts in its channel's text (<see cref="Obnotec.DNCLib.Part.Data.Operation.StartOffset"/>).</summary>
            public int Offset
            {
                get { return _Operation.StartOffset; }
            }
        }
    }
}
