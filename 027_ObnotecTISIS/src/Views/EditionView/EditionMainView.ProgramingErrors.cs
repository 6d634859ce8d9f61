/*
 * Connects a program document to the edition view, regroups incoming programming errors by program
 * and priority, and routes keyboard shortcuts to dialogs, undo/redo and view toggles. Assigning
 * Document unhooks the previous document, its view models and its command manager, hooks the new
 * ones, then raises a change notification and resets the view. A TotalTime change on a view model
 * queues command-binding setup on the dispatcher, while document-level changes refresh view models
 * or scrollbar visibility. CreateOperation checks a user right and asks for an operation type; the
 * Gantt type runs a configuration dialog before a step is added to the Gantt editor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog;
using Obnotec.TISIS.Controls.Loading;
using Obnotec.TISIS.Controls.Search;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.RightConst;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Views.EditionView {
  /// <summary>
  ///   Interaction logic for EditionMainView.xaml
  /// </summary>
  public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView {

    public ProgramDocumentBase Document {
      get => document;
      set {
        // Handlers come off the old document first, so a replaced document no longer calls into
        // this view; this setter subscribes only the view models present at assignment time.
        if (document != null) {
          document.PropertyChanged -= m_Document_PropertyChanged;
          foreach (ProgramViewModel ProgramViewModel in document.ViewModels) {
            ProgramViewModel.PropertyChanged -= ProgramViewModelOnPropertyChanged;
          }
          // Redo is wired to the same handler as undo, so both trigger identical follow-up work.
          document.Project.CommandManager.AfterUndo -= CommandManagerOnAfterUndo;
          document.Project.CommandManager.AfterRedo -= CommandManagerOnAfterUndo;
        }
        document = value;
        // The flyouts and the loading view receive the new value even when it is null.
        operationLibraryFlyout.Owner = value;
        isoLightHelpFlyout.Owner = value;
        calculationLoadingView.Document = value;
        if (document != null) {
          document.Project.CommandManager.AfterUndo += CommandManagerOnAfterUndo;
          document.Project.CommandManager.AfterRedo += CommandManagerOnAfterUndo;
          document.PropertyChanged += m_Document_PropertyChanged;
          foreach (ProgramViewModel ProgramViewModel in document.ViewModels) {
            ProgramViewModel.PropertyChanged += ProgramViewModelOnPropertyChanged;
          }
        }
        OnPropertyChanged(Ressource.EditionMainView_EditionMainView_Document);
        ResetView();
      }
    }

    /// <summary>
    /// Collections of five or fewer errors are returned as the same instance, unsorted. Larger ones
    /// are split into groups keyed 300, 400, 500 and so on, and a new group starts whenever an
    /// error's non-null m_Program differs from the previous program seen. Errors with a null
    /// program join the current group, and group 300 holds errors that come before the first
    /// program. For programs A, A, null, B, A the groups are 300 {}, 400 {A, A, null}, 500 {B} and
    /// 600 {A}; the returning A gets a new group.
    /// </summary>
    private ObservableCollection<ProgramingErrorBase> GroupAndSortErrors( ObservableCollection<ProgramingErrorBase> _ProgramingColleciton ) {
      ObservableCollection<ProgramingErrorBase> SortedCollection = new ObservableCollection<ProgramingErrorBase>();
      if ( _ProgramingColleciton.Count > 5 ) {
        int CurrentGroup = 300;
        Dictionary<int, ObservableCollection<ProgramingErrorBase>> _GroupedCollection = new Dictionary<int, ObservableCollection<ProgramingErrorBase>>();
        _GroupedCollection[CurrentGroup] = new ObservableCollection<ProgramingErrorBase>();
        DNCLib.Part.Data.Program CurrentProgram = null;
        foreach ( ProgramingErrorBase Error in _ProgramingColleciton ) {
          if ( Error.m_Program != null ) {
            if ( Error.m_Program != CurrentProgram ) {
              CurrentProgram = Error.m_Program;
              CurrentGroup += 100;
              _GroupedCollection[CurrentGroup] = new ObservableCollection<ProgramingErrorBase>();
            }
          }
          _GroupedCollection[CurrentGroup].Add( Error );
        }
        foreach ( KeyValuePair<int, ObservableCollection<ProgramingErrorBase>> _SortedCollection in _GroupedCollection ) {
          // Within a group, errors are ordered by PriorityFinal, then Priority; OrderBy is stable,
          // so full ties keep their input order.
          IEnumerable<ProgramingErrorBase> _Errors = _SortedCollection.Value.OrderBy( err => err.PriorityFinal ).ThenBy( err => err.Priority );
          foreach ( ProgramingErrorBase P in _Errors ) {
            SortedCollection.Add( P );
          }
        }
      } else {
        SortedCollection = _ProgramingColleciton;
      }
      return SortedCollection;
    }

    public ObservableCollection<ProgramingErrorBase> ProgramingErrors {
      get => errorList;
      set { 
        // Every assignment passes through the grouping step, so the stored list can be a new
        // collection rather than the one assigned.
        errorList = GroupAndSortErrors( value );
        OnPropertyChanged( "ProgramingErrors" );
      }
    }

    private void ProgramViewModelOnPropertyChanged( object _Sender , PropertyChangedEventArgs _E ) {
      if ( _E.PropertyName == "TotalTime" ) {
        // ReSharper disable once PossibleNullReferenceException
        Application.Current.Dispatcher.BeginInvoke( DispatcherPriority.Normal , new Action( SetupCommandBindings ) );
      }
    }

    private void m_Document_PropertyChanged( object _Sender , PropertyChangedEventArgs _E ) {
      if ( _E.PropertyName == "ViewModels" ) {
        // ViewModels evolved
        Document.ViewModelsChanged();
      } else if ( _E.PropertyName == "SelectedViewModels" ) {
        // Selected ViewModels evolved
        UpdateScrollBarVisibility();
      }
    }

    public ImageSource Image {
      get {
        BitmapImage Image = new BitmapImage();
        // UriSource only takes effect between BeginInit and EndInit; each read of the property
        // builds a new bitmap.
        Image.BeginInit();
        Image.UriSource = new Uri( Ressource.EditionMainView_Image_EditionViewDataIcon );
        Image.EndInit();
        return Image;
      }
    }

    public ImageSource ImageSelected {
      get {
        BitmapImage Image = new BitmapImage();
        Image.BeginInit();
        Image.UriSource = new Uri( Ressource.EditionMainView_ImageSelected_EditionViewDataIconSel );
        Image.EndInit();
        return Image;
      }
    }

    /// <summary>
    /// Each read returns a new empty collection, so items added to it are lost.
    /// </summary>
    public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

    public bool IsChildExpanded => false;

    public bool IsSelected {
      get => isSearchVisible;
      set {
        // IsSelected is stored in the isSearchVisible field and also raises a change for a second,
        // resource-named property.
        isSearchVisible = value;
        OnPropertyChanged( "IsSelected" );
        OnPropertyChanged( Ressource.EditionMainView_IsSelected_MachineIsFree );
      }
    }

    private void m_FindAndReplaceDialog_Closed( object sender , EventArgs e ) {
      Application.Current.MainWindow.Activate();
    }
    
    public void ShowFindDialog( Window _Owner ) {
      // Without the ReadMachine right, a programming error is passed to SolveProgramingErrors
      // under the machine filter, and the dialog still opens afterwards.
      if ( !UserRightManager.MachineBackend.HasRights( EnumApplicationOption.ReadMachine ) ) {
        ProgramingErrorBase.SolveProgramingErrors( UserRightManager.MachineBackendAccess , UserRightManager.CurrentMachine.Machine , UserRightManager.CurrentUser ,
                                                   Ressource.EditionMainView_ShowFindDialog__in_the_View_mode_ , "" , "" ,
                                                   (int)EnumStartingProgramingErrorFilter.MACHINE );
      }
      // An open, loaded dialog is reused and brought forward; a closed one is replaced by a new
      // instance bound to the current document.
      if ( findAndReplaceDialog == null || !findAndReplaceDialog.IsLoaded ) {
        findAndReplaceDialog = new FindAndReplaceDialog( Document );
        findAndReplaceDialog.Owner = _Owner;
        findAndReplaceDialog.Closed += m_FindAndReplaceDialog_Closed;
        findAndReplaceDialog.Show();
      } else {
        findAndReplaceDialog.Activate();
      }
    }

    public void CreateOperation() {

      // Without the operation library right, the method returns without feedback.
      if ( !UserRightManager.Current.HasRights( UserRightsEnum.OPERATION_LIB ) ) return;

      AddOperationDialog.OperationType EnumOperationType = AddOperationDialog.ShowDialog( Document.MachineEditor );
      if ( EnumOperationType == AddOperationDialog.OperationType.GANTT ) {

        G920Configuration G920ConfigurationNewGantt = new G920Configuration();
        G920ConfigurationNewGantt.MachineEditor = Document.MachineEditor;
        G920Configuration G920ConfigurationNew        = G920ConfigurationNewGantt;
        G920ConfigurationNew.Owner = Application.Current.MainWindow;
        G920ConfigurationNew.SetGanttEditor( Document , GanttEditor );
        bool?             _CreateNewOperationGanttView = G920ConfigurationNew.ShowDialog();
        // ShowDialog returns a nullable bool, and only an explicit true adds a step; cancelling or
        // closing adds nothing.
        if ( _CreateNewOperationGanttView != null && _CreateNewOperationGanttView.Value ) {
          string Message = "";
          // EditionError is passed as the step message, or an empty string when the dialog reports
          // none.
          if ( !String.IsNullOrEmpty( G920ConfigurationNew.EditionError ) ) {
            Message = G920ConfigurationNew.EditionError;
          }
          GanttEditor.AddNewMachineStepWithOperation( G920ConfigurationNew.SelectedTechnologicalCycleType , Message );
        }
      } else {
        // Any other operation type adds a step with an empty type and an empty message.
        GanttEditor.AddNewMachineStepWithOperation( "" , "" );
      }
    }

    public void ProcessKeyboardShortcut( KeyEventArgs _EventArgs ) {
      // With Alt held, the Cut combination opens the find dialog and stops all further checks.
      if ( Keyboard.Modifiers == ModifierKeys.Alt ) {
        if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Cut ) {
          ShowFindDialog( Application.Current.MainWindow );
          return;
        }
      }
      if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.New ) {
        CreateOperation();
      } else if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Search ||
                  Keyboard.Modifiers == ModifierKeys.Control && KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Find ) {
        ShowSearch();
      } else if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Delete ) {
        // The Delete combination does not delete anything here; it flips the lite view mode.
        ToggleViewState();
      } else if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Undo ) {
        Document.Undo();
      } else if ( KeyFunctionLinker.KeyToKeyCombination( _EventArgs ) == KeyCombinationFunction.Redo ) {
        // Undo goes through the document, but redo goes through ProgramEditor, and only while its
        // redo stack holds entries; otherwise the same key toggles sidebar visibility.
        if ( ProgramEditor.CommandManager.RedoStack.Any() ) {
          ProgramEditor.Redo( Document );
        } else {
          IsSideBarVisible = IsSideBarVisible == false;
        }
      }
    }


    public bool IsLiteView => false;
    

    private void ToggleViewState() {
      IsLiteViewMode = IsLiteViewMode == false;
    }
  }
}
