/*
 * Opens, creates, saves and exports a work program document whose saved form is a container
 * holding the generated program text plus the tool geometry data that the text alone does not
 * carry. Each load path (template, container file, TIM file) builds a fresh PartFile, parses text
 * into a Program, wraps it in a ProgramViewModel, runs LoadFromParser, optionally normalizes
 * channels, then assigns File and clears undo history so the loaded document starts unmodified.
 * Saving runs the other way: the program is regenerated to text, non-empty tool geometries are
 * copied into ToolInfos, and the container is written. ApplyToolInfos restores those geometries on
 * the next open. After a template or container file is loaded, a change handler is attached to the
 * tool catalogs' command manager, and Dispose detaches it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.PopupWindow;
using Obnotec.TISIS.Controls.Transfer;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.DNCLib.Part;
using Encryptor;
using System.IO;
using System.Windows.Threading;
using Obnotec.TISIS.CAM.Project;
using Obnotec.DNCLib.Helper;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data.Helper;
using System.ComponentModel;
using Obnotec.DNCLib.Product.EventArguments;
using Obnotec.TISIS.Localization;


namespace Obnotec.TISIS.Document
{
    public partial class WorkProgramDocument : ProgramDocumentBase
    {
        /// <summary>
        /// Starts null and is read and written in this class only through FileInternal.
        /// </summary>
        protected PartFile m_File = null;
        private string m_FileName;

        /// <summary>
        /// Appended to each name taken from the name dialog in SaveInternal, SaveForCompare and
        /// Rename, and reported as the default extension.
        /// </summary>
        public static readonly string FILE_EXTENSION = ".IWP";
        /// <summary>
        /// Set on each PartFile created here before parsing, whatever machine type the caller
        /// passes; the parser and LoadFromParser receive the real machine type separately.
        /// </summary>
        public static readonly string DEFAULT_MODEL_NAME = "DNC.MachineModel.TNS.T268";

        /// <summary>
        /// The post-processing feature is registered before the created notification goes out, so
        /// it is already in place when that notification is raised.
        /// </summary>
        public WorkProgramDocument() : base()
        {
            DocumentFeatureManager.RegisterFeature(this, new DocumentPostProcessing(this));
            NotificationCommand.RaiseDocumentCreated(this);
        }

        #region "Override methods"

        public override void SuspendFileWatcher()
        {
            // Only sets the suspension flag; no thread is stopped here.
            m_FileWatcherThreadSuspend = true;
        }

        public override void ResumeFileWatcher()
        {
        }

        public override string GetDisplayFilename()
        {
            // Drops directory and extension: a FileName ending in PART1.IWP displays as PART1.
            return Path.GetFileNameWithoutExtension(FileName);
        }

        public override string DefaultDocumentExtension { get { return FILE_EXTENSION; } }

        /// <summary>
        /// Returns false only when LoadFromParser fails. Nothing here catches exceptions, so
        /// failures in reading, generating or parsing propagate to the caller.
        /// </summary>
        public override bool CreateFromTemplate(PartTemplate _Template)
        {
            string strContent = "";

            // A plain template is read as text, and a generated one names a CAM project whose
            // master part is turned into program text. In either case, if the template file does
            // not exist, the content stays empty and an empty program is parsed.
            if (!_Template.IsGenerated)
            {
                if (FileHelper.IsFileExisting(_Template.TemplateFileName))
                {
                    strContent = System.IO.File.ReadAllText(_Template.TemplateFileName);
                }
            }
            else if (FileHelper.IsFileExisting(_Template.TemplateFileName))
            {
                CAMProject project = CAMProjectManager.GetInstance().GetProject(_Template.TemplateFileName);

                strContent = GeneratorFactory.GetGenerator(_Template.MachineModel).Generate(project.MasterPart, MainViewModel.Program);
            }

            // The placeholder token is stripped and the program name derived from the template's
            // program number is written into the header before parsing, so the parsed Program
            // already carries that name.
            strContent = strContent.Replace("{TEMPLATE}", "");
            strContent = ProgramHeaderHelper.SetProgramName(strContent, ProgramHeaderHelper.GetProgramName(_Template.ProgramNumber), true, true);

            DNCParserBase parser = PartParserFactory.GetParser(_Template.MachineModel);

            PartFile file = new PartFile() { MachineModel = DEFAULT_MODEL_NAME };

            // The view model is installed on both the operator animation and MainViewModel before
            // LoadFromParser runs.
            Program program = parser.LoadFromString(file, strContent);
            ProgramViewModel programViewModel = new ProgramViewModel();
            programViewModel.SetProgram(program);

            OperatorAnimation.ProgramViewModel = programViewModel;
            MainViewModel = programViewModel;

            // Part information comes from the template. The assembly date below is set after
            // loading, so it ends as today's date rather than the template's.
            file.PartInfos.UpdateFrom(_Template.PartInfos);
            file.Programs.Add(program);

            if (!LoadFromParser(this, file, _Template.MachineModel))
            {
                return false;
            }

            PartInfos partInfos = file.PartInfos;
            DateTime dt = DateTime.Now;
            // Date keeps only the day part; the time of creation is dropped.
            partInfos.AssemblyDate = dt.Date;

            // Normalization runs only when channels are listed in ChannelsToNormalize. The three
            // calls keep this order, as in Open and OpenTipFile.
            if (ChannelsToNormalize.Count > 0)
            {
                ChannelManager.PrepareNormalization(file);
                file.NormalizeChannels(ChannelsToNormalize);
                file.ApplyNormalizedChannels();
            }

            ChannelManager.Refresh();
            // Global settings are applied separately to the file and to its tool catalogs.
            file.ApplyGlobalSettings(GlobalSettings.Get());
            file.ToolCatalogs.ApplyGlobalSettings(GlobalSettings.Get());
            // File is assigned only after the part is loaded, normalized and configured; the
            // catalog cleanups below read File rather than the local variable.
            File = file;
            NameAndUpdateTitle(this, "");
            RefreshProgramView();

            // Both histories are cleared and changes accepted around the catalog cleanups.
            // Whatever those cleanups record is therefore dropped from undo, and the new document
            // starts unmodified.
            file.CommandManager.ClearHistory();
            file.ToolCatalogs.CommandManager.ClearHistory();
            ClearToolCatalog();
            ClearCodeCatalog();
            file.CommandManager.AcceptChanges();
            file.ToolCatalogs.CommandManager.AcceptChanges();

            MainWindow.MruDocuments.AddTemplate(_Template, false);
            NotificationCommand.RaiseAddDocument(this);
            ChannelManager.ResetSelection();

            // The tool catalog history is cleared and accepted around the default channel
            // selection, keeping that selection out of undo and out of the modified state.
            file.ToolCatalogs.CommandManager.ClearHistory();
            ChannelManager.SelectDefaultChannel();
            file.ToolCatalogs.CommandManager.AcceptChanges();

            TaskStarter.Start(this, new TaskQueue());

            // The analysis task is started and not awaited; the method returns without waiting for
            // it.
            System.Threading.Tasks.Task analysisTask = IsoAnalyzer.AnalyzeAsync(AnalysisParameters, null);

            // Dispose later removes this with an equal delegate, which works because delegates
            // with the same target and method compare equal.
            File.ToolCatalogs.CommandManager.PropertyChanged += new PropertyChangedEventHandler(CommandManager_PropertyChanged);

            return true;
        }

        public override bool Save()
        {
            // With an empty FileName, SaveInternal falls into its name dialog, so Save on an
            // unnamed document behaves like SaveAs.
            return SaveInternal(FileName);
        }

        public override bool SaveAs()
        {
            // Temporarly store the current filename
            string strOriginalFileName = FileName;

            // No name is passed, so the name dialog always appears.
            bool ret = SaveInternal();

            // If the save as was not successfull then restore the original filename
            if (!ret)
            {
                // SaveExecuted renames the document before writing, so a failed write would leave
                // the title on the unwritten path; restoring the original name undoes that. After
                // a cancel the name is unchanged, and this just reapplies it.
                NameAndUpdateTitle(this, strOriginalFileName);
            }

            return ret;
        }

        public override void SaveCopy(Stream _Stream)
        {
            // The channel program selection is captured before generation and put back afterwards,
            // leaving the user's selection as it was.
            Dictionary<int, string> dicCurrentSelectedProgram = ChannelSelection.GetSelectedPrograms();
            string strContent = GeneratorFactory.GetGenerator(File).Generate(File, MainViewModel.Program);

            TIWXFile tiwxFile = new TIWXFile() { Content = strContent };

            FillToolInfos(File, tiwxFile);

            string jsonTIWXFile = tiwxFile.ToJSON();

            // Encoding.ASCII turns any character outside the ASCII range into a question mark, so
            // the stream holds seven-bit text.
            byte[] encodedBuffer = UnicodeEncoding.ASCII.GetBytes(jsonTIWXFile);
            _Stream.Write(encodedBuffer, 0, encodedBuffer.Length);

            ChannelSelection.SetSelectedPrograms(dicCurrentSelectedProgram);
        }

        /// <summary>
        /// Returns false when no parser exists for the machine type, when LoadFromParser fails, on
        /// incompatible articles, or on any other exception. DNCParserException is rethrown to the
        /// caller unchanged.
        /// </summary>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            DNCParserBase parser = null;
            try
            {
                parser = PartParserFactory.GetParser(_MachineType);

                if (parser == null) return false;

                PartFile file = new PartFile() { MachineModel = DEFAULT_MODEL_NAME };

                // Only the container's Content string is parsed; its tool geometry is applied
                // separately after loading.
                TIWXFile tiwxFile = TIWXFile.OpenFromFile(_FileName);

                Program program = parser.LoadFromFile(file, tiwxFile.Content);

                file.Programs.Add(program);
                ProgramViewModel programViewModel = new ProgramViewModel();
                programViewModel.SetProgram(program);

                OperatorAnimation.ProgramViewModel = programViewModel;
                MainViewModel = programViewModel;

                if (!LoadFromParser(this, file, _MachineType))
                {
                    return false;
                }

                // Optional renumbering starts each channel at 10. A channel that throws while
                // renumbering keeps its old lines, and the other channels continue.
                if (_NormalizeAfterOpening)
                {
                    foreach (ProgramChannel currentChannel in MainViewModel.Program.Channels)
                    {
                        try
                        {
                            int iLineNumber = 10;
                            currentChannel.Lines = ChannelLineHelper.Renumber(currentChannel.Lines, ref iLineNumber);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // ChannelSelection is initialized from the new file here; CreateFromTemplate and
                // OpenTipFile do not call it.
                ChannelSelection.Initialize(file);

                // Unlike in CreateFromTemplate, normalization after opening also updates tool
                // catalogs and tools from the normalized channels.
                if (ChannelsToNormalize.Count > 0)
                {
                    ChannelManager.PrepareNormalization(file);
                    file.NormalizeChannels(ChannelsToNormalize);
                    file.ApplyNormalizedChannels();
                    ChannelManager.UpdateToolCatalogs(file);
                    ChannelManager.Refresh();
                    ChannelManager.UpdateTools(file);
                }

                // Stored tool geometry is reapplied whether or not normalization ran.
                ApplyToolInfos(file, tiwxFile);

                file.ApplyGlobalSettings(GlobalSettings.Get());
                file.ToolCatalogs.ApplyGlobalSettings(GlobalSettings.Get());
                File = file;
                RefreshProgramView();

                // The catalog cleanups run between history clears, so they are not undoable, and
                // AcceptChanges then marks the file unmodified.
                file.CommandManager.ClearHistory();
                file.ToolCatalogs.CommandManager.ClearHistory();
                ClearToolCatalog();
                ClearCodeCatalog();
                file.ToolCatalogs.CommandManager.ClearHistory();
                file.CommandManager.AcceptChanges();
            }
            catch (IncompatibleArticlesException ex)
            {
                // The message puts the localized text, the two conflicting article numbers
                // separated by a slash, and a localized detail line on separate lines.
                string strMessage = "{0}\n{1} / {2}\n{3}";
                MessageBox.Show(string.Format(strMessage, LocalizationManager.GetString("MsgConfgError_ISO_ARtInc", false), ex.Article1.Num, ex.Article2.Num, LocalizationManager.GetString("MsgConfgError_ISO_ARtIncDetail", false)), LocalizationManager.GetString("TitleError", false),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            catch (DNCParserException)
            {
                throw;
            }
            catch (Exception)
            {
                MessageBox.Show(LocalizationManager.GetString("MsgNotTisisDocument_1", false), LocalizationManager.GetString("TitleError", false),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // Naming, setting the machine type and the MRU entry happen only after every load step
            // succeeded.
            NameAndUpdateTitle(this, _FileName);
            File.PartInfos.MachineType = _MachineType;

            // Add the document to the most recently used document in file menu
            if (_AddToMRU)
            {
                MainWindow.MruDocuments.TryAdd(_FileName);
            }

            NotificationCommand.RaiseAddDocument(this);
            ChannelManager.ResetSelection();
            TaskStarter.Start(this, new TaskQueue());

            File.ToolCatalogs.CommandManager.PropertyChanged += new PropertyChangedEventHandler(CommandManager_PropertyChanged);

            return true;
        }

        /// <summary>
        /// Walks every tool of every catalog and clears transponder data wherever a tool has it,
        /// passing the tool's own article number.
        /// </summary>
        private void ClearToolCatalog()
        {
            foreach (ToolCatalog currentToolCatalog in File.ToolCatalogs)
            {
                foreach (ToolArticle currentToolArticle in currentToolCatalog.ToolArts)
                {
                    foreach (Tool currentTool in currentToolArticle.Tools)
                    {
                        if (currentTool.HasTransponderData)
                            ClearTransponderData(currentTool.ToolArticle.ArtNum, currentTool);
                    }
                }
            }
        }

        /// <summary>
        /// Works only on catalog 445 and its articles whose ArtTLife is 445; with no such catalog
        /// nothing happens. The first tool seen at a position keeps it, and a later tool at the
        /// same position is moved by RemoveToolInCatalog. Example: tools at 5, 5 and 7, with 99
        /// free, leave the second tool at 99. Because the position is read after the move, 99 is
        /// then recorded as used.
        /// </summary>
        private void ClearCodeCatalog()
        {
            ToolCatalog toolCatalog = File.ToolCatalogs.FirstOrDefault(x => x.Num == 445);

            IEnumerable<ToolArticle> catalogArticles = toolCatalog?.ToolArts.Where(x => x.ArtTLife == 445);

            if (catalogArticles != null)
            {
                List<int> usedPositions = new List<int>();
                foreach (ToolArticle currentArticle in catalogArticles)
                {
                    foreach (Tool currentTool in currentArticle.Tools)
                    {
                        if (usedPositions.Contains(currentTool.Position))
                        {
                            RemoveToolInCatalog(currentTool);
                        }

                        usedPositions.Add(currentTool.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the tool the highest position from 99 down to 1 that no tool in the same articles
        /// occupies. Example: with 99 and 98 taken, the tool moves to 97. If all 99 positions are
        /// taken or the catalog is missing, the position is left unchanged.
        /// </summary>
        private void RemoveToolInCatalog(Tool _Tool)
        {
            ToolCatalog toolCatalog = File.ToolCatalogs.FirstOrDefault(x => x.Num == 445);

            IEnumerable<ToolArticle> catalogArticles = toolCatalog?.ToolArts.Where(x => x.ArtTLife == 445);

            if (catalogArticles != null)
            {
                int iPosition = 99;
                while (iPosition > 0)
                {
                    bool bFindTool = false;

                    foreach (ToolArticle currentToolArticle in catalogArticles)
                    {
                        if (currentToolArticle.Tools.Any(x => x.Position == iPosition))
                        {
                            bFindTool = true;
                            break;
                        }
                    }

                    if (!bFindTool)
                    {
                        _Tool.Position = iPosition;
                        return;
                    }

                    iPosition -= 1;
                }
            }
        }

        /// <summary>
        /// Only tools whose number appears in the container's ToolInfos are touched. For each one,
        /// UpdateToolArticle runs first; then every matching geometry gets all five blocks replaced
        /// by clones re-parented to that geometry, so each block's parent link points at the
        /// receiving geometry.
        /// </summary>
        private void ApplyToolInfos(PartFile _File, TIWXFile _TIWXFile)
        {
            foreach (ToolCatalog toolCatalog in _File.ToolCatalogs)
            {
                foreach (ToolArticle toolArticle in toolCatalog.ToolArts)
                {
                    foreach (Tool currentTool in toolArticle.Tools.Where(t => _TIWXFile.ToolInfos.Any(x => x.ToolNumber == t.Num)))
                    {
                        UpdateToolArticle(_File, currentTool.ToolArticle.ArtNum, currentTool);

                        foreach (Geometry currentGeometry in currentTool.Geometries)
                        {
                            // A match needs both the tool number and the geometry number as
                            // LocationType; geometries without a match keep their current values.
                            ToolInfo inf = _TIWXFile.ToolInfos.FirstOrDefault(
                                x => x.LocationType == currentGeometry.Num && x.ToolNumber == currentTool.Num);

                            if (inf != null)
                            {
                                currentGeometry.Minus = (Direction)inf.Minus.Clone();
                                currentGeometry.Minus.SetParent(currentGeometry);
                                currentGeometry.ToolLife = (ToolLife)inf.ToolLife.Clone();
                                currentGeometry.ToolLife.SetParent(currentGeometry);
                                currentGeometry.Plus = (Direction)inf.Plus.Clone();
                                currentGeometry.Plus.SetParent(currentGeometry);
                                currentGeometry.LinearCorrections = (LinearCorrectionInfos)inf.LinearCorrections.Clone();
                                currentGeometry.LinearCorrections.SetParent(currentGeometry);
                                currentGeometry.Plane = (Direction)inf.Plane.Clone();
                                currentGeometry.Plane.SetParent(currentGeometry);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ApplyToolInfos: one ToolInfo per geometry, keyed by tool number and geometry
        /// number, with all five blocks cloned. Geometries whose five blocks are all empty are
        /// skipped. Example: a tool with geometries 1 and 2, where only geometry 2 has any
        /// non-empty block, yields one entry with LocationType 2.
        /// </summary>
        private static void FillToolInfos(PartFile _File, TIWXFile _TIWXFile)
        {
            foreach (ToolCatalog toolCatalog in _File.ToolCatalogs)
            {
                foreach (ToolArticle toolArticle in toolCatalog.ToolArts)
                {
                    foreach (Tool currentTool in toolArticle.Tools)
                    {
                        foreach (Geometry currentGeometry in currentTool.Geometries)
                        {
                            if (currentGeometry.Minus.IsEmpty &&
                                currentGeometry.ToolLife.IsEmpty &&
                                currentGeometry.Plus.IsEmpty &&
                                currentGeometry.LinearCorrections.IsEmpty &&
                                currentGeometry.Plane.IsEmpty)
                            {
                                continue;
                            }

                            _TIWXFile.ToolInfos.Add(
                                new ToolInfo
                                {
                                    ToolNumber = currentTool.Num,
                                    LocationType = currentGeometry.Num,

                                    Minus = (Direction)currentGeometry.Minus.Clone(),
                                    ToolLife = (ToolLife)currentGeometry.ToolLife.Clone(),
                                    Plus = (Direction)currentGeometry.Plus.Clone(),
                                    LinearCorrections = (LinearCorrectionInfos)currentGeometry.LinearCorrections.Clone(),
                                    Plane = (Direction)currentGeometry.Plane.Clone()
                                });
                        }
                    }
                }
            }
        }

        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            return true;
        }

        /// <summary>
        /// Marks the file modified with the current time without recording any command.
        /// </summary>
        public override void ForceModified()
        {
            File.CommandManager.SetModified(DateTime.Now);
        }

        public override bool IsModified
        {
            // Reads only the file's command manager; the tool catalogs' own command manager is not
            // consulted here.
            get { return File.CommandManager.IsModified; }
        }

        /// <summary>
        /// A null or empty name shows the name dialog, and the file always goes into the backup
        /// directory. Cancelling the name dialog or the replace dialog returns false without
        /// writing. History is cleared whatever the result; changes are accepted only after a save.
        /// </summary>
        private bool SaveInternal(string _FileName = null)
        {
            // Holds the final result: true only after SaveExecuted succeeds.
            bool changeNameDialog = false;

            File.CommandManager.ClearHistory();
            if (String.IsNullOrEmpty(_FileName))
            {
                NameFileDialog saveWindow = new NameFileDialog(FileName);
                saveWindow.Owner = Application.Current.MainWindow;

                bool? bDialogResult = saveWindow.ShowDialog();
                if (bDialogResult.HasValue && bDialogResult.Value == true)
                {
                    // Both the first path and the replacement path are built under the configured
                    // backup directory.
                    string strFilePath = Path.Combine(PathConfiguration.Current.GetDirectoryPath(EnumConfigurationPath.Backup), saveWindow.NameFile + FILE_EXTENSION);

                    bool bReallySave = true;

                    // If the target exists, the replace dialog decides. Confirming with
                    // ReplaceFile rebuilds the path from that dialog's name. Not confirming stops
                    // the save. Confirming without ReplaceFile keeps the first path and saves over
                    // the existing file.
                    if (FileHelper.IsFileExisting(strFilePath))
                    {
                        ReplaceFileDialog replWindow = new ReplaceFileDialog(Path.GetFileNameWithoutExtension(strFilePath));
                        replWindow.Owner = Application.Current.MainWindow;

                        bDialogResult = replWindow.ShowDialog();
                        if (bDialogResult.HasValue && bDialogResult.Value == true && replWindow.ReplaceFile)
                        {
                            strFilePath = PathConfiguration.Current.GetDirectoryPath(EnumConfigurationPath.Backup) + Path.DirectorySeparatorChar + replWindow.NameFile + FILE_EXTENSION;
                        }
                        else if (!(bDialogResult.HasValue && bDialogResult.Value == true))
                        {
                            changeNameDialog = false;
                            bReallySave = false; // One doit pas sauvegarder
                        }
                    }

                    if (bReallySave)
                    {
                        // OnSaveHeadRestore runs only when the code has no syntax error;
                        // SaveExecuted applies the same check again.
                        if (!HasSyntaxError)
                        {
                            this.OnSaveHeadRestore();
                        }
                        changeNameDialog = SaveExecuted(strFilePath);
                    }
                }
            }
            else
            {
                // Given a name, this saves to the document's own FileName rather than the
                // argument; Save passes FileName, so the two match there.
                changeNameDialog = SaveExecuted(FileName);
            }

            if (changeNameDialog)
                File.CommandManager.AcceptChanges();
            return changeNameDialog;
        }

        /// <summary>
        /// Writes the same container as the stream overload, generated text plus ToolInfos, but
        /// through SaveToFile; the channel selection is restored the same way.
        /// </summary>
        public override void SaveCopy(string _FileName)
        {
            Dictionary<int, string> dicCurrentSelectedProgram = ChannelSelection.GetSelectedPrograms();
            string strContent = GeneratorFactory.GetGenerator(File).Generate(File, MainViewModel.Program);

            TIWXFile tiwxFile = new TIWXFile() { Content = strContent };

            FillToolInfos(File, tiwxFile);

            tiwxFile.SaveToFile(_FileName);

            ChannelSelection.SetSelectedPrograms(dicCurrentSelectedProgram);
        }

        /// <summary>
        /// The title and FileName switch to the target before anything is written, so the default
        /// program name below comes from the new file. Example: saving to a path ending in
        /// PART1.IWP names an unnamed program PART1. Any exception shows a localized error, is
        /// logged, and yields false.
        /// </summary>
        private bool SaveExecuted(string _FileName)
        {
            try
            {
                NameAndUpdateTitle(this, _FileName);
                File.CommandManager.ClearHistory();

                if (String.IsNullOrEmpty(MainViewModel.Program.Name))
                {
                    MainViewModel.Program.Name = Path.GetFileNameWithoutExtension(FileName);
                }

                UpdateFileInfo();

                if (!HasSyntaxError)
                {
                    this.OnSaveHeadRestore();
                }

                // Changes are accepted before writing; NotifySaved and the MRU entry follow only
                // if SaveCopy returns normally.
                File.CommandManager.AcceptChanges();
                SaveCopy(_FileName);
                File.CommandManager.NotifySaved();
                MainWindow.MruDocuments.TryAdd(_FileName);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationManager.GetString("MsgErrorSavingAs", false), "",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                EventLogger.LogEntry(EventLogger.GetAssemblyApplicationName(), ex, 1, EventLogEntryType.Error, 0);
                return false;
            }
        }

        /// <summary>
        /// Shows the name dialog when the given name is empty or not an existing file; otherwise it
        /// saves to the document's FileName, not to _FileName. Unlike SaveInternal, there is no
        /// replace prompt and no history step beyond what SaveExecuted does.
        /// </summary>
        public override bool SaveForCompare(string _FileName)
        {
            bool changeNameDialog = false;

            if (string.IsNullOrEmpty(_FileName) || !FileHelper.IsFileExisting(_FileName))
            {
                NameFileDialog saveWindow = new NameFileDialog(FileName);
                saveWindow.Owner = Application.Current.MainWindow;

                bool? bDialogResult = saveWindow.ShowDialog();
                if (bDialogResult.HasValue && bDialogResult.Value == true)
                {
                    string strFilePath = PathConfiguration.Current.GetDirectoryPath(EnumConfigurationPath.Backup) + Path.DirectorySeparatorChar + saveWindow.NameFile + FILE_EXTENSION;

                    changeNameDialog = SaveExecuted(strFilePath);
                }
            }
            else
            {
                changeNameDialog = SaveExecuted(FileName);
            }

            return changeNameDialog;
        }

        public override string SaveFileDialogFilter
        {
            // The instance filter comes from the helper; the static SAVE_FILE_DIALOG_FILTER below
            // builds its own string.
            get { return FileDialogFilterHelper.GetSaveFileDialogFilter(); }
        }

        public static string SAVE_FILE_DIALOG_FILTER
        {
            get
            {
                // With description D and pattern P this yields "D (P)|P", the display text and
                // pattern pair used by file dialog filters.
                return String.Format("{0} ({1})|{1}", LocalizationManager.GetString(ProgramFileType.WORK_PROGRAM, false), LocalizationManager.GetString(ProgramFileType.WORK_PROGRAM_FILTER, false));
            }
        }

        protected override PartFile FileInternal
        {
            get
            {
                return m_File;
            }
            set
            {
                m_File = value;
            }
        }

        protected override string FileNameInternal
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }

        #endregion "Override methods"

        /// <summary>
        /// Transfer is refused while the code has syntax errors and is offered only when
        /// CanDisplayReceiveProgram allows it. The size check reads the file on disk at FileName,
        /// so unsaved edits do not count toward MAX_TRANSFER_FILE_SIZE.
        /// </summary>
        public override void ShowTransferDialog()
        {
            if (HasSyntaxError)
            {
                MessageBoxResult result = MessageBox.Show(LocalizationManager.GetString("MsgNotifSyntaxErrorInCode", false), "",
                                                MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (CanDisplayReceiveProgram())
            {
                if (new FileInfo(FileName).Length > CommonGlobalConstants.MAX_TRANSFER_FILE_SIZE)
                {
                    MessageBoxResult result = MessageBox.Show(LocalizationManager.GetString("MsgFileSizeError", false), "",
                                    MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                TransferProgramWindow transferProgramWindow = new TransferProgramWindow(MainWindow, this);
                transferProgramWindow.Owner = Application.Current.MainWindow;
                bool? bDialogResult = transferProgramWindow.ShowDialog();
            }
        }

        #region TIM

        /// <summary>
        /// Loads a TIM file directly through the parser and otherwise follows Open's steps and
        /// exception handling, with these differences. No container is read, so no ToolInfos are
        /// applied. Tool catalog settings, their history, ChannelSelection and the change handler
        /// are left alone. Name and title are not set, and the MRU entry is added without a flag.
        /// </summary>
        public bool OpenTipFile(string _FileName, EnumMachineType _MachineType, bool _NormalizeAfterOpening = false)
        {
            DNCParserBase parser = null;
            try
            {
                parser = PartParserFactory.GetParser(_MachineType);
                if (parser == null) return false;

                PartFile file = new PartFile() { MachineModel = DEFAULT_MODEL_NAME };

                Program program = parser.LoadFromTimFile(file, _FileName);
                file.Programs.Add(program);
                ProgramViewModel programViewModel = new ProgramViewModel();
                programViewModel.SetProgram(program);

                OperatorAnimation.ProgramViewModel = programViewModel;
                MainViewModel = programViewModel;

                if (!LoadFromParser(this, file, _MachineType))
                {
                    return false;
                }

                if (_NormalizeAfterOpening)
                {
                    foreach (ProgramChannel currentChannel in MainViewModel.Program.Channels)
                    {
                        try
                        {
                            int iLineNumber = 10;
                            currentChannel.Lines = ChannelLineHelper.Renumber(currentChannel.Lines, ref iLineNumber);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                if (ChannelsToNormalize.Count > 0)
                {
                    ChannelManager.PrepareNormalization(file);
                    file.NormalizeChannels(ChannelsToNormalize);
                    file.ApplyNormalizedChannels();
                    ChannelManager.UpdateToolCatalogs(file);
                    ChannelManager.Refresh();
                    ChannelManager.UpdateTools(file);
                }

                file.ApplyGlobalSettings(GlobalSettings.Get());
                File = file;
                RefreshProgramView();

                file.CommandManager.ClearHistory();
                ClearToolCatalog();
                ClearCodeCatalog();
                file.CommandManager.AcceptChanges();
            }
            catch (IncompatibleArticlesException ex)
            {
                string strMessage = "{0}\n{1} / {2}\n{3}";
                MessageBox.Show(string.Format(strMessage, LocalizationManager.GetString("MsgConfgError_ISO_ARtInc", false), ex.Article1.Num, ex.Article2.Num, LocalizationManager.GetString("MsgConfgError_ISO_ARtIncDetail", false)), LocalizationManager.GetString("TitleError", false),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            catch (DNCParserException)
            {
                throw;
            }
            catch (Exception)
            {
                MessageBox.Show(LocalizationManager.GetString("MsgNotTisisDocument_1", false), LocalizationManager.GetString("TitleError", false),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            File.PartInfos.MachineType = _MachineType;

            NotificationCommand.RaiseAddDocument(this);
            ChannelManager.ResetSelection();
            TaskStarter.Start(this, new TaskQueue());

            // Add the document to the most recently used document in file menu
            MainWindow.MruDocuments.TryAdd(_FileName);

            return true;
        }

        /// <summary>
        /// Returns true even when writing fails, because SaveTimFileExecuted reports and logs its
        /// own errors; history is cleared and accepted around it.
        /// </summary>
        public bool SaveAsTimFile(string _FileName)
        {
            File.CommandManager.ClearHistory();
            SaveTimFileExecuted(_FileName);
            File.CommandManager.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Unlike SaveExecuted, the document is not renamed, so FileName keeps the opened file and
        /// an unnamed program takes its name from that. The error message appends the exception's
        /// stack trace to the localized text.
        /// </summary>
        private void SaveTimFileExecuted(string _FileName)
        {
            try
            {
                File.CommandManager.ClearHistory();

                if (String.IsNullOrEmpty(MainViewModel.Program.Name))
                {
                    MainViewModel.Program.Name = Path.GetFileNameWithoutExtension(FileName);
                }

                UpdateFileInfo();
                File.CommandManager.AcceptChanges();
                SaveCopyTim(_FileName);
                File.CommandManager.NotifySaved();
                MainWindow.MruDocuments.TryAdd(_FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LocalizationManager.GetString("MsgErrorSavingAs", false) + " " + ex.StackTrace, "",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                EventLogger.LogEntry(EventLogger.GetAssemblyApplicationName(), ex, 1, EventLogEntryType.Error, 0);
            }
        }

        /// <summary>
        /// Changes the loaded document itself. Each geometry with any non-empty block gets a new
        /// Wear built from its Minus X, Y, Z and Radius, replacing any earlier Wear; geometries
        /// with all blocks empty keep theirs. Called before TIM generation in SaveCopyTim.
        /// </summary>
        private static void FillToolFileInfo(PartFile file)
        {
            foreach (ToolCatalog toolCatalog in file.ToolCatalogs)
            {
                foreach (ToolArticle toolArticle in toolCatalog.ToolArts)
                {
                    foreach (Tool currentTool in toolArticle.Tools)
                    {
                        foreach (Geometry currentGeometry in currentTool.Geometries)
                        {
                            if (currentGeometry.Minus.IsEmpty &&
                                currentGeometry.ToolLife.IsEmpty &&
                                currentGeometry.Plus.IsEmpty &&
                                currentGeometry.LinearCorrections.IsEmpty &&
                                currentGeometry.Plane.IsEmpty)
                            {
                                continue;
                            }

                            Wear wear = new Wear();
                            wear.X = currentGeometry.Minus.X;
                            wear.Y = currentGeometry.Minus.Y;
                            wear.Z = currentGeometry.Minus.Z;
                            wear.Radius = currentGeometry.Minus.Radius;

                            currentGeometry.Wear = wear;
                        }
                    }
                }
            }
        }

        #endregion TIM

        /// <summary>
        /// Fills Wear on the live file, then lets the generator chosen for this file write the
        /// program straight to the path; no container or ToolInfos are involved.
        /// </summary>
        public void SaveCopyTim(string _FileName)
        {
            FillToolFileInfo(File);
            GeneratorFactory.GetGenerator(File).GenerateToFile(File, MainViewModel.Program, _FileName);
        }

        /// <summary>
        /// Detaches the handler attached by Open and CreateFromTemplate, then raises the tab-closed
        /// notification; with no File loaded, only the notification is raised.
        /// </summary>
        public override void Dispose()
        {
            if (File != null)
            {
                if (File.ToolCatalogs.CommandManager != null)
                {
                    File.ToolCatalogs.CommandManager.PropertyChanged -= new PropertyChangedEventHandler(CommandManager_PropertyChanged);
                }
            }

            NotificationCommand.RaiseTabItemClosed(this);
        }

        #region Save as

        /// <summary>
        /// Writes plain generated program text with the program number replaced, not a container,
        /// so tool geometry data is not saved; the channel selection is restored as in the other
        /// copies.
        /// </summary>
        public override void SaveCopy(string _FileName, int _NewProgramNumber)
        {
            Dictionary<int, string> dicCurrentSelectedProgram = ChannelSelection.GetSelectedPrograms();
            string strContent = GeneratorFactory.GetGenerator(File).Generate(File, MainViewModel.Program);

            // Replace program number
            strContent = ProgramDocumentBase.ReplaceProgramNumber(strContent, _NewProgramNumber);

            System.IO.File.WriteAllText(_FileName, strContent);
            ChannelSelection.SetSelectedPrograms(dicCurrentSelectedProgram);
        }

        /// <summary>
        /// Single-file form of Export, run without a dispatcher.
        /// </summary>
        public static async System.Threading.Tasks.Task<Boolean> Export(string _Destination, string _FilePath, MainViewModel _MainViewModel)
        {
            return await Export(_Destination, new string[] { _FilePath }, _MainViewModel, null);
        }

        /// <summary>
        /// Runs on a pool thread through StartNew and returns false only when the destination
        /// directory is missing. Files with an empty path, no container or an unknown machine type
        /// are skipped. Each remaining file is opened into a throwaway document and saved as a TIM
        /// file named after the source, e.g. A.IWP becomes A.TIM in the destination.
        /// </summary>
        public static async System.Threading.Tasks.Task<Boolean> Export(string _Destination, string[] _FilePaths, MainViewModel _MainViewModel, Dispatcher _Dispatcher = null)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    if (!Directory.Exists(_Destination))
                        return false;

                    foreach (string strFilePath in _FilePaths)
                    {
                        if (String.IsNullOrEmpty(strFilePath))
                            continue;

                        TIWXFile tiwxFile = TIWXFile.OpenFromFile(strFilePath);
                        if (tiwxFile == null)
                            continue;

                        EnumMachineType machineType = PartParserFactory.GetMachineType(tiwxFile.Content);
                        if (machineType == EnumMachineType.Unknown)
                            continue;

                        // Creating the document, Open and the TIM save can show message boxes and
                        // update the MRU list. With a dispatcher, each file therefore runs on that
                        // dispatcher's thread through Invoke, which blocks this task until the
                        // file is done; without one, it runs on the pool thread.
                        Action loadFile = delegate()
                        {
                            WorkProgramDocument document = new WorkProgramDocument();
                            document.ApplicationViewModel = _MainViewModel;

                            // A failed open shows its own message, the file is skipped and the
                            // result stays true. A DNCParserException from Open is not caught here
                            // and faults the returned task.
                            if (document.Open(strFilePath, machineType, false, false))
                            {
                                string strDestination = Path.Combine(_Destination, Path.GetFileNameWithoutExtension(strFilePath) + ".TIM");
                                document.SaveAsTimFile(strDestination);
                            }
                        };

                        if (_Dispatcher == null)
                        {
                            loadFile();
                        }
                        else
                        {
                            _Dispatcher.Invoke(loadFile);
                        }
                    }

                    return true;
                });
        }

        /// <summary>
        /// Moves the file into the backup directory under the dialog's name plus FILE_EXTENSION.
        /// Returns false if the dialog is not confirmed or the move throws; no open document's
        /// FileName is touched here.
        /// </summary>
        public static bool Rename(string _FileName)
        {
                NameFileDialog saveWindow = new NameFileDialog(_FileName);
                saveWindow.Owner = Application.Current.MainWindow;

                bool? bDialogResult = saveWindow.ShowDialog();
                if (bDialogResult.HasValue && bDialogResult.Value == true)
                {
                    try
                    {
                        string strFilePath = PathConfiguration.Current.GetDirectoryPath(EnumConfigurationPath.Backup) + Path.DirectorySeparatorChar + saveWindow.NameFile + FILE_EXTENSION;
                        FileHelper.MoveFile(_FileName, strFilePath);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                return false;
        }
        #endregion
    }
}
