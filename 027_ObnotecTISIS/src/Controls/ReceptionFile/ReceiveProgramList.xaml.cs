/*
 * Shows the programs stored on one machine and lets the user save them to disk, delete them, open
 * one in the editor, or send a local file to the machine. The control is its own binding source
 * and raises PropertyChanged for its four properties. Most handlers first test the machine type
 * with MachineHelper.IsXRIMachineType. XRI machines use the raw ISO filter and a
 * RawISOEditorDocument; other machines use a filter based on FileExtensions and parse ISO, tool
 * catalog or PTO files, checking the target machine type before sending. Results go back through
 * the hosting window: clearing its machine, closing it, or setting its DialogResult to null after
 * a failure.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.MachineDatabase;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;
using File = System.IO.File;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    /// <summary>
    /// Interaction logic for ReceiveProgramList.xaml
    /// </summary>
    public partial class ReceiveProgramList : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Hosting window. Handlers close it, clear its SelectedMachine, or set its DialogResult to
        /// null when an operation fails.
        /// </summary>
        private readonly ReceptionProgramWindow m_MainWindow;
        private TRIMachine m_SelectedMachine;
        private ObservableCollection<string> m_SelectedProgramNames;
        private MainViewModel m_mainViewModel;
        private ObservableCollection<string> m_FileExtensions;

        /// <summary>
        /// DataContext is set before InitializeComponent so that bindings created while the XAML
        /// loads resolve against this instance. The properties are assigned before any subscriber
        /// exists, so their change notifications go nowhere. The extensions are copied into a new
        /// collection, and a null sequence makes that constructor throw.
        /// </summary>
        public ReceiveProgramList(ReceptionProgramWindow _MainWindow, MainViewModel _MainViewModel, TRIMachine _SelectedMachine, IEnumerable<string> _FileExensions)
        {
            DataContext = this;

            m_MainWindow = _MainWindow;
            SelectedMachine = _SelectedMachine;
            SelectedProgramNames = new ObservableCollection<string>();
            FileExtensions = new ObservableCollection<string>(_FileExensions);
            MainViewModel = _MainViewModel;

            InitializeComponent();
        }

        /// <summary>
        /// Provides the MachineContainer used for machine-type lookups and the ReceptionOpenFile
        /// methods that hand programs to the editor.
        /// </summary>
        public MainViewModel MainViewModel
        {
            set
            {
                m_mainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }

            get { return m_mainViewModel; }
        }

        /// <summary>
        /// Every handler dereferences this machine and its MachineInfos without a null check, so it
        /// must be set while the buttons can be used.
        /// </summary>
        public TRIMachine SelectedMachine
        {
            set
            {
                m_SelectedMachine = value;
                OnPropertyChanged(nameof(SelectedMachine));
            }

            get { return m_SelectedMachine; }
        }
        /// <summary>
        /// Names the handlers act on. It starts empty. Save chooses its mode from the count, and
        /// open uses only element 0.
        /// </summary>
        public ObservableCollection<string> SelectedProgramNames
        {
            set 
            {
                m_SelectedProgramNames = value;
                OnPropertyChanged(nameof(SelectedProgramNames));
            }

            get { return m_SelectedProgramNames; }

        }
        /// <summary>
        /// Matched against extensions upper-cased from Path.GetExtension with a case-sensitive
        /// Contains. Entries therefore match only when written in upper case with the leading dot,
        /// for example ".ISO".
        /// </summary>
        public ObservableCollection<string> FileExtensions
        {
            set{
                m_FileExtensions = value;
                OnPropertyChanged(nameof(FileExtensions));
            }

            get { return m_FileExtensions; }

        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so it cannot become null between the check and
        /// the call if the last subscriber detaches on another thread. The setters pass nameof
        /// explicitly, so CallerMemberName only fills in the name for other callers.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler _Temp = PropertyChanged;
            if (_Temp != null)
            {
                _Temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Clearing the window's machine returns it to the machine selection step.
            m_MainWindow.SelectedMachine = null;
        }

        /// <summary>
        /// With exactly one name selected, a save dialog writes that program to a chosen file. With
        /// several, a folder dialog writes each program into that folder under its own name. With
        /// none, nothing happens. Any exception shows the saving-error message and resets the
        /// window's DialogResult. Files written before the exception stay on disk, and in the
        /// multi-file case the remaining names are not written.
        /// </summary>
        private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
        {
            try
            {
                string _File = "";
                if (SelectedProgramNames.Count() == 1)
                {
                    string _ProgramName = SelectedProgramNames.FirstOrDefault();
                    SaveFileDialog _SaveFileDialog = new SaveFileDialog();

                    // XRI machines get the raw ISO filter and all other machines get the
                    // extension-based filter, so the dialog offers the same file types that
                    // ButtonSendFile_OnClick accepts for that machine.
                    if (MachineHelper.IsXRIMachineType(SelectedMachine.MachineInfos.MachineType))
                    {
                        _SaveFileDialog.Filter = FindBoftCnc();
                    }
                    else
                    {
                        _SaveFileDialog.Filter = FindCnc();
                    }

                    // Pre-fills the dialog with the program's name on the machine, so a plain
                    // confirm keeps that name.
                    _SaveFileDialog.FileName = _ProgramName;

                    bool? _DialogResult = _SaveFileDialog.ShowDialog();
                    // ShowDialog returns a nullable bool; cancelling gives false, so only an
                    // explicit confirm writes anything.
                    if ((_DialogResult != null) && (bool)_DialogResult)
                    {
                        _File = _SaveFileDialog.FileName;

                        // Fetches the program text from the machine. A null result writes no file
                        // and shows no message.
                        string _Program = SelectedMachine.GetPart(_ProgramName);
                        if (_Program != null)
                        {
                            // StreamWriter truncates an existing file. The save dialog's own
                            // overwrite prompt is the only confirmation on this path.
                            StreamWriter _SaveStreamWriter = new StreamWriter(_File);
                            _SaveStreamWriter.Write(_Program);
                            _SaveStreamWriter.Close();
                        }
                    }
                }
                else if (SelectedProgramNames.Count() > 1)
                {
                    // The folder browser comes from Windows Forms because WPF has no folder
                    // picker. Its result is compared against the Windows Forms DialogResult enum.
                    System.Windows.Forms.FolderBrowserDialog _FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

                    if (_FolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string _Folder = _FolderBrowserDialog.SelectedPath;
                        foreach (string _Part in SelectedProgramNames)
                        {
                            // The path is built by plain concatenation. For example, folder C:\Out
                            // and program P1.ISO give C:\Out\P1.ISO.
                            _File = _Folder + @"\" + _Part;
                            if (File.Exists(_File))
                            {
                                // The warning text is built from the localized "already exists"
                                // text, the program name on its own line, and the localized
                                // overwrite question.
                                string[] _MessageArray = new string[] 
                                    {MultiLanguageResource.FindResource(@"830000288/PARTFILEALREADYEXISTS"), 
                                     Environment.NewLine,
                                     _Part,
                                     Environment.NewLine,
                                     MultiLanguageResource.FindResource(@"830000289/FILEOVERWRITE") };
                                if (MessageBox.Show(String.Concat(_MessageArray), 
                                    "", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                                {
                                    // Answering No skips only this program; the loop goes on with
                                    // the remaining names.
                                    continue;
                                }
                            }

                            // Content is fetched only after any overwrite question is answered, so
                            // a skipped program is never read from the machine.
                            string _Program = SelectedMachine.GetPart(_Part);
                            if (_Program != null)
                            {
                                StreamWriter _SaveStreamWriter = new StreamWriter(_File);
                                _SaveStreamWriter.Write(_Program);
                                _SaveStreamWriter.Close();
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                MessageBox.Show(MultiLanguageResource.FindResource(@"829000300/FILESAVINGERROR"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                // Setting DialogResult to null is the failure signal this control gives the
                // hosting window. The same assignment appears in the open handler and the
                // machine-off handler.
                m_MainWindow.DialogResult = null;
            }
        }

        /// <summary>
        /// One confirmation covers the whole selection, and then DeletePart runs for each name in
        /// order. There is no try/catch, so an exception from DeletePart ends the loop and the
        /// remaining names are not deleted.
        /// </summary>
        private void ButtonDelete_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MessageBox.Show(MultiLanguageResource.FindResource(@"829001644/DELETEFILETOOLDIALOG"), "", 
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                foreach (string _Program in SelectedProgramNames)
                { 
                    SelectedMachine.DeletePart(_Program);
                }
            }
        }

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            m_MainWindow.Close();
        }

        /// <summary>
        /// Opens only the first selected name. An empty selection makes the [0] index throw, which
        /// ends in the saving-error message. When no exception occurs, the window closes even if
        /// nothing was opened: an extension missing from FileExtensions, an unrecognized extension,
        /// or the resave warning all still reach Close.
        /// </summary>
        private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
        {
            try
            {
                var machineType = SelectedMachine.MachineInfos.MachineType;
                if (MachineHelper.IsXRIMachineType(machineType)) {

                    var enumMachine = SelectedMachine;
                    var selectedPart = SelectedProgramNames[0];

                    var part = enumMachine.GetPart(selectedPart);

                    // XRI programs go to the editor unparsed, together with the machine's DNCLib
                    // type, whatever their extension.
                    m_mainViewModel.ReceptionOpenFileFromMachine(selectedPart, part, SelectedMachine.MachineInfos.DNCLibMachineType);
                } 
                else
                {
                    string _File = SelectedMachine.GetPart(SelectedProgramNames[0]);
                    // The extension is upper-cased so it can be compared with FileExtensions and
                    // the extension constants; "p1.iso" becomes ".ISO".
                    string _Extension = Path.GetExtension(SelectedProgramNames[0]).ToUpper();

                    string _SelectedProgramName = SelectedProgramNames[0];

                    if (FileExtensions.Contains(_Extension))
                    {
                         if ((_Extension == PartFileHelper.ISO_FILE_EXTENSION)
                            || (_Extension == PartFileHelper.ISO_FILE_EXTENSION_MPF_MACHINE)
                            || (_Extension == PTODocument.PTO_FILE_EXTENSION))
                        {
                            MachineContainer _MachineContainer = m_mainViewModel.MachineContainer;
                            // Finds the first machine in the container whose MachineType equals
                            // the selected machine's. A missing container or machine list yields
                            // null through the ?. chain and leads to the resave message instead of
                            // an exception.
                            IMachine _Machine = _MachineContainer?.GetMachines()?.FirstOrDefault(_Item => _Item.MachineType == SelectedMachine.MachineInfos.MachineType);
                            if (_Machine != null)
                            {
                                // The matched machine's type is cast to the DNCLib enum that
                                // ReceptionOpenFileFromMachine expects.
                                m_mainViewModel.ReceptionOpenFileFromMachine(_SelectedProgramName, _File, (Obnotec.DNCLib.EnumMachineType)_Machine.MachineType);
                            }
                            else
                            {
                                MessageBox.Show(MultiLanguageResource.FindResource(@"829000026/PLEASERESAVE"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        else
                        {
                            // Tool files and XML files are opened through the separate
                            // ReceptionOpenFileFromTuringMachine path, which takes the TISIS
                            // machine type rather than a DNCLib one.
                            if (FileExtensionHelper.IsTool(_Extension) || (_Extension == PartFileHelper.XML_FILE_EXTENSION))
                            {
                                m_mainViewModel.ReceptionOpenFileFromTuringMachine(_SelectedProgramName, _File, SelectedMachine.MachineInfos.MachineType);
                            }
                        }
                    }
                }

                // Reached only when no exception was thrown, so a failed open leaves the window
                // open.
                m_MainWindow.Close();
            }
            catch (Exception _Ex)
            {
                // A parser failure gets the "please resave" text. Every other exception, including
                // a bad index or a failed fetch, gets the generic saving-error text.
                if (_Ex is DNCParserException)
                {
                    MessageBoxResult _Response =
                        MessageBox
                            .Show(MultiLanguageResource.FindResource(@"829000026/PLEASERESAVE"),
                                "", MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else
                {
                    MessageBox.Show(MultiLanguageResource.FindResource(@"829000300/FILESAVINGERROR"), 
                        "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                ReceiveProgramList _Comp = this;
                // Raises ProgramListView.MachineOffExceptionEvent with this control as the source,
                // so handlers registered for that event on the route are told the open failed.
                RoutedEventArgs _EventArgs = new RoutedEventArgs(ProgramListView.MachineOffExceptionEvent);
                _Comp.RaiseEvent(_EventArgs);
                m_MainWindow.DialogResult = null;
            }
        }

        /// <summary>
        /// Builds the save/open dialog filter for machines that are not XRI. A PTO extension wins:
        /// if it is found, the combined PTO/MPF/tool filter is returned even when ISO is also
        /// listed. Otherwise, ISO in FileExtensions yields an ISO-only filter made from its
        /// localized label plus the extension. With neither, the filter is empty.
        /// </summary>
        private string FindCnc()
        {
            // SelectedProgramNames.Contains compares whole names, so that half of the test matches
            // only a selected name that equals the extension string itself.
            if (SelectedProgramNames.Contains(Obnotec.TISIS.Document.PTODocument.PTO_FILE_EXTENSION) || FileExtensions.Contains(Obnotec.TISIS.Document.PTODocument.PTO_FILE_EXTENSION))
            {
                return string.Concat(
                    MultiLanguageResource.FindResource(@"829002786/OPTION_PTO"), 
                    Obnotec.TISIS.Document.PTODocument.PTO_FILE_EXTENSION, 
                    MultiLanguageResource.FindResource(@"829000224/IS$FILES"),
                    MultiLanguageResource.FindResource(@"829000125/OR"), 
                    PartFileHelper.ISO_FILE_EXTENSION_MPF_MACHINE,
                    MultiLanguageResource.FindResource(@"829001624/ToolFiles"));
            }
            else if (FileExtensions.Contains(PartFileHelper.ISO_FILE_EXTENSION))
            {
                return MultiLanguageResource.FindResource(@"829002266/ISO") + PartFileHelper.ISO_FILE_EXTENSION;
            }
            return "";
        }

        private void ProgramListView_OnMachineOffException(object _Sender, RoutedEventArgs _E)
        {
            m_MainWindow.DialogResult = null;
        }

        /// <summary>
        /// Picks a local file and sends it to the selected machine. File names longer than
        /// MACHINE_MAX_FILENAME_LENGTH are refused. XRI machines receive the loaded raw ISO text.
        /// Other machines get files parsed by type, and the file's own machine type must match the
        /// selected machine before sending. Nested try blocks keep read errors (FILEREADINGERROR)
        /// apart from send errors (SENDFILEERROR).
        /// </summary>
        private void ButtonSendFile_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MachineHelper.IsXRIMachineType(SelectedMachine.MachineInfos.MachineType))
            {
                OpenFileDialog _OpenFileDialog = new OpenFileDialog();
                _OpenFileDialog.Filter = FindBoftCnc();
                bool? _DialogResult = _OpenFileDialog.ShowDialog();
                if ((_DialogResult != null) && (bool)_DialogResult)
                {
                    // Only the file name is measured, not the folder. For C:\Work\P100.ISO the
                    // length checked is that of "P100.ISO", which is 8.
                    if (Path.GetFileName(_OpenFileDialog.FileName).Length <= SDData.Global.Machine.MACHINE_MAX_FILENAME_LENGTH)
                    {
                        try
                        {
                            RawISOEditorDocument _RawISOEditorDocument = new RawISOEditorDocument();
                            // The Load result is not checked. A failure surfaces only as an
                            // exception, which the surrounding catch reports as a send error.
                            bool _Result = _RawISOEditorDocument.Load(_OpenFileDialog.FileName, SelectedMachine.MachineInfos.DNCLibMachineType);
                            SelectedMachine.SendPart(Path.GetFileName(_OpenFileDialog.FileName), _RawISOEditorDocument.ISO);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(MultiLanguageResource.FindResource(@"SENDFILEERROR"),
                                "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(MultiLanguageResource.FindResource(@"829000299/FILENAMEISTOOLARGE"),
                            "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                }
            } else
            {

                OpenFileDialog _OpenFileDialog = new OpenFileDialog();
                _OpenFileDialog.Filter = FindCnc();
                bool? _DialogResult = _OpenFileDialog.ShowDialog();

                if ((_DialogResult != null) && (bool)_DialogResult)
                {
                    if (Path.GetFileName(_OpenFileDialog.FileName).Length <= SDData.Global.Machine.MACHINE_MAX_FILENAME_LENGTH)
                    {
                        string _FilePath = _OpenFileDialog.FileName;
                        // The upper-cased extension picks the parser. An extension matching none
                        // of the three branches below does nothing and shows no message.
                        string _Extension = Path.GetExtension(_FilePath).ToUpper();

                        if ((_Extension == PartFileHelper.ISO_FILE_EXTENSION)
                            || (_Extension == PartFileHelper.ISO_FILE_EXTENSION_MPF_MACHINE)
                            || (_Extension == PartFileHelper.ISO_FILE_EXTENSION_FOR_GENCODES))
                        {
                            try
                            {
                                // CreateParser picks a parser for the path. The parsed program is
                                // then added to a fresh PartFile, whose header supplies the parent
                                // machine id used below.
                                DNCParserBase _Parser = DNCParserBase.CreateParser(_FilePath);
                                PartFile _PartFile = new PartFile();
                                Obnotec.DNCLib.Part.Data.Program _ParsedProgram = _Parser.Parse(_PartFile, _FilePath);
                                _PartFile.Programs.Add(_ParsedProgram);

                                MachineContainer _MachineContainer = MainViewModel.MachineContainer;
                                // The file's header ParentId must equal a machine's UniqueID in
                                // the container, and that machine's type must match the selected
                                // machine. A missing container, an unknown id or a different type
                                // all show the wrong-machine-type warning.
                                IMachine _Machine = _MachineContainer?.GetMachines()?.FirstOrDefault(_Item => _Item.UniqueID == _PartFile.Header.ParentId);
                                if ((_Machine != null) && (_Machine.MachineType == SelectedMachine.MachineInfos.MachineType))
                                {
                                    try
                                    {
                                        // The inner catch reports failures of the transfer itself.
                                        // Parsing errors fall through to the outer catch and are
                                        // reported as reading errors.
                                        SelectedMachine.SendPart(Path.GetFileName(_FilePath), _PartFile);
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show(MultiLanguageResource.FindResource(@"SENDFILEERROR"),
                                            "", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(MultiLanguageResource.FindResource(@"WRONGMACHINETYPE"),
                                        "", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(MultiLanguageResource.FindResource(@"FILEREADINGERROR"),
                                    "", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        else if (FileExtensionHelper.IsTool(_Extension) || (_Extension == PartFileHelper.XML_FILE_EXTENSION))
                        {
                            try
                            {
                                // Create chooses a serializer from the path, and Load reads the
                                // catalog from that same path.
                                ToolArticleCatalog _Catalog = ToolArticleCatalogSerializer.Create(_FilePath).Load(_FilePath);
                                // Both sides are cast to int, so the catalog header's machine type
                                // and the machine's type are matched by numeric value.
                                if ((int)_Catalog.Header.MachineType == (int)SelectedMachine.MachineInfos.MachineType)
                                {
                                    try
                                    {
                                        SelectedMachine.SendPart(Path.GetFileName(_FilePath), _Catalog);
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show(MultiLanguageResource.FindResource(@"SENDFILEERROR"),
                                            "", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(MultiLanguageResource.FindResource(@"WRONGMACHINETYPE"),
                                        "", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(MultiLanguageResource.FindResource(@"FILEREADINGERROR"),
                                    "", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        else if (_Extension == PTODocument.PTO_FILE_EXTENSION)
                        {
                            try
                            {
                                // The raw text is read before parsing, and that unparsed text is
                                // what gets sent. The parser is used only to obtain the header for
                                // the machine check and for SendPart.
                                string _PtoContent = File.ReadAllText(_FilePath);
                                PTOParser _PtoParser = new PTOParser();
                                PartFile _PartFile = _PtoParser.Parse(_FilePath);

                                MachineContainer _MachineContainer = MainViewModel.MachineContainer;
                                IMachine _Machine = _MachineContainer?.GetMachines()?.FirstOrDefault(_Item => _Item.UniqueID == _PartFile.Header.ParentId);
                                if ((_Machine != null) && (_Machine.MachineType == SelectedMachine.MachineInfos.MachineType))
                                {
                                    try
                                    {
                                        SelectedMachine.SendPart(Path.GetFileName(_FilePath), _PtoContent, _PartFile.Header);
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show(MultiLanguageResource.FindResource(@"SENDFILEERROR"),
                                            "", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(MultiLanguageResource.FindResource(@"WRONGMACHINETYPE"),
                                        "", MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(MultiLanguageResource.FindResource(@"FILEREADINGERROR"),
                                    "", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(MultiLanguageResource.FindResource(@"829000299/FILENAMEISTOOLARGE"),
                            "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                } 

            }
        }


        /// <summary>
        /// Builds the dialog filter for XRI machines. The filter appears only when ISO is in
        /// FileExtensions; it is the localized label followed by the MPF and ISO extension
        /// constants. Otherwise the result is empty.
        /// </summary>
        private string FindBoftCnc()
        {
            if (FileExtensions.Contains(PartFileHelper.ISO_FILE_EXTENSION))
            {
                return MultiLanguageResource.FindResource(@"830003618/BOFT_ISO_FILTERING") + PartFileHelper.ISO_FILE_EXTENSION_MPF_MACHINE + PartFileHelper.ISO_FILE_EXTENSION;
            }
            return "";
        }

        private void ProgramListView_OnMachineParsingErrorException(object _Sender, RoutedEventArgs _E)
        {
            
        }
    }
}
