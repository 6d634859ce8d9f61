/*
 * Implements the view contract for the edition screen: it keeps the document in step with the ISO
 * program editor and exposes menu, colours, lifetime and pane settings to the main view model.
 * Property changes from ISOProgramEditor drive most of the work. A language change is copied to
 * the document. A new favourites list moves caret handlers and whole-program analysis results onto
 * the selected program's editors. A shortcuts change re-maps editors to program view models and
 * revalidates PTO documents. Show restores the bottom pane, and Dispose releases assistants,
 * subscriptions and child controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using MindFusion.Diagramming.Wpf;

using Obnotec.DNCLib.Machine.Programming.Command.CommonBlock;
using Obnotec.DNCLib.Machine.Programming.Command.CommonBlock.CN;
using Obnotec.DNCLib.Machine.Programming.Command.CommonBlock.PTO;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Reporting;
using Obnotec.DNCLib.Programming.Code.CN;
using Obnotec.DNCLib.Programming.Code.PTO;
using Obnotec.TISIS.Business;
using Obnotec.TISIS.Business.Helper;
using Obnotec.TISIS.DataPool;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Licensing;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.IsoProperty;
using Obnotec.TISIS.Controls.IsoProperty.Data;
using Obnotec.TISIS.Controls.Library;
using Obnotec.TISIS.Controls.Picture;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Options;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Simulation;
using Obnotec.TISIS.ISOAssistant;
using ISOTextEditor;
using ISOTextEditor.Semantic;
using ISOTextEditor.Document;
using System.Windows.Threading;
using Obnotec.TISIS.ProgramingError;
using System.Collections.ObjectModel;
using ISOTextEditor.Data;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Administration.SynchronizeLibrary;
using Obnotec.TISIS.Administration;
using PreventiveMaintenance.Controls;
using PreventiveMaintenance.Controls.Models;
using Obnotec.TISIS.ExtendedOption.Data;
using Obnotec.TISIS.Controls.Loading;
using Obnotec.DNCLib.Part.Data.Reporting.Programs;
using Obnotec.DNCLib.Part.Data.Reporting.Programs.ErrorTypes;
using ISOTextEditor.Data.Extensions;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, Controls.AdvancedGantt.IEditionView
    {
        /// <summary>
        /// The three property names are tested in turn; only the Language branch returns early.
        /// </summary>
        private void ISOProgramEditor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == "Language")
            {
                Document.Language = ISOProgramEditor.Language;
                return;
            }

            if (_E.PropertyName == "FavouritesEditors")
            {
                // Both a favourites list and a selected program are needed, otherwise the program
                // keeps its previous editors.
                if (ISOProgramEditor.FavouritesEditors != null && Document.SelectedProgram != null)
                {
                    //remove old event
                    if (Document.SelectedProgram != null && Document.SelectedProgram.ProgramEditors != null)
                    {
                        // Each caret handler is detached from the old editors before it is
                        // attached to the new ones, so an editor in both lists ends up with
                        // exactly one subscription.
                        foreach (var _Editor in Document.SelectedProgram.ProgramEditors)
                        { _Editor.TextEditor.TextArea.Caret.PositionChanged -= CaretOnPositionChanged; }
                    }

                    foreach (ProgramEditor _Editor in ISOProgramEditor.FavouritesEditors)
                    {
                        // When no result entry matches the editor index, FirstOrDefault yields a
                        // default pair whose Value is null, which the check below handles.
                        KeyValuePair<int, List<IsoAnalyzerResult>> programs = Document.SelectedProgram.EditorsResult.FirstOrDefault(o => o.Key == _Editor.Index);

                        List<IsoAnalyzerResult> results = programs.Value;

                        if(results != null)
                        {
                            // Only a result that spans the whole text is used. For a 120-character
                            // program that is RangeStart 0 and Length 120; with no such result the
                            // editor's Result becomes null.
                            _Editor.Result = results.FirstOrDefault(c => c.RangeStart == 0 && c.Length ==  _Editor.Document.TextLength);
                        }

                        _Editor.TextEditor.TextArea.Caret.PositionChanged += CaretOnPositionChanged;
                    }

                    // The new list is stored before the scroll bars are updated because
                    // UpdateScrollBarVisibility reads it from the selected program.
                    Document.SelectedProgram.ProgramEditors = ISOProgramEditor.FavouritesEditors;

                    UpdateScrollBarVisibility();
                }
            }

            if (_E.PropertyName == "ShortcutsEditors")
            {
                // Programs that have no matching view model are skipped, so their editors are not
                // assigned anywhere.
                Dictionary<Program, ObservableCollection<ProgramEditor>>.Enumerator enumerator = ISOProgramEditor.ShortcutsEditors.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<Program, ObservableCollection<ProgramEditor>> current = enumerator.Current;
                    ProgramViewModel program = Document.Programs.FirstOrDefault(c => c.Program == current.Key);
                    if (program != null)
                    {
                        program.ProgramEditors = current.Value;
                    }
                }

                PTODocument ptoDocument = Document as PTODocument;
                if (ptoDocument != null)
                {
                    // Only PTO documents are revalidated after the shortcut editors change.
                    ValidateAllPrograms(ptoDocument, null);
                }
            }
        }

        /// <summary>
        /// Only the last editor in the list shows a vertical scroll bar. With three editors, the
        /// first two are Disabled and the third is Visible. Both SelectedProgram and its
        /// ProgramEditors must be non-null.
        /// </summary>
        private void UpdateScrollBarVisibility()
        {
            foreach (ProgramEditor _Editor in Document.SelectedProgram.ProgramEditors)
            {
                if (_Editor == Document.SelectedProgram.ProgramEditors.LastOrDefault())
                { _Editor.VerticalScrollBarVisibility = ScrollBarVisibility.Visible; }
                else
                { _Editor.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled; }
            }
        }

        public string Label
        { get { return "View.Content.Edition"; } }

        
        public UserControl View
        { get { return this; } }

        /// <summary>
        /// A new brush is built on every read from the colour of an application resource, which
        /// must be a SolidColorBrush.
        /// </summary>
        public Brush MainMenuSelectedColor
        { get { return new SolidColorBrush((Application.Current.Resources["TISMetroBlue1Color"] as SolidColorBrush).Color); } }

        public Brush MainMenuColor
        { get { return new SolidColorBrush((Application.Current.Resources["TISMetroBlue9Color"] as SolidColorBrush).Color); } }

        /// <summary>
        /// The menu bar is created on first access once Document is set, and then cached. Reads
        /// before that return null, and the cached instance is disposed in Dispose.
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                if (menuBar == null)
                {
                    if(Document != null)
                    {
                        EditionMenuBar programMenuBar = new EditionMenuBar();
                        programMenuBar.MainViewModel = MainViewModel;
                        programMenuBar.Document = Document;
                        programMenuBar.View = this;
                        menuBar = programMenuBar;
                    }
                }

                return menuBar;
            }
        }

        /// <summary>
        /// The value is kept in the isSaving field, and change notification is raised on each set.
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            { return isSaving; }

            set
            {
                isSaving = value;
                OnPropertyChanged("VisibleInMainMenu");
            }
        }

        public ISOProgramEditor ISOProgramEditor { get { return programEditor; } }

        /// <summary>
        /// A PTO document refreshes its machine programs only when PostForAnalyze returns true. The
        /// bottom pane is then restored through the ShowBottomPane setter, which also writes the
        /// setting back and updates tab visibility.
        /// </summary>
        public void Show()
        {
            if (Document is PTODocument)
            {
                if (Document.IsoAnalyzer.PostForAnalyze())
                { ((PTODocument)Document).UpdateMachinePrograms(Application.Current.GetMachine()); }
            }

            ApplyPermissions();

            ShowBottomPane = MainViewModel.Settings.EditionSettings.ShowBottomPane;
            BottomPaneHeight = MainViewModel.Settings.EditionSettings.BottomPaneHeight.Value;
        }

        /// <summary>
        /// Only the document is deactivated; the view's own state stays as it is.
        /// </summary>
        public void Hide()
        {
            Document.Deactivate();
        }
       

        #region IDisposable Members

        /// <summary>
        /// Assistants are disposed and their lists cleared, so the document holds no disposed
        /// instances. Handlers on the managers and the main view model are removed, and then the
        /// child controls are disposed.
        /// </summary>
        public void Dispose()
        {
            foreach (ISOAssistantBase _Assistant in Document.Assistants)
            {
                _Assistant.Dispose();
            }

            Document.Assistants.Clear();

            foreach (ISOAssistantBase _Assistant in Document.HelpAssistants)
            {
                _Assistant.Dispose();
            }

            Document.HelpAssistants.Clear();

            // The handler is removed before the editor is disposed, so property changes raised
            // during disposal no longer reach this view.
            ISOProgramEditor.PropertyChanged -= ISOProgramEditor_PropertyChanged;

            ISOProgramEditor.Dispose();

            LicenseManager.LicenceChanged -= LicenseManager_LicenceChanged;

            MainViewModel.LibraryManager.PropertyChanged -= LibraryManager_PropertyChanged;

            RightManager.RightsChanged -= RightManagerOnRightChanged;

            operationLibraryFlyout.Dispose();
            isoLightHelpFlyout.Dispose();
            calculationLoadingView.Dispose();

            // Another view is selected, the first one registered, so this one is not left as the
            // current view.
            MainViewModel.SelectView(MainViewModel.Views.First());

            MainViewModel.PropertyChanged -= MainViewModelOnPropertyChanged;
          
            UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;

            GanttChart gantt = GanttChart;
            if (gantt != null)
            { gantt.Dispose(); }

            // The menu bar exists only if MenuBar was read after Document was set, so it may be
            // null here.
            EditionMenuBar menuBar = this.menuBar;
            if(menuBar == null)
            { return; }

            menuBar.Dispose();
        }

        #endregion

        #region IClosable Members

        /// <summary>
        /// The view can always be closed, and Close never refuses.
        /// </summary>
        public bool IsClosable
        {
            get { return true; }
        }

        public bool Close()
        {
            return true;
        }

        #endregion

        #region IAlignable members

        /// <summary>
        /// The view is always centred.
        /// </summary>
        public EnumViewAlignment Alignment
        {
            get { return EnumViewAlignment.Center; }
        }

        #endregion

        /// <summary>
        /// The value is kept in the isCalculationTabEnabled field.
        /// </summary>
        public bool ShowBottomPane
        {
            get { return isCalculationTabEnabled; }
            set
            {
                // Without the bottom-pane right, false is saved to the registry under
                // ShowBottomPane, but the requested value is still applied below.
                if (!RightManager.GetRight(ApplicationInfo.Instance, EnumApplicationOption.USER_RIGHT_PANNEL_BOTTOM_DISPLAYED))
                { ApplicationInfo.Instance.SaveBool(UserSettings.Current.RegistryPath, UserSettings.RegistryKey, "ShowBottomPane", "", "", false); }

                isCalculationTabEnabled = value;

                // The value is copied into the edition settings, so a later Show restores it.
                MainViewModel.Settings.EditionSettings.ShowBottomPane = isCalculationTabEnabled;
                OnPropertyChanged("ShowBottomPane");

                UpdateCalculationTabVisibility();
            }
        }

        /// <summary>
        /// The library lives in the operation library flyout; this property only forwards to it and
        /// raises notification.
        /// </summary>
        public Library<LibraryOperation> Library
        {
            get { return operationLibraryFlyout.Library; }
            set
            {
                operationLibraryFlyout.Library = value;
                OnPropertyChanged("Library");
            }
        }

        /// <summary>
        /// The selected group is held here and not in the flyout.
        /// </summary>
        public LibraryItemGroup<LibraryOperation> SelectedLibraryGroup
        {
            get { return libraryItemGroup; }
            set
            {
                libraryItemGroup = value;
                OnPropertyChanged("SelectedLibraryGroup");
            }
        }
    }
}
