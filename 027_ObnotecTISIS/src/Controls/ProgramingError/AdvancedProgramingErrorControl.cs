/*
 * Shows a list of programming errors with live error and warning counts, and on a double-click or
 * touch of an item opens the matching program editor and selects the faulty line. Replacing the
 * ProgramingErrors collection moves the collection-change subscription to the new instance and
 * recounts; each recount goes through NbError and NbWarning, which raise PropertyChanged for the
 * XAML bindings. Activating an item opens the editor through MainViewModel, raises ErrorClicked,
 * then selects the line, so MainViewModel and Document must be set before any item is activated.
 * Checkbox changes refresh the "FilteredError" view.
 */
namespace Obnotec.TISIS.Controls.ProgramingError
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Input;

  using ISOTextEditor;

  using Obnotec.DNCLib.Part.Data;
  using Obnotec.TISIS.Document;
  using Obnotec.TISIS.Document.ViewModel;
  using Obnotec.TISIS.ProgramingError;

  /// <summary>
  /// Logique d'interaction pour AdvancedProgramingErrorControl.xaml
  /// </summary>
  public partial class AdvancedProgramingErrorControl : UserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// Backing fields for the filter flags and counts; they are only changed through their
    /// properties so that each change raises PropertyChanged.
    /// </summary>
    private bool showError;
    private int nbError;
    private bool showWarning;
    private int nbWarning;

    #region Constructeurs

    /// <summary>Initialise une nouvelle instance de la classe <see cref="AdvancedProgramingErrorControl"/>.</summary>
    public AdvancedProgramingErrorControl()
    {
      this.showError = false;
      this.showWarning = false;
      this.InitializeComponent();
      // The control is its own data context, so the XAML bindings resolve NbError, ShowError and
      // the other properties against this instance.
      DataContext = this;
    }

    #endregion

    #region Propriétés de dépendances

    /// <summary>
    /// Has no default value; ActionSurError and SelectInEditor dereference it, so it must be set
    /// before an item is activated.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty =
      DependencyProperty.Register(
        nameof(MainViewModel),
        typeof(MainViewModel),
        typeof(AdvancedProgramingErrorControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

    /// <summary>
    /// The document passed to OpenProgramEditor as the owner of the program being opened.
    /// </summary>
    public static readonly DependencyProperty DocumentProperty =
      DependencyProperty.Register(
        nameof(Document),
        typeof(ProgramDocumentBase),
        typeof(AdvancedProgramingErrorControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

    /// <summary>
    /// Only this property has a change callback, because it is the one that drives the counts.
    /// </summary>
    public static readonly DependencyProperty ProgramingErrorsProperty =
      DependencyProperty.Register(
        nameof(ProgramingErrors),
        typeof(ObservableCollection<ProgramingErrorBase>),
        typeof(AdvancedProgramingErrorControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(ProgramingErrorsPropertyChanged)));

    /// <summary>
    /// Counts are recomputed when the collection instance is replaced and when items are added to
    /// or removed from the same ObservableCollection. A null collection gives zero counts.
    /// </summary>
    private static void ProgramingErrorsPropertyChanged(DependencyObject _Dependency, DependencyPropertyChangedEventArgs _E)
    {
      AdvancedProgramingErrorControl control = _Dependency as AdvancedProgramingErrorControl;
      if (control != null)
      {
        ObservableCollection<ProgramingErrorBase> oldErrors = _E.OldValue as ObservableCollection<ProgramingErrorBase>;
        if (oldErrors != null)
        {
          // Detaching from the replaced collection stops its later changes from recounting this
          // control and releases the collection's reference to the control.
          oldErrors.CollectionChanged -= control.ProgramingErrorsCollectionChanged;
        }

        ObservableCollection<ProgramingErrorBase> newErrors = _E.NewValue as ObservableCollection<ProgramingErrorBase>;
        if (newErrors != null)
        {
          newErrors.CollectionChanged += control.ProgramingErrorsCollectionChanged;
        }

        // Recounts at once because a newly assigned collection may already hold items.
        control.UpdateErrorCounts();
      }
    }

    private void ProgramingErrorsCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
    {
      // Every kind of change (add, remove, replace, reset) triggers a full recount, so the cost
      // grows with the size of the list.
      this.UpdateErrorCounts();
    }

    private void UpdateErrorCounts()
    {
      ObservableCollection<ProgramingErrorBase> errors = this.ProgramingErrors;
      // Two passes over the list, for example Error, Warning, Error gives NbError 2 and NbWarning
      // 1; items of any other severity are counted in neither.
      this.NbError = errors == null ? 0 : errors.Count(p => p.Severity == Severity.Error);
      this.NbWarning = errors == null ? 0 : errors.Count(p => p.Severity == Severity.Warning);
    }

    public MainViewModel MainViewModel
    {
      get { return (MainViewModel)GetValue(MainViewModelProperty); }
      set { SetValue(MainViewModelProperty, value); }
    }

    public ProgramDocumentBase Document
    {
      get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
      set { SetValue(DocumentProperty, value); }
    }

    public ObservableCollection<ProgramingErrorBase> ProgramingErrors
    {
      get { return (ObservableCollection<ProgramingErrorBase>)GetValue(ProgramingErrorsProperty); }
      set { SetValue(ProgramingErrorsProperty, value); }
    }

    public bool ShowError
    {
      get
      {
        return this.showError;
      }

      set
      {
        this.showError = value;
        this.OnPropertyChanged();
      }
    }

    public int NbError
    {
      get
      {
        return this.nbError;
      }

      set
      {
        this.nbError = value;
        this.OnPropertyChanged();
      }
    }

    public bool ShowWarning
    {
      get
      {
        return this.showWarning;
      }

      set
      {
        this.showWarning = value;
        this.OnPropertyChanged();
      }
    }

    public int NbWarning
    {
      get
      {
        return this.nbWarning;
      }

      set
      {
        this.nbWarning = value;
        this.OnPropertyChanged();
      }
    }
    #endregion

    #region Evenements personalisés

    /// <summary>Evènement déclenché lorsqu'une erreur est activée.</summary>
    public event EventHandler ErrorClicked;

    /// <summary>Invoque le delegué <see cref="ErrorClicked"/> si il a des appelés</summary>
    protected virtual void OnErrorClicked()
    {
      // The delegate is copied to a local so the null test and the call use the same handler list;
      // handlers receive null event arguments.
      EventHandler handler = this.ErrorClicked;

      if (handler != null)
      {
        handler(this, null);
      }
    }
    #endregion

    #region Méthodes privées
    /// <summary>Gère le double clic souris sur les erreurs de programmation.</summary>
    private void HandleDoubleClick(object _Sender, MouseButtonEventArgs _E)
    {
      // A sender that is not a ListViewItem gives null, and ActionSurError then does nothing.
      ListViewItem evenement = _Sender as ListViewItem;

      this.ActionSurError(evenement);
    }

    /// <summary>Gère l'appuie du toucher sur les erreurs de programmation.</summary>
    private void HandleToucheDown(object _Sender, TouchEventArgs _E)
    {
      ListViewItem evenement = _Sender as ListViewItem;

      this.ActionSurError(evenement);
    }

    /// <summary>Traite l'évènement en fonction du type de l'évènement.</summary>
    private void ActionSurError(ListViewItem _Item)
    {
      // The item content is tested against each error type in turn and the method returns after
      // the first match, so at most one branch runs per activation.
      if (_Item != null)
      {
        ProgramError pError = _Item.Content as ProgramError;
        if (pError != null)
        {
          // The editor is opened before ErrorClicked is raised and before the line is selected, so
          // the selection is made after the open request.
          this.MainViewModel.OpenProgramEditor(this.Document, pError.Program);
          this.OnErrorClicked();
          this.SelectInEditor(pError);
          return;
        }

        GeneratorError gError = _Item.Content as GeneratorError;
        if (gError != null)
        {
          this.MainViewModel.OpenProgramEditor(this.Document, gError.Program);
          this.OnErrorClicked();
          this.SelectInEditor(gError);
          return;
        }

        SynchronisationError sError = _Item.Content as SynchronisationError;
        if (sError != null)
        {
          // A synchronisation error opens its editor by file name, but the line selection still
          // looks the program up through _Error.Program.
          this.MainViewModel.OpenProgramEditor(this.Document, sError.Filename);
          this.OnErrorClicked();
          this.SelectInEditor(sError);
        }
      }
    }

    /// <summary>Sélectionne la ligne correspondant à l'erreur dans l'éditeur de la Doc ouverte</summary>
    /// <param name="_Error">L'erreur générée par le programme en cours d'édition</param>
    private void SelectInEditor(ProgramingErrorBase _Error)
    {
      // Picks the first open program document that contains the error's program; if none is found,
      // nothing is selected.
      DocumentBase doc = this.MainViewModel.DocBaseConteners.FirstOrDefault(dbc => dbc is ProgramDocumentBase &&
          ((ProgramDocumentBase)dbc).Programs.Any(p => p.Program == _Error.Program));

      if (doc != null)
      {
        ProgramViewModel programViewModel = ((ProgramDocumentBase)doc).ProgramsViewModel.FirstOrDefault(ccm => ccm.Program == _Error.Program);

        if (programViewModel != null)
        {
          // Selection goes ahead only when the program has a channel whose level equals the
          // program's ChannelLevel.
          if (programViewModel.Program.Channels.FirstOrDefault(c => c.ChannelLevel == _Error.Program.ChannelLevel) != null)
          {
            // The editor index is the error Offset minus TextEditorConstants.OFFSETPROGRAM; an
            // Offset equal to that constant picks editor 0, one more picks editor 1.
            ProgramEditor programEditor = programViewModel.ProgramEditors[_Error.Offset - TextEditorConstants.OFFSETPROGRAM];

            // Column 1 gives the character offset at the start of the error's line, so the
            // selection begins there.
            int lineOffset = programEditor.Document.GetOffset(_Error.Line, 1);

            programEditor.SelectText(lineOffset);
          }
        }
      }
    }

    /// <summary>Gère l'action de valider la case à cocher. Permet de faire un filtre sur les erreurs.</summary>
    private void ToggleButtonOnCheckChanged(object _Sender, RoutedEventArgs _E)
    {
      // FindResource throws when the key cannot be found, so this null check only covers a
      // resource of another type.
      CollectionViewSource viewSource = this.FindResource("FilteredError") as CollectionViewSource;

      if (viewSource == null)
      {
        return;
      }

      ICollectionView view = viewSource.View;
      if (view == null)
      {
        return;
      }

      // Refresh re-applies the view's filter and sorting, so a checkbox change shows in the list
      // at once.
      view.Refresh();
    }
    #endregion

    #region Gestion des propriétées notifiées sur changement

    /// <summary>Notifie les changements de valeur des propriétés</summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary> Cette methode permet de mettre a jour les fenêtre suite à une mise a jour des propriété</summary>
    /// <param name="_PropertyName">[String] Le nom de la propriété </param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;

      if (handler != null)
      {
        // CallerMemberName supplies the calling property's name, so the NbError setter raises
        // "NbError".
        handler(this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
    #endregion
  }
}
