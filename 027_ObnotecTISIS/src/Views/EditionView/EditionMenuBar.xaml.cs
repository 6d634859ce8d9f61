/*
 * Backs the edition toolbar of a program editor. Each button handler either forwards directly to
 * the active editor view, the bound document or helper utilities, or first checks a licensed
 * feature and logs the click when that feature is off. The control is its own DataContext and
 * exposes three dependency properties (MainViewModel, Document and EditionMainView). The hosting
 * view must set these before buttons are used, because the handlers use them directly.
 * IsPTOProgram and IsCheckErrorEnable are computed and re-announced through PropertyChanged when
 * Document is assigned, when a PTODocument reports a DocumentStatus change, and when user rights
 * change. Dispose detaches the rights subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Microsoft.Win32;
using Obnotec.TISIS.CommandManager.Command;
using Obnotec.TISIS.CommandManager.Command.ProgramMovement;
using Obnotec.TISIS.CommandManager.Management;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Controls.GraphicalKeyboard.Common.Specific;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.MachineBackend.Access.DataReader;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;
using Help = TISIS_Help.Client;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>
    /// Logique d'interaction pour MenuBar.xaml
    /// </summary>
    public partial class EditionMenuBar : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region Constructor
        /// <summary>
        /// Permet de rédéfinir les liens entre les boutons de la barre d'outils et leurs callbacks
        /// </summary>
        public EditionMenuBar()
        {
            InitializeComponent();

            // Binding the control to itself lets its XAML bind to the control's own properties,
            // such as IsPTOProgram and IsCheckErrorEnable, without a separate view model.
            DataContext = this;

            // UserRightsManager is accessed statically, so this subscription keeps the control
            // referenced from there until Dispose removes it.
            UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;

            // EnvironmentTypeHelper picks the actual value for the current environment from the
            // one passed in. No PropertyChanged is raised for these properties, so they are meant
            // to be fixed once, here in the constructor.
            DebugButton = EnvironmentTypeHelper.GetCurrentValue(Visibility.Collapsed);

            TableGenerationVisible = EnvironmentTypeHelper.GetCurrentValue(false);
        }
        #endregion Constructor

        #region MainViewModelProperty

        /// <summary>
        /// Identifies the <see cref="MainViewModel"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register(
                "MainViewModel",
                typeof(MainViewModel),
                typeof(EditionMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        #endregion MainViewModelProperty
        /// <summary>
        /// Plain auto-property with no change notification; later assignments would not refresh any
        /// binding.
        /// </summary>
        public Visibility DebugButton { set; get; }
        public bool TableGenerationVisible { set; get; }

        /// <summary>
        /// Gets or sets the Main View Model.
        /// </summary>
        /// <value>The main view model.</value>
        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        #region DocumentProperty

        /// <summary>
        /// Identifies the <see cref="Document"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register(
                "Document",
                typeof(ProgramDocumentBase),
                typeof(EditionMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, DocumentPropertyChangedCallback));

        /// <summary>
        /// Runs when Document is assigned. It hooks DocumentOnPropertyChanged to the new document's
        /// PropertyChanged so DocumentStatus changes reach this control. It then re-announces
        /// IsPTOProgram and IsCheckErrorEnable, because both getters depend on Document.
        /// </summary>
        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _EventArgs)
        {
            EditionMenuBar lEditionMenuBar = _DependencyObject as EditionMenuBar;

            // The 'as' cast yields null instead of throwing if the callback is raised on another
            // DependencyObject type.
            if (lEditionMenuBar == null)
            {
                return;
            }

            ProgramDocumentBase lNewDocument = _EventArgs.NewValue as ProgramDocumentBase;

            if (lNewDocument != null)
            {
                lNewDocument.PropertyChanged += lEditionMenuBar.DocumentOnPropertyChanged;
            }

            if (lEditionMenuBar.Document != null && lEditionMenuBar.Document is PTODocument)
            {
                if (!((PTODocument)lEditionMenuBar.Document).IsTransferMode)
                {
                    lEditionMenuBar.Document.PropertyChanged += lEditionMenuBar.DocumentOnPropertyChanged;
                }
            }
            
            lEditionMenuBar.OnPropertyChanged("IsPTOProgram");
            lEditionMenuBar.OnPropertyChanged("IsCheckErrorEnable");
        }

        /// <summary>
        /// Posts the work to the application dispatcher at Background priority. The notification is
        /// therefore raised on the UI thread after higher-priority work, whichever thread raised
        /// the document event.
        /// </summary>
        private void DocumentOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            App.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (this.Document is PTODocument)
                {
                    // Only a DocumentStatus change of a PTODocument re-announces
                    // IsCheckErrorEnable; every other property name is ignored.
                    if (_E.PropertyName.Equals("DocumentStatus"))
                    {
                        this.OnPropertyChanged("IsCheckErrorEnable");
                    }
                }
            }));
        }

        #endregion DocumentProperty
        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>The document.</value>        
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="EditionMainView"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty EditionMainViewProperty =
            DependencyProperty.Register(
                "EditionMainView",
                typeof(EditionMainView),
                typeof(EditionMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets or sets the edition main view.
        /// </summary>
        /// <value>The edition main view.</value>        
        public EditionMainView EditionMainView
        {
            get { return (EditionMainView)GetValue(EditionMainViewProperty); }
            set { SetValue(EditionMainViewProperty, value); }
        }

        /// <summary>
        /// True when there is no document or the document is not a PTODocument. For a PTODocument
        /// it is the negation of the ProgramEditionCheckError right check. Example: a PTODocument
        /// whose user holds that right gives false; a user without it gives true.
        /// </summary>
        public bool IsCheckErrorEnable
        {
            get
            {
                if(this.Document != null)
                {
                    if(this.Document is PTODocument)
                    {
                        return !UserRightsManager.IsUserHaveRight((PTODocument)this.Document, UserRightsEnum.ProgramEditionCheckError);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// True while no document is bound, so the PTO state is the default before a document
        /// arrives. Once a document is set, it is true only for a PTODocument.
        /// </summary>
        public bool IsPTOProgram
        {
            get
            {
                if (this.Document != null)
                {
                    return this.Document is PTODocument;
                }

                return true;
            }
        }

        #region EventHandlers

        /// <summary>
        /// Rights are held by the static UserRightsManager, and any change can flip the result of
        /// IsCheckErrorEnable, so it is re-announced for bindings.
        /// </summary>
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _E)
        {
            this.OnPropertyChanged("IsCheckErrorEnable");
        }        
        
        /// <summary>
        /// Button Copy click callback .
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonCopy_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // When the Copy feature is inactive, the click is logged but not blocked: the copy
            // below still runs. TableGeneration, SaveTemplate and ISO tracer instead return after
            // logging.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Copy))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonCopyName, "", "", (int)EnumApplicationOption.Copy);
            }

            // EditionMainView and its ActiveView must both be set; the call dereferences them
            // without checks.
            EditionMainView.ActiveView.CopySelectedRows();
        }

        /// <summary>
        /// Button Cut click callback .
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonCut_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Same pattern as copy: an inactive Cut feature is only logged, and the cut still
            // happens.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Cut))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonCutName, "", "", (int)EnumApplicationOption.Cut);
            }

            EditionMainView.ActiveView.CutSelectedRows();
        }

        /// <summary>
        /// Button Paste click callback .
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonPaste_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // An inactive Paste feature is logged and the paste still proceeds.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Paste))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonPasteName, "", "", (int)EnumApplicationOption.Paste);
            }

            EditionMainView.ActiveView.PasteSelectedRows();
        }

        private void ButtonRenumber_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // An inactive Renumbering feature is logged, and renumbering still runs.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Renumbering))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonRenumberingName, "", "", (int)EnumApplicationOption.Renumbering);
            }

            // The renumbering step is read from the editor settings held by the browser view
            // model, so MainViewModel must be bound as well as EditionMainView.
            EditionMainView.ActiveView.RenumberBlocsNumber(MainViewModel.BrowserViewModel.EditorSettings.RenumberingSettings.Increment);
        }
        
        
        private void ButtonNormalize_OnClick(object _Sender, RoutedEventArgs _E)
        {        
            // No feature check or logging: the bound document normalizes itself.
            this.Document.Normalize();
        }

        /// <summary>
        /// Buttons the find and replace_ on click.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The _ e.</param>
        private void ButtonFindAndReplace_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The application main window is handed to the edition view together with the find and
            // replace request.
            this.EditionMainView.ReplaceNumberAndText(Application.Current.MainWindow);
        }

        /// <summary>
        /// Buttons the 2 d graphic.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void Button2DGraphic(object sender, RoutedEventArgs e)
        {
            this.EditionMainView.ShowiSeriePlotIn2D();
        }


        /// <summary>
        /// Button add an operation marker in an operation click callback.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The routed event.</param>
        private void ButtonOperationMarker_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // An inactive DrillModification feature is logged only; the marker insertion below
            // still runs.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.DrillModification))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonDrillModificationName, "", "", (int)EnumApplicationOption.DrillModification);
            }

            // Only G920 production documents open the configuration dialog. Every other version
            // inserts a marker with empty operation number and zoom code.
            if(this.Document.VersionProduction == EnumVersionProduction.G920)
            {
                Obnotec.TISIS.Controls.AdvancedGantt.EditDialog.G920Configuration lG920Configuration = new Obnotec.TISIS.Controls.AdvancedGantt.EditDialog.G920Configuration();
                // The G920 branch casts Document to PTODocument, so a G920 document reaching here
                // must be one.
                lG920Configuration.SetEditorContext((PTODocument)this.Document);
                lG920Configuration.Owner = Application.Current.MainWindow;
                lG920Configuration.SetTargetCodeBloc(this.Document, EditionMainView.ActiveView);

                bool? lG920Result = lG920Configuration.ShowDialog();

                // ShowDialog returns null or false when the dialog is not accepted; only an
                // explicit true inserts the marker.
                if (lG920Result.HasValue && lG920Result.Value)
                {
                    // A null or empty ZoomCode becomes an empty string, so InsertOperationMarker
                    // always receives a non-null zoom code.
                    string lZoomCode = "";
                    if(!String.IsNullOrEmpty(lG920Configuration.ZoomCode))
                        lZoomCode = lG920Configuration.ZoomCode;
                    EditionMainView.ActiveView.InsertOperationMarker(lG920Configuration.OperationNumber, lZoomCode);
                }
            }
            else
            {
                EditionMainView.ActiveView.InsertOperationMarker("", "");
            }
        }

        private void ButtonISOAssistant_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // No feature check; the document runs its own assistant.
            this.Document.RunDocumentAssistant();
        }

        /// <summary>
        /// Does nothing unless the bound document is a PTODocument.
        /// </summary>
        private void FindError_OnClick(object _Sender, RoutedEventArgs _E)
        {
            PTODocument lPTODocument = this.Document as PTODocument;

            if (lPTODocument != null)
            {
                // Runs the syntax check on the document before the active errors are collected
                // from its code blocs.
                List<ProgramingErrorBase> lErrors = lPTODocument.CheckSyntaxError();

                ObservableCollection<ProgramingErrorBase> lActivesError = CodeBlocFilter.GetActivesString(this.Document.CodeBlocCollection, false, false);

                // When any active error is a succession error, the document's error plot is closed
                // before the errors are checked.
                if (lActivesError.Any(_Error => _Error is SuccessionErrorBase))
                {
                    EditionMainView.CloseErrorPlot(this.Document);
                }

               bool? lResult = EditionUtils.CheckErrorForActivesCodeBloc(lActivesError, this.Document.TspkManager, this.Document);
            }
        }

        /// <summary>
        /// An inactive Comment feature is logged, and the selected rows are still commented.
        /// </summary>
        private void CommentCodeBlock_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Comment))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonCommentName, "", "", (int)EnumApplicationOption.Comment);
            }
            EditionMainView.ActiveView.CommentSelectedRows();
        }

        private void TableGeneration_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Unlike copy or comment, an inactive TableGeneration feature is logged and then the
            // handler returns, so no axis prompt appears.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.TableGeneration))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonTableGenerationName, "", "", (int)EnumApplicationOption.TableGeneration);
                return;
            }

            string lAxisString;

            // Continues only when the user confirms an axis selection built from the document's
            // axis description; the chosen axis text is written to lAxisString.
            if (TableGenerationManager.GetAxisSelectionFromUserSelection(Document.DocumentAxisDescription, out lAxisString))
            {
                
                // Same active-error sequence as FindError_OnClick: collect active errors, close
                // the error plot on succession errors, then check them against the document.
                ObservableCollection<ProgramingErrorBase> lActivesError = CodeBlocFilter.GetActivesString(this.Document.CodeBlocCollection, false, false);

                if (lActivesError.Any(_Error => _Error is SuccessionErrorBase))
                {
                    EditionMainView.CloseErrorPlot(this.Document);
                }

                bool? lResult = EditionUtils.CheckErrorForActivesCodeBloc(lActivesError, this.Document.TspkManager, this.Document);

                
            }
        }

        private void DebugGeneration_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // No feature check; the bound document exports its ISO file itself.
            this.Document.ExportIsoFile();
        }

        private void ExportMovement_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Export is delegated to EditionUtils with the bound document, without a feature
            // check.
            EditionUtils.ExportPTODocument(this.Document);
        }

        private void UncommentCodeBlock_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // An inactive Uncomment feature is logged, and uncommenting still runs.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.Uncomment))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonUncommentName, "", "", (int)EnumApplicationOption.Uncomment);
            }

            EditionMainView.ActiveView.UncommentSelectedRows();
        }
        
        /// <summary>
        /// Event raised when Save As Template button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveTemplate_OnClick(object sender, RoutedEventArgs e)
        {
            // An inactive SavingCodebloc feature is logged and the handler returns without
            // exporting.
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.SavingCodebloc))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonSavingName, "", "", (int)EnumApplicationOption.SavingCodebloc);
                return;
            }

            // Only PTO documents are exported as templates; any other document type falls through
            // to the information message.
            PTODocument lCurrentPtoDocument = Document as PTODocument;

            if (lCurrentPtoDocument != null)
            {
                // The flag is true exactly when IsCheckErrorEnable is false, that is when the user
                // holds the ProgramEditionCheckError right on this PTO document.
                Document.ExportTemplate(IsCheckErrorEnable == false);
                return;
            }

            // The text comes from application resources, and MessageBoxOptions.DefaultDesktopOnly
            // shows the box on the default desktop.
            MessageBoxResult lResult = MessageBox.Show(Application.Current.FindResource("MessageBoxTemplateNotExportError").ToString(), TISISLocalization.NameResources.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
        }

        #endregion EventHandlers
        
        #region INotifyPropertyChanged handling

        /// <summary>
        /// Event used to inform changes were done in public property values
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method used to inform the subscribers of PropertyChanged event that property value has changed
        /// </summary>
        /// <param name="_PropertyName">Name of the property</param>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null test and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler lPropertyChangedEvent = this.PropertyChanged;

            if (lPropertyChangedEvent != null)
            {
                lPropertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion INotifyPropertyChanged handling

        public void Dispose()
        {
            // Removing the static rights subscription stops UserRightsManager from keeping this
            // control referenced.
            UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
        }
        
        /// <summary>
        /// Loads a G920 machine description file named after the program, applies it to the
        /// document and its TSPK manager, and reports the outcome in a message box.
        /// </summary>
        private void ApplyMachineGeometry_OnClick(object sender, RoutedEventArgs e)
        {
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.SavingMachieGeometry))
            {
                // An inactive SavingMachieGeometry feature is logged only; loading the geometry
                // still proceeds.
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonSavingMachineGeometryName, "", "", (int)EnumApplicationOption.SavingMachieGeometry);
            }

            // A null configured path becomes empty. An empty base path skips directory creation,
            // and Path.Combine then yields the file name alone for the lookup below.
            String lGeometryBaseDirectoryPath = ConfigurationFileManager.ReadPath(MainViewModel.BrowserViewModel.SelectedPhysicalMachine, EnumConfigurationPath.G920FilesDirectoryPath) ?? String.Empty;
            if (!String.IsNullOrEmpty(lGeometryBaseDirectoryPath))
            {
                // CreateDirectory also returns normally when the folder already exists, so
                // repeated clicks do not fail here.
                DirectoryInfo lDirectoryInfo = Directory.CreateDirectory(lGeometryBaseDirectoryPath);
            }

            // The lookup name is derived from the document's original program path by
            // DocumentViewModel.GetFileNameWithoutExtension.
            String lFileName = DocumentViewModel.GetFileNameWithoutExtension(Document.OriginalProgramPath);
            
            if (File.Exists(Path.Combine (lGeometryBaseDirectoryPath,lFileName)))
            {
                // Any exception while reading or applying the description is reported as an
                // incompatible reference. Steps that completed before the failing one stay
                // applied.
                try
                {
                    // Order matters: the description is set on the document and added to the TSPK
                    // manager before its index is looked up by name and sent. The casts to
                    // PTODocument and MachineEditor throw for other types, which lands in the
                    // catch.
                    Obnotec.TISIS.Database.PhysicalMachineDescription lPhysicalMachineDescription = G920MachineDescriptor.ReadPhysicalMachineDescriptionFromFile (lGeometryBaseDirectoryPath, lFileName);
                    ((PTODocument)Document).SetPhysicalMachineDescription (lPhysicalMachineDescription);
                    ((PTODocument)Document).TspkManager.AddNewPhysicalMachineDescriptor (lPhysicalMachineDescription);
                    ((PTODocument)Document).TspkManager.SendSelectedPhysicalDescriptionToTISIS (((MachineEditor)(((PTODocument)Document).TspkManager.TspkProvider)).GetPhysicalDescriptorIndexFromName (lPhysicalMachineDescription.Name), ((MachineEditor)(((PTODocument)Document).TspkManager.TspkProvider)));

                    MessageBox.Show ("Machine reference succesfully read : ", TISISLocalization.NameResources.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                }
                catch (Exception)
                {
                    MessageBoxResult lResult = MessageBox.Show ("Machine reference imcompatible : " +  Path.Combine (lGeometryBaseDirectoryPath, lFileName), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
              MessageBoxResult lResult = MessageBox.Show("Machine reference not found : " + Path.Combine(lGeometryBaseDirectoryPath, lFileName), "",MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        private void ButtonISOTracerOnClick(object _Sender, RoutedEventArgs _E)
        {
            if (!FeatureActivationManager.IsFeatureActive(FeatureManagement.CurrentFeatures, EnumApplicationOption.IsoTracer))
            {
                FeaturesLogsManager.LogEditionClick(CurrentPTOProgram.Value, CurrentPTOProgram.Key, DateTime.Now, EditionClickFeatureLogger.ButtonIsoTracerName, "", "", (int)EnumApplicationOption.IsoTracer);
                return;
            }

            // The tracer is started only when the SAMCompanionPath setting is empty; when it holds
            // any text the click does nothing.
            if (ConfigurationManager.AppSettings.Get("SAMCompanionPath").Length == 0)
            {
                // For G920 documents the user is first asked through a yes/no popup; other
                // versions start the tracer directly below.
                if (((PTODocument)Document).VersionProduction == EnumVersionProduction.G920)
                {
                    PopupWindow lPopupWindow = new PopupWindow(new TextBlock()
                    {
                        Inlines =
                        {
                            Application.Current.FindResource("ConfigurationFileError").ToString(), new LineBreak(),new LineBreak(), Application.Current.FindResource("MessageBoxMachineLogAsk").ToString()
                        }
                    },
                    "",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Information,
                    KeyboardRefresh.IsEnabled);

                    bool? lPopupResult = lPopupWindow.ShowDialog();

                    // The popup's own MessageBoxResult property is compared, not the ShowDialog
                    // return value.
                    if ((int)lPopupWindow.MessageBoxResult == (int)MessageBoxResult.Yes)
                    {                        
                        Process lProcess = Process.Start (MachineLogsHelper.GetTracerFilePath (((PTODocument)Document).MachineCode));
                    }

                    // Returning here keeps the G920 path from reaching the unconditional start
                    // below, whatever the user answered.
                    return;
                }

                Process.Start(MachineLogsHelper.GetTracerFilePath(((PTODocument)Document).MachineCode));
            }
        }

        /// <summary>
        /// Event raised when Help button clicked
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void HelpButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Help is shown only when it is available for the physical machine selected in the
            // browser; otherwise the click is ignored.
            if (DocumentAdapter.DocumentAdapter.IsHelpAvailable(MainViewModel.BrowserViewModel.SelectedPhysicalMachine))
            {
                DocumentAdapter.DocumentAdapter.DisplayHelp(MainViewModel, this.Document);
            }
        }
    }
}
