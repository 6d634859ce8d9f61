/*
 * Holds the shared state of an NC program document: machine tool articles, tool systems, supports,
 * time totals, corrector numbers, the program view models, and the helpers that generate, analyse
 * and manage tools for it. The constructor creates the collections and three of those helpers,
 * hands each helper this document, and subscribes the document to DocumentView's reset-editor
 * event. The file-change and file-deleted callbacks run on the UI dispatcher. They may remove the
 * document view or open a new document in its place, and a deleted file otherwise leads to a fresh
 * ISO analysis on a background task. Opening, saving, template import and transfer are abstract
 * and left to derived document types.
 */
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Toolings;
using Obnotec.TISIS.Availabilities;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.ISOAssistants;
using Obnotec.TISIS.CustomArticleData;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data.DocumentInformation;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data.MoneyTimeEstimation;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Logging;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.RFID;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.TransFer;
using Obnotec.TISIS.Utils;
using Obnotec.TISIS.Utils.XML.Writer;
using Obnotec.TISIS.Views.DocumentView;
using Machine = Obnotec.TISIS.Database.Model.Machine;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        protected ObservableCollection<ToolArticle> m_MachineArticles;
        protected ObservableCollection<ToolSystemDisplay> m_ToolSystems;
        protected SynchronizationElement m_SynchronizedCodeElement;
        /// <summary>
        /// Keyed by string, each entry holding a collection of support packages. The constructor
        /// sets it to null explicitly, so readers must handle a missing dictionary.
        /// </summary>
        protected ObservableDictionary<string, ObservableCollection<Package.Model.SupportPackage>> m_MachineToolSupports;
        protected bool m_HasPresetter;

        // Values for calculated Time
        protected double m_PartTime = 0d;
        protected double m_TotalTime = 0d;


        // Settings
        protected Settings.Configuration.Settings m_Settings;

        private string currentIsoHelpIdent;
        private bool isAnalysing;
        private double loopStartTime;
        private double loopEndTime;
        private bool isReadOnly;
        private Guid documentId;
        private FeaturesManagementBase featureManagement;
        private bool isLiteDocument;
        private bool isSaving;


        private bool startPointAllChannels;
        /// <summary>
        /// Setting this raises a change notification for HighLightSelectedLine, not for its own
        /// name. Bindings on the line highlight are re-evaluated, while a binding on
        /// StartPointAllChannel itself gets no notice.
        /// </summary>
        public bool StartPointAllChannel
        {
            get { return startPointAllChannels; }
            set
            {
                startPointAllChannels = value;
                OnPropertyChanged("HighLightSelectedLine");
            }
        }




        private Dictionary<int, int> lineNumberStarts;
        public Dictionary<int, int> LineNumberStartMiddlePrograms
        {
            get { return lineNumberStarts; }
            set { lineNumberStarts = value; }
        }

        private DocumentFeatures.DocumentGenerator documentGenerator;
        public DocumentFeatures.DocumentGenerator DocumentGenerator
        {
            get { return documentGenerator; }
            set { documentGenerator = value; }
        }

        private DocumentFeatures.DocumentAnalyzer documentAnalyzer;
        public DocumentFeatures.DocumentAnalyzer DocumentAnalyzer
        {
            get { return documentAnalyzer; }
            set { documentAnalyzer = value; }
        }

        private DocumentFeatures.DocumentPostProcessing documentPostProcessing;
        public DocumentFeatures.DocumentPostProcessing DocumentPostProcessing
        {
            get { return documentPostProcessing; }
            set { documentPostProcessing = value; }
        }

        private DocumentFeatures.PTODocumentTTFTXUtils ptoDocumentUtils;
        public DocumentFeatures.PTODocumentTTFTXUtils PTODocumentTTFTXUtils
        {
            get { return ptoDocumentUtils; }
            set { ptoDocumentUtils = value; }
        }

        private DocumentFeatures.DocumentToolManager documentToolManager;
        public DocumentFeatures.DocumentToolManager DocumentToolManager
        {
            get { return documentToolManager; }
            set { documentToolManager = value; }
        }

        private Dictionary<Axis, List<CorrectorNumberInformation>> correctorNumberMap;
        public Dictionary<Axis, List<CorrectorNumberInformation>> CorrectorNumbers
        {
            get { return correctorNumberMap; }
            set { correctorNumberMap = value; }
        }




        #region ProgramViewModels + SelectedProgramViewModel + EventHandling + SynchronizeAll + SetVisibleChannel()
        private ObservableCollection<ProgramViewModel> programViewModelList;
        public ObservableCollection<ProgramViewModel> ProgramViewModels
        {
            get { return programViewModelList; }
            set
            {
                // Replacing the whole collection raises ContainsValidFile. Adding or removing
                // items goes through the collection's own change events instead.
                programViewModelList = value;
                OnPropertyChanged("ContainsValidFile");
            }
        }

        private ProgramViewModel selectedViewModel;

        public ProgramViewModel SelectedProgramViewModel
        {
            get
            {
                return selectedViewModel;
            }
            set
            {
                // A null value is ignored, so once a view model has been selected this property
                // can never be cleared back to null.
                if (value != null)
                {
                    // The write and its notification run under syncLock. The getter reads without
                    // the lock.
                    lock (syncLock)
                    {
                        selectedViewModel = value;
                        // The event name is SelectedProgramViewModelUpdate rather than the
                        // property name, so listeners must watch for that string.
                        OnPropertyChanged("SelectedProgramViewModelUpdate");
                    }
                }
            }
        }


        public Guid AnalyzeCheckPointId
        {
            get { return analyzeCheckId; }
            set
            {
                // Raises a notification on every assignment, even when the same Guid is set again.
                analyzeCheckId = value;
                OnPropertyChanged("AnalyzeCheckPointId");
            }
        }





        private bool calculatorRunning = false;
        public bool CalculatorInProgress
        {
            get { return calculatorRunning; }
            // Plain flag with no change notification, unlike ISOAnalyseRunning.
            set { calculatorRunning = value; }
        }


        public bool ISOAnalyseRunning
        {
            get { return analyseRunning; }
            set
            {
                // The notification is ContainsValidFile, so whatever shows the document as valid
                // is refreshed whenever an analysis starts or stops.
                analyseRunning = value;
                OnPropertyChanged("ContainsValidFile");
            }
        }




        /// <summary>
        /// Raised through the static DocumentView.ResetEditor_Event. It selects the first editor
        /// that passes IsEditorValid, or null when none passes.
        /// </summary>
        void ActivateFirstProgramEditor(object sender, EventArgs e)
        {
            SelectedProgramEditor = ProgramEditors.FirstOrDefault(IsEditorValid);
        }

        protected override void OnFileChange()
        {
            // Dispatcher.Invoke blocks the calling thread until the lambda has finished on the UI
            // thread. Each return below leaves only the lambda.
            App().Dispatcher.Invoke(() =>
            {
                // The loaded file is unloaded before any rights check or prompt, so the document
                // is already empty when the dialog appears.
                UnloadFile();

                // The view is closed only when neither Option1008 nor Option1013 is granted. If no
                // view tagged with this document exists, the method stops here and the
                // file-existence check below is skipped.
                if (!RightManager.CheckRight(EnumApplicationOption.Option1008))
                {
                    if (!RightManager.CheckRight(EnumApplicationOption.Option1013))
                    {
                        DocumentView lView = DockContainer().Documents.OfType<DocumentView>().FirstOrDefault(x => x.Tag == this);
                        if (lView is null)
                            return;

                        DockContainer().Controls.Remove(lView);
                    }
                }

                if (!File.Exists(FileInternal.FilePath))
                {
                    string questionMessage = string.Format(LocalizationStrings.DocumentBase.Restore_Document_Dialog_RecoveredMessage, FileInternal.FilePath, (RecoveryMode ? LocalizationStrings.DocumentBase.Restore_Document_Dialog_NormalizingMessage : LocalizationStrings.DocumentBase.Restore_Document_Dialog_NoNormalizingMessage));
                    if (System.Windows.MessageBox.Show(Window.ActiveWindow, questionMessage, "", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        // Setting EventResetEditor before DocumentBase.New marks the editor for
                        // reset while the replacement document is created from the default program
                        // setting.
                        EventResetEditor = true;
                        DocumentBase.New(DockContainer(), AssistantNotificationService(), FileName, MachineType, false, ExtendedSettings.General.OpenDefaultProgram);
                    }
                }
            });
        }


        //damit bei der Synchronisierung auch die Editoren für die Unterprogramme und Toolsystembehandlungen angezeigt und syncronisiert werden
        public void SetVisibleChannel()
        {
            // Walks every channel of every program and unloads its data, but only for channels
            // whose ChannelId matches a channel of the current machine. Channels unknown to the
            // machine keep their data.
            foreach (Obnotec.DNCLib.Part.Data.Program lPart in FileInternal.Programs)
            {
                foreach (ProgramChannel lPC in lPart.Channels)
                {
                    Channel lChannel = Machine.Channels.FirstOrDefault(p => p.Id == lPC.ChannelId);
                    if (lChannel != null)
                        lPC.UnloadData(lChannel.Id);

                }
            }
        }


        protected override void OnFileDeleted()
        {
            // Runs on the UI thread and finds the dock view whose Tag is this document. Without
            // such a view nothing happens, not even re-analysis.
            App().Dispatcher.Invoke(() =>
            {
                DocumentView lView = DockContainer().Documents.OfType<DocumentView>().FirstOrDefault(x => x.Tag == this);
                if (lView is null)
                    return;
                // With the setting off, the view stays open and execution goes straight to
                // clearing the file name.
                if (ExtendedSettings.General.CloseApplicationIfNoValidFile)
                {
                    DockContainer().Controls.Remove(lView);

                    string questionMessage = string.Format(LocalizationStrings.DocumentBase.Restore_Document_Dialog_RecoveredMessage, FileInternal.FilePath, (RecoveryMode ? LocalizationStrings.DocumentBase.Restore_Document_Dialog_NormalizingMessage : LocalizationStrings.DocumentBase.Restore_Document_Dialog_NoNormalizingMessage));
                    // Yes replaces the document with a new one and returns.
                    // Any other answer keeps this document, which then has an empty file name and
                    // is analysed again.
                    if (System.Windows.MessageBox.Show(Window.ActiveWindow, questionMessage, "", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        DocumentBase.New(DockContainer(), AssistantNotificationService(), FileName, MachineType, false, ExtendedSettings.General.OpenDefaultProgram);
                        return;
                    }

                }
                // Clearing FileName before analysing means the document is then treated as
                // unnamed.
                FileName = "";
                RequestAnalyseISOCode();
            });
        }
        public void RequestAnalyseISOCode()
        {


            // Starts ISOAnalyze on a thread-pool task with a null state argument. The task is
            // neither awaited nor kept, so the caller returns at once and any exception stays on
            // the task.
            Task lTask = Task.Factory.StartNew(ISOAnalyze, null);




        }
        /// <summary>
        /// Synchronises the first program editor, not SelectedProgramEditor. It returns quietly
        /// when there are no editors or the first one has no ISO editor. The caret anchor is passed
        /// through unchanged and may be null.
        /// </summary>
        protected void SynchronizeAll(TextAnchor _CaretAnchor = null)
        {

            ProgramEditor lSelectedProgram = ProgramEditors.FirstOrDefault();
            if (lSelectedProgram == null)
                return;
            ISOProgramEditor lIsoProgram = lSelectedProgram.IsoProgramEditor;
            if (lIsoProgram is null)
            {
                return;
            }
            lIsoProgram.SynchronizeWithWPG(_CaretAnchor);
        }
        #endregion

        /// <summary>
        /// Two SaveCopy overloads exist. This one takes only a file name, and the other one also
        /// takes a new program number.
        /// </summary>
        public abstract void SaveCopy(string _FileName);

        public abstract void ShowTransferDialog();

        /// <summary>
        /// Returns whether the copy written for comparison succeeded.
        /// </summary>
        public abstract bool SaveForCompare(string _FileName);

        #region Get Properties
        public abstract string DefaultDocumentExtension { get; }
        #endregion
        public abstract string SaveFileDialogFilter { get; }

        protected abstract PartFile FileInternal { get; set; }
        protected abstract override string FileNameInternal { get; set; }

        #region Actions
        #region Import
        public abstract bool CreateFromTemplate(PartTemplate _Template);
        #endregion

        #region Open
        public abstract override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening);
        public abstract override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType);
        #endregion



        #region Save
        public abstract override bool Save();
        public abstract override bool SaveAs();
        public abstract void SaveCopy(string _FileName, int _NewProgramNumber);
        #endregion
        #endregion


        #region abstracts
        /// <summary>
        /// Transfer uses the normal document extension unless a derived type overrides this.
        /// </summary>
        public virtual string TransferDocumentExtension => this.DefaultDocumentExtension;
        #endregion


        /// <summary>
        /// Lock object for the SelectedProgramViewModel setter.
        /// </summary>
        object syncLock = new object();




        private ObservableCollection<ISOAssistantBase> machineAssistants;
        private ObservableCollection<ISOAssistantBase> currentISOAssistants;



        private bool analyseRunning = false;
        private AssistantWindow assistantWindow;
        private Guid analyzeCheckId;
        private List<ISOAssistantData> assistantDataList = new List<ISOAssistantData>();
        protected IList<PresetterFormula> m_PresetterFormulas;
        private bool isTransferPending;

        protected ProgramDocumentBase()
        {
            programViewModelList = new ObservableCollection<ProgramViewModel>();
            m_MachineArticles = new ObservableCollection<ToolArticle>();
            m_SynchronizedCodeElement = new SynchronizationElement();
            m_ToolSystems = new ObservableCollection<ToolSystemDisplay>();
            this.m_MachineToolSupports = null;
            machineAssistants = new ObservableCollection<ISOAssistantBase>();
            currentISOAssistants = new ObservableCollection<ISOAssistantBase>();
            // The analysis counts as running from construction whenever the analyser timer has a
            // non-zero interval. With a zero interval, no analysis is assumed.
            analyseRunning = (AnalyzerTimer.Interval.TotalMilliseconds != 0);


            // The subscription is to a static event, so every constructed document reacts when the
            // event is raised, and the event keeps a reference to each document.
            DocumentView.ResetEditor_Event += ActivateFirstProgramEditor;



            // The generator, analyser and tool manager each receive this document while its
            // constructor is still running. Only the collections above are guaranteed to be set at
            // that point.
            this.documentGenerator = new DocumentFeatures.DocumentGenerator(this);
            this.documentAnalyzer = new DocumentFeatures.DocumentAnalyzer(this);
            documentToolManager = new DocumentFeatures.DocumentToolManager(this);
        }
    }
}
