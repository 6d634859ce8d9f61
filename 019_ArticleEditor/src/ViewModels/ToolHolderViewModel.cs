/*
 * Edits one tool holder held in a SupportPackage, working on the package's first ToolSupport and
 * its positions. The constructor subscribes to language, authorization, InfoPackage and
 * position-collection events, creates its own CommandManager for undo grouping, and builds one
 * fixation-point view model per stored position. It also builds placeholder view models for
 * tool-system positions the machine offers. Setting a valid Number renumbers the package and
 * rewrites the generated holder text in names, descriptions, localized string keys and geometry
 * comments, all in one command group. Dispose detaches the static and weak handlers attached here
 * and disposes the fixation-point view models.
 */
using ArticleEditor.Authorization;
using ArticleEditor.Validation;
using ArticleEditor.ViewModels.ToolSystem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.ViewModels
{
    public class ToolHolderViewModel : ViewModelBase
    {
        #region members

        private int _number;

        /// <summary>
        /// Number before the latest set; UpdateNumberDependentElements formats it to find the old
        /// generated text it must replace.
        /// </summary>
        private int _numberOld;

        private SupportPackage _SupportPackage;

        /// <summary>
        /// Tool count given to placeholder fixation points; UpdateToolsCount shifts it by a delta
        /// and adds or removes tools on every position to match.
        /// </summary>
        private int _toolsCount;

        /// <summary>
        /// Rebuilt from scratch by UpdateToolHolderFixationPointViewModels; HasErrors and the
        /// tool-system groups container are derived from it.
        /// </summary>
        private ObservableCollection<ToolHolderFixationPointViewModel> _toolHolderFixationPointViewModels;

        private ToolSystemGroupsContainerViewModel _toolSystemGroupsContainer;

        private ToolHoldersViewModel _toolHoldersViewModel;

        private ToolHolderFixationPointViewModel _selectedToolHolderFixationPointViewModel;

        private string _title;

        #endregion

        /// <summary>
        /// All parameters are optional, and Clone relies on that by using the parameterless form.
        /// </summary>
        public ToolHolderViewModel(SupportPackage _SupportPackage = null,
                                   int _ToolsCount = 1,
                                   ToolHoldersViewModel _ToolHoldersViewModel = null)
        {
            this._SupportPackage = _SupportPackage;

            _toolsCount = _ToolsCount;

            _toolHolderFixationPointViewModels = new ObservableCollection<ToolHolderFixationPointViewModel>();

            _toolHoldersViewModel = _ToolHoldersViewModel;

            // These handlers are on static managers, so they stay attached until Dispose removes
            // them.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;

            AuthorizationManager.CurrentRoleChanged += AuthorizationManager_CurrentRoleChanged;
            AuthorizationManager.AuthrizationChanged += AuthorizationManager_AuthrizationChanged;
            // Positions_CollectionChanged replaces this collection with a sorted copy and moves
            // the handler onto it, so Dispose detaches from whichever collection is current.
            ToolSupport.Positions.CollectionChanged += Positions_CollectionChanged;

            // The first argument is the string key looked up in the language file; the second is
            // the property name raised when that localized string changes.
            Add2LanguageFile(SupportPackage.InfoPackage.Name, Properties.Resources.NewToolHolderName);
            Add2LanguageFile(SupportPackage.InfoPackage.Description, nameof(Description));
            Add2LanguageFile(SupportPackage.InfoPackage.UseInformations, Properties.Resources.NewToolHolderUseInformation);

            // Created before Number is set, because the Number setter can reach
            // UpdateNumberDependentElements, which groups its changes on this manager.
            _CommandManager = new CommandManager();
            CommandManager.PropertyChanged += CommandManager_PropertyChanged;

            if (_SupportPackage != null)
            {
                // Goes through the setter, so the number is validated, the title is built and, if
                // valid, dependent text is rewritten; _numberOld is still 0 at this point.
                Number = _SupportPackage.InfoPackage.SupportNumber;
                _SupportPackage.InfoPackage.PropertyChanged += InfoPackage_PropertyChanged;

                ToolSupport.Description = _SupportPackage.InfoPackage.Description;
            }
            else
            {
                // Still uses the setter so the title is formatted even without a package.
                Number = 0;
            }

            // Registers this view model and the package with the same manager, so their changes
            // share one undo history.
            InitializeTrackable(_CommandManager);
            _SupportPackage.InitializeTrackable(CommandManager);

            foreach (ToolHolderFixationPointViewModel Viewmodel in ToolHolderFixationPointViewModels)
            {
                Viewmodel.ToolSupportPosition.InitializeTrackable(_CommandManager);
                Viewmodel.InitializeTrackable(_CommandManager);
            }

            // Runs last, after tracking is set up, so the command group it opens lands on the
            // initialized manager.
            UpdateToolHolderFixationPointViewModels();
        }

        /// <summary>
        /// Turns the manager's error-state notifications into an "Errors" change on this view
        /// model, which the view can bind to.
        /// </summary>
        private void CommandManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasErrorsTrackable" ||
                e.PropertyName == "HasNotErrorsTrackable" ||
                e.PropertyName == "Error")
            {
                OnPropertyChanged("Errors", null, null);
            }
        }

        public override void Dispose()
        {
            LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;

            AuthorizationManager.CurrentRoleChanged -= AuthorizationManager_CurrentRoleChanged;
            AuthorizationManager.AuthrizationChanged -= AuthorizationManager_AuthrizationChanged;
            ToolSupport.Positions.CollectionChanged -= Positions_CollectionChanged;

            if (_SupportPackage != null)
            {
                _SupportPackage.InfoPackage.PropertyChanged -= InfoPackage_PropertyChanged;
            }
            
            // The handlers were added through the weak-event manager, so they are removed the same
            // way, with an empty property name matching every property.
            foreach (ToolHolderFixationPointViewModel Viewmodel in ToolHolderFixationPointViewModels)
            {
                // Property Changed
                System.ComponentModel.PropertyChangedEventManager.RemoveHandler
                    (Viewmodel, ToolHolderFixationPointViewModel_PropertyChanged, string.Empty);

                Viewmodel.Dispose();
            }
        }

        #region methods

        /// <summary>
        /// Rebuilds the list in two passes inside one command group. The first pass adds one view
        /// model per stored position with 0 tools and the flag set to true. The second adds a
        /// placeholder for every position of each tool system available for the machine subtype,
        /// with ToolsCount tools and the flag set to false. The final argument is the XYZB check
        /// for that position number.
        /// </summary>
        public void UpdateToolHolderFixationPointViewModels()
        {
            // Emptied before the rebuild so entries from an earlier call don't stay in the list.
            ToolHolderFixationPointViewModels.Clear();

            CommandManager.BeginGroup();

            foreach (Obnotec.TISIS.Package.Model.ToolSupportPosition Position in ToolSupport.Positions)
            {
                ToolHolderFixationPointViewModel Viewmodel = new ToolHolderFixationPointViewModel(Position, 
                                                                                                  0,
                                                                                                  this,
                                                                                                  true, 
                                                                                                  CheckToolSystemState(Position.PositionNumber,
                                                                                                  ToolHoldersViewModel.Machine));

                // Property Changed
                PropertyChangedEventManager.AddHandler(Viewmodel,
                    new EventHandler<PropertyChangedEventArgs>(ToolHolderFixationPointViewModel_PropertyChanged),
                    string.Empty);


                ToolHolderFixationPointViewModels.Add(Viewmodel);
            }

            foreach (ToolSystemDisplay ToolSystemDisplay in ToolSystemFactory.Instance
                .GeToolSystemsForMachine(ToolHoldersViewModel.Machine.MachineSubtype))
            {
                foreach (PositionDisplay PositionDisplay in ToolSystemDisplay.PositionDisplays)
                {
                    Obnotec.TISIS.Package.Model.ToolSupportPosition Position
                        = new Obnotec.TISIS.Package.Model.ToolSupportPosition()
                        {
                            PositionNumber = PositionDisplay.Position
                        };
                    ToolHolderFixationPointViewModel Viewmodel = new ToolHolderFixationPointViewModel(Position, 
                                                                                                      ToolsCount, 
                                                                                                      this, false, 
                                                                                                      CheckToolSystemState(Position.PositionNumber, 
                                                                                                      ToolHoldersViewModel.Machine));

                    // Property Changed
                    PropertyChangedEventManager.AddHandler(Viewmodel,
                        new EventHandler<PropertyChangedEventArgs>(ToolHolderFixationPointViewModel_PropertyChanged),
                        string.Empty);

                    // A placeholder equal under the comparer to an entry already in the list is
                    // dropped, so a stored position takes the place of the matching placeholder.
                    if (!ToolHolderFixationPointViewModels.Contains(Viewmodel, new ToolHolderFixationPointViewModelEqComparer()))
                    {
                        ToolHolderFixationPointViewModels.Add(Viewmodel);
                    }
                    else
                    {
                        // The discarded view model is unhooked so it raises no more HasErrors
                        // updates on this holder.
                        PropertyChangedEventManager.RemoveHandler(Viewmodel,
                            new EventHandler<PropertyChangedEventArgs>(ToolHolderFixationPointViewModel_PropertyChanged),
                            string.Empty);
                    }
                }
            }

            // Built only after both passes, so the groups container sees the complete,
            // de-duplicated list.
            ToolSystemGroupsContainerViewModel = ToolSystemGroupsContainerViewModelFactory.GeToolSystemGroupsContainerViewModel(this);

            CommandManager.EndGroup();

        }
        /// <summary>
        /// Builds one context menu and assigns that same instance to every rectangle in every
        /// group; it is re-run on language change.
        /// </summary>
        public void UpdateToolSystemGroupsContainerViewModelContextMenu()
        {
            System.Windows.Controls.ContextMenu ContextMenu
                = ToolSystemGroupsContainerViewModelFactory.GetContextMenu(this, null);

            foreach (ToolSystemGroupViewModel ToolSystemGroupViewModel in ToolSystemGroupsContainerViewModel.ToolSystemGroupViewModels)
            {
                foreach (ToolSystemViewModel ToolSystemViewModel in ToolSystemGroupViewModel.ToolSystemViewModels)
                {
                    foreach (ToolSystemRectangleViewModel ToolSystemRectangleViewModel in ToolSystemViewModel.ToolSystemRectangleViewModels)
                    {
                        ToolSystemRectangleViewModel.ContextMenu = ContextMenu;
                    }
                }
            }
        }

        /// <summary>
        /// The copy keeps the constructor defaults, so it has no support package or parent. Only
        /// ToolsCount and a clone of each fixation point are carried over, and its groups container
        /// is built from those clones.
        /// </summary>
        public override object Clone()
        {
            ToolHolderViewModel Model = new ToolHolderViewModel()
            {
                ToolsCount = ToolsCount
            };

            foreach (ToolHolderFixationPointViewModel ViewModel in ToolHolderFixationPointViewModels)
            {
                Model.ToolHolderFixationPointViewModels.Add((ToolHolderFixationPointViewModel)ViewModel.Clone());
            }

            Model.ToolSystemGroupsContainerViewModel = ToolSystemGroupsContainerViewModelFactory.GeToolSystemGroupsContainerViewModel(Model);

            return Model;
        }
        /// <summary>
        /// Adds or removes tools on every fixation point's position inside one command group, so
        /// the whole change undoes as one step. For example, ToolsCount 3 with delta +2 gives 5,
        /// and each position gets two new empty Tool entries appended.
        /// </summary>
        public void UpdateToolsCount(int _ToolsCountDelta)
        {
            CommandManager.BeginGroup();

            ToolsCount += _ToolsCountDelta;

            if (_ToolsCountDelta >= 0)
            {
                foreach (ToolHolderFixationPointViewModel FixationpointModel 
                    in ToolHolderFixationPointViewModels)
                {
                    Obnotec.TISIS.Package.Model.ToolSupportPosition Position = FixationpointModel.ToolSupportPosition;

                    for (int i = 0; i < _ToolsCountDelta; i++)
                    {
                        Position.Tools.Add(new Obnotec.TISIS.Package.Model.Tool());
                    }


                    foreach (ToolViewModel ToolViewModel in FixationpointModel.ToolViewModels)
                    {
                        // Every tool view model of the point is validated again after the
                        // additions, not only the new ones.
                        ToolViewModel.Validate();
                    }

                }
            }
            else
            {
                // The sign is flipped so the loop below can count removals. For example, delta -2
                // removes the last two tools from each position.
                _ToolsCountDelta *= -1;

                foreach (var ViewModel in ToolHolderFixationPointViewModels)
                {
                    Obnotec.TISIS.Package.Model.ToolSupportPosition Position = ViewModel.ToolSupportPosition;

                    for (int i = 0; i < _ToolsCountDelta; i++)
                    {
                        int Index = Position.Tools.Count - 1;

                        // A position with fewer tools than the delta just runs out. For example,
                        // one tool and delta -2 removes that tool and then skips the second
                        // removal.
                        if (Index >= 0)
                        {
                            Position.Tools.RemoveAt(Index);
                        }
                    }


                }
            }

            CommandManager.EndGroup();
        }

        /// <summary>
        /// Delegates to each fixation point, which works out its own active tools.
        /// </summary>
        public void UpdateActiveTools()
        {
            foreach (ToolHolderFixationPointViewModel FixationpointModel in ToolHolderFixationPointViewModels)
            {
                FixationpointModel.UpdateActiveTools();
            }
        }
        #endregion

        #region events

        private void ToolHolderFixationPointViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a child's HasErrors change matters, because this holder's HasErrors is partly
            // derived from its selected children.
            if (e.PropertyName == nameof(ToolHolderFixationPointViewModel.HasErrors))
            {
                PerformPropertyChangeWithoutCommand(nameof(HasErrors));
            }  
        }

        /// <summary>
        /// Property of support package changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfoPackage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(InfoPackage.SupportNumber))
            {
                // Raises Number and validates the stored _number again; _number itself is not read
                // back from the package here.
                PerformPropertyChangeWithoutCommand(nameof(Number));
                ValidateProperty(_number, nameof(Number));
            }
            else if (e.PropertyName == nameof(InfoPackage.Description))
            {
                if (ToolSupport != null)
                {
                    if (SupportPackage != null)
                    {
                        // Keeps the ToolSupport description equal to the package description, as
                        // the constructor does at start-up.
                        ToolSupport.Description = SupportPackage.InfoPackage.Description;
                    }
                }
            }
        }

        /// <summary>
        /// Postions changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Positions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // Only the first added item is handled; the matching fixation point is found by
                // position number, takes the new position object and is marked Selected2.
                Obnotec.TISIS.Package.Model.ToolSupportPosition ToolSupportPosition = e.NewItems[0] as Obnotec.TISIS.Package.Model.ToolSupportPosition;

                ToolHolderFixationPointViewModel FixationpointModel = ToolHolderFixationPointViewModels
                    .FirstOrDefault(e2 => e2.ToolSupportPosition.PositionNumber == ToolSupportPosition.PositionNumber);

                if (FixationpointModel != null)
                {
                    FixationpointModel.ToolSupportPosition = ToolSupportPosition;
                    FixationpointModel.Selected2 = true;
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // Removal finds the fixation point by position number and clears Selected2; the
                // view model stays in the list.
                Obnotec.TISIS.Package.Model.ToolSupportPosition ToolSupportPosition = e.OldItems[0] as Obnotec.TISIS.Package.Model.ToolSupportPosition;

                ToolHolderFixationPointViewModel FixationpointModel = ToolHolderFixationPointViewModels
                    .FirstOrDefault(e2 => e2.ToolSupportPosition.PositionNumber == ToolSupportPosition.PositionNumber);

                if (FixationpointModel != null)
                {
                    FixationpointModel.Selected2 = false;
                }
            }

            // order tool support positions                
            ToolSupport.Positions.CollectionChanged -= Positions_CollectionChanged;

            // Replaces the collection with a copy sorted by position number, for example 4, 1, 2
            // becomes 1, 2, 4. The handler is detached first and re-attached after, so it ends up
            // on the new collection.
            ToolSupport.Positions = new ObservableTrackableCollection<Obnotec.TISIS.Package.Model.ToolSupportPosition>(ToolSupport.Positions.OrderBy(e2 => e2.PositionNumber));

            ToolSupport.Positions.CollectionChanged += Positions_CollectionChanged;

            // The position list changed, so the summary string built from it is raised as changed
            // too.
            PerformPropertyChangeWithoutCommand(nameof(SelectedFixationPoints));
        }

        #endregion

        #region properties

        public ToolSupport ToolSupport
        {
            // The holder always edits the package's first ToolSupport; without a package this is
            // null.
            get { return _SupportPackage?.ToolSupports[0]; }
        }

        public string Label
        {
            // Support number with " *" added while the command manager reports unsaved changes,
            // for example "12 *".
            get { return $"{ToolSupport?.SupportNumber}{(CommandManager.IsModified ? " *" : "")}"; }
        }

        public int ToolsCount
        {
            get { return _toolsCount; }
            set
            {
                var ValueOld = _toolsCount;


                _toolsCount = value;

                // The change is reported twice: once with old and new values through
                // OnPropertyChanged, then through PerformPropertyChangeWithoutCommand.
                OnPropertyChanged(nameof(ToolsCount), ValueOld, value);
                PerformPropertyChangeWithoutCommand(nameof(ToolsCount));
            }
        }

        public ObservableCollection<ToolHolderFixationPointViewModel> ToolHolderFixationPointViewModels
        {
            get
            {
                return _toolHolderFixationPointViewModels;
            }
            set
            {
                _toolHolderFixationPointViewModels = value;

                PerformPropertyChangeWithoutCommand(nameof(ToolHolderFixationPointViewModels));
            }
        }

        /// <summary>
        /// The attributes are checked by ValidateProperty in the setter.
        /// </summary>
        [ToolHolderNumber("")]
        [Required(ErrorMessage = "Validation.AttachmentPointNumber.Required",
                  TranslateErrorMessage = true)]
        public int Number
        {
            get { return _number; }
            // _number and the title always take the new value, but dependent elements are
            // rewritten only when validation passes. For example, a valid change from 5 to 7 sets
            // the package and ToolSupport numbers to 7 and replaces the text generated for 5 with
            // the text for 7, while an invalid value leaves the package unchanged.
            set
            {
                int valueOld = _number;

                _number = value;
                _numberOld = valueOld;

                if (ValidateProperty(value, nameof(Number)))
                {
                    // Update Dependent elements.
                    UpdateNumberDependentElements(value);
                }

                OnPropertyChanged(nameof(Number), valueOld, value);
                Title = string.Format(LocalizationManager.GetLocalizedString(Properties.Resources.ToolHolderNumber2, true), Number);
            }
        }

        public SupportPackage SupportPackage
        {
            get
            {
                return _SupportPackage;
            }
            set
            {
                _SupportPackage = value;

                PerformPropertyChangeWithoutCommand(nameof(SupportPackage));
            }
        }

        public ToolSystemGroupsContainerViewModel ToolSystemGroupsContainerViewModel
        {
            get { return _toolSystemGroupsContainer; }
            set
            {
                _toolSystemGroupsContainer = value;

                PerformPropertyChangeWithoutCommand(nameof(ToolSystemGroupsContainerViewModel));
            }
        }

        public ToolHoldersViewModel ToolHoldersViewModel
        {
            get
            {
                return _toolHoldersViewModel;
            }
            set
            {
                _toolHoldersViewModel = value;

                PerformPropertyChangeWithoutCommand(nameof(ToolHoldersViewModel));
            }
        }
        /// <summary>
        /// The InfoPackage field holds a string key. The getter resolves it in the current-language
        /// file, and the setter writes the value into every language file that has that key.
        /// </summary>
        public string Name
        {
            get { return GetToolLocalizedString(SupportPackage.InfoPackage.Name); }
            set { SetToolLanguageFileString(SupportPackage.InfoPackage.Name, value); }
        }
        public string Description
        {
            get { return GetToolLocalizedString(SupportPackage.InfoPackage.Description); }
            set { SetToolLanguageFileString(SupportPackage.InfoPackage.Description, value); }
        }
        public string UseInformations
        {
            get { return GetToolLocalizedString(SupportPackage.InfoPackage.UseInformations); }
            set { SetToolLanguageFileString(SupportPackage.InfoPackage.UseInformations, value); }
        }

        /// <summary>
        /// Reads and writes the package's type directly. After a change, Number and IsReadOnly are
        /// raised again and Number validation is run once more.
        /// </summary>
        public Obnotec.TISIS.Package.Model.EnumTspkType ToolHolderType
        {
            get { return _SupportPackage.InfoPackage.TspkType; }
            set
            {
                _SupportPackage.InfoPackage.TspkType = value;

                PerformPropertyChangeWithoutCommand(nameof(Number));
                PerformPropertyChangeWithoutCommand(nameof(IsReadOnly));

                bool b = ValidateProperty(_number, nameof(Number));
            }
        }

        /// <summary>
        /// True when this holder has its own errors. Otherwise it is true only if some fixation
        /// point has errors and is Selected, so errors on unselected points are ignored.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                if (!base.HasErrors)
                {
                    return ToolHolderFixationPointViewModels.Any(e => e.HasErrors && e.Selected);
                }
                return true;

            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;

                PerformPropertyChangeWithoutCommand(nameof(Title));
            }
        }

        /// <summary>
        /// Position numbers sorted and joined by single spaces, for example positions 4, 1, 2 give
        /// "1 2 4"; no positions give an empty string.
        /// </summary>
        public string SelectedFixationPoints
        {
            get
            {
                string Str = " ";

                IEnumerable<int> enumerable = ToolSupport.Positions.Select(e => e.PositionNumber).OrderBy(e => e);

                return string.Join(Str, enumerable);
            }
        }

        /// <summary>
        /// Every EnumTspkType value except Undefined and Local, in the enum's declared order.
        /// </summary>
        public IEnumerable<EnumTspkType> AvailableToolHolderTypes
        {
            get
            {
                IEnumerable<EnumTspkType> AvailableToolHolderTypes = Enum.GetValues(typeof(EnumTspkType)).Cast<EnumTspkType>();

                return AvailableToolHolderTypes
                    .Where(e => e != EnumTspkType.Undefined)
                    .Where(e => e != EnumTspkType.Local);
            }
        }

        /// <summary>
        /// The setter raises the change with no old value.
        /// </summary>
        public CommandManager CommandManager
        {
            get { return _CommandManager; }
            set
            {
                _CommandManager = value;
                OnPropertyChanged(nameof(CommandManager), null, value);
            }
        }

        public ToolHolderFixationPointViewModel SelectedToolHolderFixationPointViewModel
        {
            get
            {
                return _selectedToolHolderFixationPointViewModel;
            }
            set
            {
                _selectedToolHolderFixationPointViewModel = value;

                PerformPropertyChangeWithoutCommand(nameof(SelectedToolHolderFixationPointViewModel));
            }
        }

        public bool IsReadOnly
        {
            get
            {
                // A Obnotec type holder needs CreateObnotecSupport. Without it, the holder is
                // read-only.
                if (AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString())
                    || ToolHolderType != EnumTspkType.Obnotec)
                {
                    // For any other holder, CreateCustomerSupport makes it editable. Without that
                    // permission, only Customer type holders are read-only. For example, a user
                    // with neither permission can still edit a holder of any other non-Obnotec
                    // type.
                    if (AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()))
                    {
                        return false;
                    }
                    return ToolHolderType == EnumTspkType.Customer;
                }
                return true;
            }
        }

        #region Undo Redo

        /// <summary>
        /// The command manager.
        /// </summary>
        private CommandManager _CommandManager;

        #endregion
        #endregion
        #region methods

        /// <summary>
        /// The title is formatted from a localized resource, so it is rebuilt here; the shared
        /// context menu is also rebuilt and reassigned.
        /// </summary>
        private void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            Title = string.Format(LocalizationManager.GetLocalizedString(Properties.Resources.ToolHolderNumber2, true), Number);

            UpdateToolSystemGroupsContainerViewModelContextMenu();
        }
        /// <summary>
        /// Read-only state depends on granted permissions, so any authorization change raises it
        /// again.
        /// </summary>
        private void AuthorizationManager_AuthrizationChanged(object sender, AuthorizationChangedEventArgs e)
        {
            PerformPropertyChangeWithoutCommand(nameof(IsReadOnly));
        }

        /// <summary>
        /// Same reason as above: a role change can change the granted permissions.
        /// </summary>
        private void AuthorizationManager_CurrentRoleChanged(object sender, EventArgs e)
        {
            PerformPropertyChangeWithoutCommand(nameof(IsReadOnly));
        }

        /// <summary>
        /// Writes the same value into every language file that has the key, inside one command
        /// group, so an edit made in one language also replaces the text in the others. Files
        /// without the key are skipped.
        /// </summary>
        private void SetToolLanguageFileString(string name, string value)
        {
            CommandManager?.BeginGroup();
            foreach (LanguageFile Languagefile in SupportPackage.LanguageFiles)
            {
                LocalizedString LocalizedString = Languagefile.Strings
                    .FirstOrDefault(e => e.Name == name);
                if (LocalizedString != null)
                {
                    LocalizedString.Value = value;
                }
            }

            CommandManager?.EndGroup();
        }

        /// <summary>
        /// Uses the language file whose LCID matches the current-language setting, or the first
        /// file if none matches. Returns null when that file has no string with this key.
        /// </summary>
        private string GetToolLocalizedString(string name)
        {
            LanguageFile LanguageFile = SupportPackage.LanguageFiles
                .FirstOrDefault(e => e.LCID == Properties.Settings.Default.CurrentLcid);

            if (LanguageFile == null)
            {
                LanguageFile = SupportPackage.LanguageFiles.FirstOrDefault();
            }

            LocalizedString LocalizedString = LanguageFile.Strings.FirstOrDefault(e => e.Name == name);

            return LocalizedString?.Value;
        }

        /// <summary>
        /// Uses the same file choice as GetToolLocalizedString, so only that file's string is
        /// watched. Any change to it raises the property named by value, through a weak handler.
        /// </summary>
        private void Add2LanguageFile(string name, string value)
        {
            LanguageFile LanguageFile = SupportPackage.LanguageFiles
                .FirstOrDefault(e => e.LCID == Properties.Settings.Default.CurrentLcid);

            if (LanguageFile == null)
            {
                LanguageFile = SupportPackage.LanguageFiles.FirstOrDefault();
            }

            LocalizedString LocalizedString = LanguageFile.Strings.FirstOrDefault(e => e.Name == name);

            if (LocalizedString != null)
            {
                // Property Changed
                PropertyChangedEventManager.AddHandler(LocalizedString, (object sender2, PropertyChangedEventArgs e2) =>
                    {
                        PerformPropertyChangeWithoutCommand(value);
                    },
                    string.Empty);
            }
        }
        /// <summary>
        /// Update dependent elements depeding on changed tool number.
        /// </summary>
        /// <param name="number"></param>
        private void UpdateNumberDependentElements(int number)
        {
            CommandManager?.BeginGroup();

            int Number = _numberOld;

            // The numbers are set first; the text rewrites below only read the machine type and
            // the two numbers.
            SupportPackage.InfoPackage.SupportNumber = number;
            ToolSupport.SupportNumber = number;

            // Name, Description and UseInformations are lookup keys, so the rewritten keys stay
            // matched only because the localized string names are renamed the same way further
            // down.
            SupportPackage.InfoPackage.Description
                = SupportPackage.InfoPackage.Description
                .Replace(string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, Number),
                         string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, number));
            SupportPackage.InfoPackage.Name
                = SupportPackage.InfoPackage.Name
                .Replace(string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, Number),
                         string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, number));
            SupportPackage.InfoPackage.UseInformations
                = SupportPackage.InfoPackage.UseInformations
                .Replace(string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, Number),
                         string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                       ToolSupport.MachineType, number));

            ToolSupport.Description
                = ToolSupport.Description.Replace(
                    string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                  ToolSupport.MachineType, Number),
                    string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                  ToolSupport.MachineType, number));

            // Renames keys in every language file, not only the current one, so lookups keep
            // working after a language switch.
            foreach (LanguageFile LanguageFile in SupportPackage.LanguageFiles)
            {
                foreach (LocalizedString LocalizedString in LanguageFile.Strings)
                {
                    LocalizedString.Name
                        = LocalizedString.Name.Replace(
                            string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                          ToolSupport.MachineType, Number),
                            string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                          ToolSupport.MachineType, number));
                }
            }
            // Covers every ToolSupport in the package, not only the first one, along with its
            // positions, tools and their geometry comments.
            foreach (ToolSupport Support in SupportPackage.ToolSupports)
            {
                Support.Description
                    = Support.Description.Replace(
                        string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                      ToolSupport.MachineType, Number),
                        string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                      ToolSupport.MachineType, number));
                foreach (Obnotec.TISIS.Package.Model.ToolSupportPosition Position in Support.Positions)
                {
                    Position.ReferenceMachineGeometry.Comment
                        = Position.ReferenceMachineGeometry.Comment.Replace(
                            string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                    ToolSupport.MachineType, Number),
                            string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                    ToolSupport.MachineType, number));
                    foreach (Tool Tool in Position.Tools)
                    {
                        Tool.MachineGeometry.Comment
                            = Tool.MachineGeometry.Comment.Replace(
                                string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                        ToolSupport.MachineType, Number),
                                string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                        ToolSupport.MachineType, number));
                        foreach (Geometry Geometry in Tool.Geometries)
                        {
                            Geometry.Comment
                                = Geometry.Comment.Replace(
                                    string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                            ToolSupport.MachineType, Number),
                                    string.Format(Properties.Resources.NewToolHolderNameFormatString,
                                            ToolSupport.MachineType, number));
                        }
                    }
                }
            }

            CommandManager?.EndGroup();
        }

        /// <summary>
        /// Finds the first machine tool system with a position numbered will. The result is true
        /// only if that system's type is XYZB, and false when no system has the position.
        /// </summary>
        private bool CheckToolSystemState(int will, MachineBase machine)
        {
            bool Result = false;
            Obnotec.TISIS.Database.ToolSystem ToolSystem = machine.ToolSystems.FirstOrDefault(e => e.Positions.Any(e2 => e2.Number == will));

            if (ToolSystem != null)
            {
                Result = ToolSystem.Type == EnumToolSystemType.XYZB;
            }

            return Result;
        }

        #endregion
    }
}
