// The models the edition menu bar calls (production version, environment switch,
// active error filter, table generation, error check, machine geometry files, tracer, help) written
// from their callers in Views/EditionView/EditionMenuBar.xaml.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS
{
    /// <summary>Production version of a program: G920 programs carry operation markers with a number and zoom code.</summary>
    public enum EnumVersionProduction
    {
        Standard = 0,
        G920 = 1
    }

    /// <summary>
    /// Values that differ between the development environment and the delivered program (this build
    /// is the delivered program).
    /// </summary>
    public static class EnvironmentTypeHelper
    {
        /// <summary>Whether the program runs in the development environment.</summary>
        public static bool IsDevelopment
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The value for the current environment: the given default outside development; in
        /// development a hidden element is shown and a disabled switch is enabled.
        /// </summary>
        public static T GetCurrentValue<T>(T _Default)
        {
            if (!IsDevelopment)
                return _Default;
            if (_Default is Visibility)
                return (T)(object)Visibility.Visible;
            if (_Default is bool)
                return (T)(object)true;
            return _Default;
        }
    }

    /// <summary>Gathers the errors of a document's code blocs that are still active.</summary>
    public static class CodeBlocFilter
    {
        /// <summary>
        /// The errors of the collection, without the warnings unless asked, and without the
        /// information messages unless asked.
        /// </summary>
        public static ObservableCollection<ProgramingErrorBase> GetActivesString(IEnumerable<ProgramingErrorBase> _CodeBlocs, bool _WithWarnings, bool _WithInformations)
        {
            var lResult = new ObservableCollection<ProgramingErrorBase>();
            if (_CodeBlocs == null)
                return lResult;
            foreach (ProgramingErrorBase lError in _CodeBlocs)
            {
                if (lError == null)
                    continue;
                string lLevel = lError.ErrorLevel.ToString();
                if (!_WithWarnings && lLevel.IndexOf("Warning", StringComparison.OrdinalIgnoreCase) >= 0)
                    continue;
                if (!_WithInformations && lLevel.IndexOf("Info", StringComparison.OrdinalIgnoreCase) >= 0)
                    continue;
                lResult.Add(lError);
            }
            return lResult;
        }
    }

    /// <summary>Asks the user for the axes a table is generated for.</summary>
    public static class TableGenerationManager
    {
        /// <summary>
        /// Lets the user pick among the document's axes; the selection comes back as the axis
        /// names separated by commas. False when there is no axis or the user cancels.
        /// </summary>
        public static bool GetAxisSelectionFromUserSelection(IList<string> _Axes, out string _AxisString)
        {
            _AxisString = null;
            if (_Axes == null || _Axes.Count == 0)
                return false;
            var lWindow = new Window
            {
                Title = "Axes",
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current?.MainWindow
            };
            var lPanel = new System.Windows.Controls.StackPanel { Margin = new Thickness(10) };
            var lBoxes = new List<System.Windows.Controls.CheckBox>();
            foreach (string lAxis in _Axes)
            {
                var lBox = new System.Windows.Controls.CheckBox { Content = lAxis, Margin = new Thickness(0, 0, 0, 4) };
                lBoxes.Add(lBox);
                lPanel.Children.Add(lBox);
            }
            var lOk = new System.Windows.Controls.Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 6, 0, 0) };
            lOk.Click += (_S, _E) => lWindow.DialogResult = true;
            lPanel.Children.Add(lOk);
            lWindow.Content = lPanel;
            if (lWindow.ShowDialog() != true)
                return false;
            List<string> lSelected = lBoxes.Where(_B => _B.IsChecked == true).Select(_B => (string)_B.Content).ToList();
            if (lSelected.Count == 0)
                return false;
            _AxisString = string.Join(",", lSelected);
            return true;
        }
    }

    /// <summary>Checks and exports what the edition view shows.</summary>
    public static class EditionUtils
    {
        /// <summary>
        /// Shows the active errors of the document; null without any error, otherwise whether the
        /// user chose to go on (Yes) despite them.
        /// </summary>
        public static bool? CheckErrorForActivesCodeBloc(ObservableCollection<ProgramingErrorBase> _ActiveErrors, DocumentTspkManager _TspkManager, ProgramDocumentBase _Document)
        {
            if (_ActiveErrors == null || _ActiveErrors.Count == 0)
                return null;
            string lText = string.Join(Environment.NewLine, _ActiveErrors.Select(_E => _E.Line + ": " + _E.ErrorMessage));
            MessageBoxResult lResult = MessageBox.Show(lText, _Document?.FileName ?? string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
            return lResult == MessageBoxResult.Yes;
        }

        /// <summary>Writes the channels of the document's selected program as text files next to the document (one file per channel).</summary>
        public static void ExportPTODocument(ProgramDocumentBase _Document)
        {
            if (_Document == null || string.IsNullOrEmpty(_Document.FileName))
                return;
            var lEditors = _Document.SelectedProgramViewModel?.ProgramEditors;
            if (lEditors == null)
                return;
            string lBase = Path.Combine(Path.GetDirectoryName(_Document.FileName) ?? string.Empty, Path.GetFileNameWithoutExtension(_Document.FileName));
            int lIndex = 1;
            foreach (var lEditor in lEditors)
            {
                File.WriteAllText(lBase + "_" + lIndex + ".txt", lEditor.Text?.Text ?? string.Empty);
                lIndex++;
            }
        }
    }

    /// <summary>Reads the folders of the path configuration for a machine.</summary>
    public static class ConfigurationFileManager
    {
        /// <summary>The configured folder, under the machine's own sub-folder when a machine is given.</summary>
        public static string ReadPath(Obnotec.TISIS.Database.PhysicalMachineDescription _Machine, EnumConfigurationPath _Path)
        {
            string lBase = PathManager.InstanceOf[_Path];
            if (string.IsNullOrEmpty(lBase) || _Machine == null || string.IsNullOrEmpty(_Machine.Name))
                return lBase;
            return Path.Combine(lBase, _Machine.Name);
        }
    }

    /// <summary>File names shown for documents.</summary>
    public static class DocumentViewModel
    {
        /// <summary>The file name without folder and extension; empty for no path.</summary>
        public static string GetFileNameWithoutExtension(string _Path)
        {
            return string.IsNullOrEmpty(_Path) ? string.Empty : Path.GetFileNameWithoutExtension(_Path);
        }
    }

    /// <summary>Machine geometry (G920) files: a physical machine description (<see cref="Obnotec.TISIS.Database.PhysicalMachineDescription.ReadCorrectionFile"/>).</summary>
    public static class G920MachineDescriptor
    {
        /// <summary>Reads the description from the file of the folder.</summary>
        public static Obnotec.TISIS.Database.PhysicalMachineDescription ReadPhysicalMachineDescriptionFromFile(string _Directory, string _FileName)
        {
            return Obnotec.TISIS.Database.PhysicalMachineDescription.ReadCorrectionFile(_Directory, _FileName);
        }
    }

    /// <summary>The physical machine descriptors a document's tool supports are chosen from.</summary>
    public class MachineEditor
    {
        public MachineEditor()
        {
            PhysicalDescriptors = new ObservableCollection<Obnotec.TISIS.Database.PhysicalMachineDescription>();
        }

        /// <summary>The descriptors known to the editor.</summary>
        public ObservableCollection<Obnotec.TISIS.Database.PhysicalMachineDescription> PhysicalDescriptors { get; }

        /// <summary>The descriptor in use.</summary>
        public Obnotec.TISIS.Database.PhysicalMachineDescription SelectedPhysicalDescriptor { get; set; }

        /// <summary>Index of the first descriptor of that name; -1 when none has it.</summary>
        public int GetPhysicalDescriptorIndexFromName(string _Name)
        {
            for (int i = 0; i < PhysicalDescriptors.Count; i++)
            {
                if (string.Equals(PhysicalDescriptors[i]?.Name, _Name, StringComparison.Ordinal))
                    return i;
            }
            return -1;
        }
    }

    /// <summary>A document's tool-support manager: the machine editor that provides the physical descriptors.</summary>
    public class DocumentTspkManager
    {
        public DocumentTspkManager()
        {
            TspkProvider = new MachineEditor();
        }

        /// <summary>The provider of the physical descriptors.</summary>
        public object TspkProvider { get; set; }

        /// <summary>The description sent last to the document.</summary>
        public Obnotec.TISIS.Database.PhysicalMachineDescription SelectedPhysicalDescription { get; private set; }

        /// <summary>Adds the description to the provider's descriptors.</summary>
        public void AddNewPhysicalMachineDescriptor(Obnotec.TISIS.Database.PhysicalMachineDescription _Description)
        {
            if (_Description != null && TspkProvider is MachineEditor lEditor)
                lEditor.PhysicalDescriptors.Add(_Description);
        }

        /// <summary>Selects the provider's descriptor at the index.</summary>
        public void SendSelectedPhysicalDescriptionToTISIS(int _Index, MachineEditor _Editor)
        {
            if (_Editor == null || _Index < 0 || _Index >= _Editor.PhysicalDescriptors.Count)
                return;
            _Editor.SelectedPhysicalDescriptor = _Editor.PhysicalDescriptors[_Index];
            SelectedPhysicalDescription = _Editor.SelectedPhysicalDescriptor;
        }
    }

    /// <summary>Whether the graphical keyboard refreshes the popups (application setting "KeyboardRefresh").</summary>
    public static class KeyboardRefresh
    {
        public static bool IsEnabled
        {
            get { return string.Equals(ConfigurationManager.AppSettings.Get("KeyboardRefresh"), "true", StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>Machine logs: the tracer file of a machine.</summary>
    public static class MachineLogsHelper
    {
        /// <summary>The tracer of the machine, in the folder of the application setting "MachineLogsPath".</summary>
        public static string GetTracerFilePath(string _MachineCode)
        {
            string lFolder = ConfigurationManager.AppSettings.Get("MachineLogsPath") ?? string.Empty;
            return Path.Combine(lFolder, (_MachineCode ?? string.Empty) + ".log");
        }
    }
}

namespace Obnotec.TISIS.DocumentAdapter
{
    using Obnotec.TISIS.Document;

    /// <summary>Help for the document of a machine: a help file per machine in the help folder.</summary>
    public static class DocumentAdapter
    {
        private static string HelpFile(Obnotec.TISIS.Database.PhysicalMachineDescription _Machine)
        {
            if (_Machine == null || string.IsNullOrEmpty(_Machine.Name))
                return null;
            return Path.Combine(PathManager.InstanceOf[EnumConfigurationPath._HELPFILEPATH] ?? string.Empty, _Machine.Name + ".chm");
        }

        /// <summary>Whether a help file stands for the machine.</summary>
        public static bool IsHelpAvailable(Obnotec.TISIS.Database.PhysicalMachineDescription _Machine)
        {
            string lFile = HelpFile(_Machine);
            return lFile != null && File.Exists(lFile);
        }

        /// <summary>Opens the help file of the selected machine.</summary>
        public static void DisplayHelp(MainViewModel _MainViewModel, ProgramDocumentBase _Document)
        {
            string lFile = HelpFile(_MainViewModel?.BrowserViewModel?.SelectedPhysicalMachine);
            if (lFile != null && File.Exists(lFile))
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(lFile) { UseShellExecute = true });
        }
    }
}
