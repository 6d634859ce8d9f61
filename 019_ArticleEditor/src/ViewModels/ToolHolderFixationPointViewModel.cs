/*
 * Wraps one tool support position as an editable view model and keeps its tool list and its used
 * locations in step with child view models, in both directions. The constructor sorts the
 * position's tools and builds a ToolViewModel for each one. It also builds a
 * ToolHolderLocationViewModel for every used or machine-available location, then subscribes to
 * both the model collections and the view-model collections. Each pair of collection handlers
 * detaches its counterpart while it mirrors a change, so an edit on one side is copied once and
 * not echoed back. Selection adds the position to the owner's tool support or removes it, and
 * drags and value copies are wrapped in command-manager groups so they undo as one step.
 */
using Obnotec.DNCLib;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GongSolutions.Wpf.DragDrop;
using GongSolutions.Wpf.DragDrop.Utilities;
using System.Windows;
using System.Windows.Controls;
using ArticleEditor.Model.ToolSystem;

namespace ArticleEditor.ViewModels
{
    public class ToolHolderFixationPointViewModel : ViewModelBase, IToolSystemSelectable,
            IDragSource
    {
        #region Instance variables

        /// <summary>
        /// Stores reference to ToolHolderViewModel of the owner.
        /// </summary>
        private ToolHolderViewModel _ToolHolderViewModel;

        /// <summary>
        /// Stores reference to Tools of fixation point.
        /// </summary>
        private ObservableCollection<ToolViewModel> _ToolViewModels;

        /// <summary>
        /// Stores reference to tool locations of fixation point.
        /// </summary>
        private ObservableCollection<ToolHolderLocationViewModel> _ToolHolderLocationViewModels;

        /// <summary>
        /// Stores reference to presetter view model.
        /// </summary>
        private PresetterViewModel _PresetterViewModel;

        /// <summary>
        /// Stores selection state of view.
        /// </summary>
        private bool _Selected;
        
        /// <summary>
        /// Stores reference to fixation point.
        /// </summary>
        private ToolSupportPosition _ToolSupportPosition;

        /// <summary>
        /// Display title, built from the localized format string and the position number; it is
        /// rebuilt whenever the position is assigned or the language changes.
        /// </summary>
        private string _Title;

        /// <summary>
        /// Path number of the tool system found for this position; it stays at its previous value
        /// when no tool system matches.
        /// </summary>
        private int _Channel;

        /// <summary>
        /// Set from the constructor's B-axis argument and copied into clones.
        /// </summary>
        private bool _IsMountableBAxis;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_ToolHolderViewModel">Owner</param>
        /// <param name="_ToolSupportPosition">Fixation point</param>
        public ToolHolderFixationPointViewModel(ToolSupportPosition _ToolSupportPosition = null, int _DefaultToolNumber = 0, ToolHolderViewModel _ToolHolderViewModel = null,bool _Selected=false,bool _BAxis=false)
        {
            // Assigning through the property also builds Title, which reads PositionNumber, so the
            // position must be set before anything else here.
            this.ToolSupportPosition = _ToolSupportPosition;
            // The owner must be set before UpdateChannel and the machine location lookup below,
            // because both reach the machine through it.
            this.ToolHolderViewModel = _ToolHolderViewModel;
            // Written to the field directly so that construction does not run ToolSelectionChanged
            // and add the position to the tool support's Positions.
            this._Selected = _Selected;
            this.IsMountableBAxis = _BAxis;
            this.ToolHolderLocationViewModels = new ObservableCollection<ToolHolderLocationViewModel>();
            this.ToolViewModels = new ObservableCollection<ToolViewModel>();

            // LanguageChanged is reached through the type, so it is a static event; it holds this
            // instance until Dispose removes the handler.
            LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;

            // orderd tools
            ToolSupportPosition.Tools = new ObservableTrackableCollection<Tool>(ToolSupportPosition.Tools.OrderBy(_Tool => _Tool.ToolPosition));
            // The subscriptions go onto the reordered collection created just above, not the
            // original one it replaced.
            ToolSupportPosition.Tools.CollectionChanged += Tools_CollectionChanged;
            ToolSupportPosition.ToolSupportLocations.CollectionChanged += Locations_CollectionChanged;

            // Channel comes from the machine subtype and this position's number, so it is computed
            // once the owner and the position are both set.
            UpdateChannel();

            // create tool view models
            foreach (Tool _Tool in ToolSupportPosition.Tools)
            {
                // Each existing tool gets its view model here, before
                // ToolViewModels_CollectionChanged is attached, so these adds are not copied back
                // into the model's Tools.
                ToolViewModel _ToolViewModel = new ToolViewModel(_Tool, this);
                _ToolViewModel.PropertyChanged += ToolViewModel_PropertyChanged;

                ToolViewModels.Add(_ToolViewModel);
            }
            // The handler is attached only after the initial fill, so it sees only later edits to
            // the view-model list.
            ToolViewModels.CollectionChanged += ToolViewModels_CollectionChanged;
            
            // create tool holder location view models
            foreach (ToolSupportLocation _ToolSupportLocation in ToolSupportPosition.ToolSupportLocations)
            {
                // Locations already stored on the position are marked as used.
                ToolHolderLocationViewModels.Add(new ToolHolderLocationViewModel(_ToolSupportLocation, true, this));
            }

            // Every location the machine subtype offers is added as unused unless the comparer
            // finds one already present from the used list, so each location appears once.
            foreach (ToolSupportLocation _ToolSupportLocation in ToolSupportLocationFactory.Instance.GeToolSupportLocationsForMachine(this.ToolHolderViewModel.ToolHoldersViewModel.Machine.MachineSubtype))
            {
                ToolHolderLocationViewModel _ToolHolderLocationViewModel = new ToolHolderLocationViewModel(_ToolSupportLocation,false,this);
                if (!ToolHolderLocationViewModels.Contains(_ToolHolderLocationViewModel, new ToolHolderLocationViewModelEqComparer()))
                {
                    ToolHolderLocationViewModels.Add(_ToolHolderLocationViewModel);
                }
            }
            // Sorts by the numeric part of LocationReference after the fixed prefix; for example,
            // a reference with the prefix followed by 12 sorts after one followed by 4. If any
            // reference is shorter than the prefix or its rest does not parse, the exception is
            // swallowed and the unsorted order stays.
            try
            {
                ToolHolderLocationViewModels = new ObservableCollection<ToolHolderLocationViewModel>(ToolHolderLocationViewModels.OrderBy(_Model => double.Parse(_Model.ToolSupportLocation.LocationReference.Substring("_VDI_HALTER_".Length))));
            }
            catch(Exception)
            {
                // ignored
            }
            // observe changes in view models
            foreach (ToolHolderLocationViewModel _ToolHolderLocationViewModel in ToolHolderLocationViewModels)
            {
                // Handlers are attached after the sort so they go onto the instances that end up
                // in the final collection.
                _ToolHolderLocationViewModel.PropertyChanged += ToolHolderLocationViewModel_CPropertyChanged;
            }

            // create tools
            for (int _Index = 0; _Index < _DefaultToolNumber; _Index++)
            {
                Tool _Tool = new Tool();
                // Each add fires Tools_CollectionChanged, which creates the matching
                // ToolViewModel. PresetterViewModel is still null at this point, so no geometry is
                // cloned onto these new tools.
                ToolSupportPosition.Tools.Add(_Tool);
            }

            // create presetter view model
            PresetterViewModel = new PresetterViewModel(this);
            // The presetter starts with the first tool's first presetter geometry when there is
            // one; otherwise it keeps whatever geometry its constructor gives it.
            if (ToolViewModels.Count > 0 && ToolViewModels[0] != null)
            {

                Tool _Tool = ToolViewModels[0].Tool;
                if (_Tool != null)
                {
                    if (_Tool.PresetterGeometries.Count > 0 && _Tool.PresetterGeometries[0] != null)
                    {
                        PresetterViewModel.PresetterGeometry = _Tool.PresetterGeometries[0];
                    }
                }
            }

        }

        /// <summary>
        /// A tool's ProgrammedLength change is raised again on this fixation point, but only while
        /// the point is selected.
        /// </summary>
        private void ToolViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "ProgrammedLength")
            {
                if(Selected)
                {
                    PerformPropertyChangeWithoutCommand("ProgrammedLength");
                }
            }
        }

        /// <summary>
        /// Mirrors a location's Used flag into the model: checking it adds the location to the
        /// position, unchecking it removes it. The model change then triggers
        /// Locations_CollectionChanged, which sets Used again with this handler detached.
        /// </summary>
        private void ToolHolderLocationViewModel_CPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Used")
            {
                ToolHolderLocationViewModel _View = sender as ToolHolderLocationViewModel;
                if(_View != null)
                {
                    if(_View.Used)
                    {
                        ToolSupportPosition.ToolSupportLocations.Add(_View.ToolSupportLocation);
                    }
                    else
                    {
                        ToolSupportPosition.ToolSupportLocations.Remove(_View.ToolSupportLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // Every handler attached in the constructor is removed here so the model collections
            // and the static event no longer reach this instance.
            LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;

            ToolSupportPosition.Tools.CollectionChanged -= Tools_CollectionChanged;
            ToolSupportPosition.ToolSupportLocations.CollectionChanged -= Locations_CollectionChanged;
            ToolViewModels.CollectionChanged -= ToolViewModels_CollectionChanged;

            // Child view models are unsubscribed before they are disposed.
            foreach (ToolHolderLocationViewModel _ToolHolderLocationViewModel in ToolHolderLocationViewModels)
            {
                _ToolHolderLocationViewModel.PropertyChanged -= ToolHolderLocationViewModel_CPropertyChanged;
                _ToolHolderLocationViewModel.Dispose();
            }
            foreach (ToolViewModel _ToolViewModel in ToolViewModels)
            {
                _ToolViewModel.PropertyChanged -= ToolViewModel_PropertyChanged;
                _ToolViewModel.Dispose();
            }
        }

        #endregion

        #region Interface implementation (IGenericClonable, IDragSource)

        /// <summary>
        /// After the base call, the presetter view model is initialized with this instance's
        /// CommandManager, so presetter edits go into the same undo history.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            PresetterViewModel.InitializeTrackable(CommandManager);
        }

        /// <summary>
        /// Create copy of data view model
        /// </summary>
        /// <returns>Copy</returns>
        public override object Clone()
        {
            // The copy shares this instance's CommandManager, so its edits land in the same undo
            // history. Its constructor builds the tool and location view models from the cloned
            // position, whose tools and locations are copies; cloning the tool view models here
            // would clone this fixation point again through ToolViewModel.Clone.
            ToolHolderFixationPointViewModel _ToolHolderFixationPointViewModel = new ToolHolderFixationPointViewModel((ToolSupportPosition)ToolSupportPosition.Clone(), 0, ToolHolderViewModel, Selected, IsMountableBAxis)
            {
                Channel=Channel
            };

            _ToolHolderFixationPointViewModel.CommandManager = CommandManager;

            return _ToolHolderFixationPointViewModel;
        }

        /// <summary>
        /// Start drag
        /// </summary>
        /// <param name="_DragInfo">Drag info</param>
        void IDragSource.StartDrag(IDragInfo _DragInfo)
        {
            // The group is closed in Dropped or DragCancelled, so every edit made during one drag
            // undoes as a single step.
            if(CommandManager!=null)
            {
                CommandManager.BeginGroup();
            }
            
            // Exactly one selected item is dragged as itself, and several are dragged as a typed
            // list. With none selected, Data is left untouched, and the effect below becomes None
            // if Data is still null.
            int _SelectedItemCount = _DragInfo.SourceItems.Cast<object>().Count();
            if (_SelectedItemCount == 1)
            {
                _DragInfo.Data = _DragInfo.SourceItems.Cast<object>().First();
            }
            else if (_SelectedItemCount > 1)
            {
                _DragInfo.Data = TypeUtilities.CreateDynamicallyTypedList(_DragInfo.SourceItems);
            }

            _DragInfo.Effects = _DragInfo.Data != null ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Can start drag out of complete channel view model
        /// </summary>
        /// <param name="_DragInfo">Drag info</param>
        /// <returns>Flag indicating if drag can be performed</returns>
        bool IDragSource.CanStartDrag(IDragInfo _DragInfo)
        {
            // Drags are blocked while the owning tool holder is read-only.
            return !ToolHolderViewModel.IsReadOnly;
        }

        /// <summary>
        /// Reset drag drop
        /// </summary>
        /// <param name="_DropInfo">Drop info</param>
        void IDragSource.Dropped(IDropInfo _DropInfo)
        {
            if(CommandManager!=null)
            {
                // Closes the group opened in StartDrag.
                CommandManager.EndGroup();
            }
        }

        /// <summary>
        /// Reset drag drop
        /// </summary>
        void IDragSource.DragCancelled()
        {
            if(CommandManager!=null)
            {
                // A cancelled drag also closes the group opened in StartDrag, so groups stay
                // balanced.
                CommandManager.EndGroup();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Tools are active only when the position has at most one. With zero or one tool, each is
        /// set active; with three tools, all three are set inactive.
        /// </summary>
        public void UpdateActiveTools()
        {
            bool _Enable = ToolSupportPosition.Tools.Count <= 1;
            foreach (Tool _Tool in ToolSupportPosition.Tools)
            {
                _Tool.IsActive = _Enable;
            }
        }

        /// <summary>
        /// Copies presetter settings, tool values and location values onto the target as one undo
        /// group. Tools and locations are paired by index, so the target must have at least as many
        /// of each as this instance, or the indexer throws.
        /// </summary>
        public void CopyValuesTo(ToolHolderFixationPointViewModel _TargetToolHolderFixationPointViewModel)
        {
            if(CommandManager!=null)
            {
                CommandManager.BeginGroup();
            }
            
            // The presetter view model copies its own values first; the presetter configuration
            // flags and formula numbers are then copied directly on the model.
            PresetterViewModel.CopyValuesTo(_TargetToolHolderFixationPointViewModel.PresetterViewModel);
            _TargetToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.IsPresettable = ToolSupportPosition.PresetterConfig.IsPresettable;
            _TargetToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.XFormulaNumber = ToolSupportPosition.PresetterConfig.XFormulaNumber;
            _TargetToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.YFormulaNumber = ToolSupportPosition.PresetterConfig.YFormulaNumber;
            _TargetToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.ZFormulaNumber = ToolSupportPosition.PresetterConfig.ZFormulaNumber;

            // Each source tool copies its values into the target tool at the same index.
            for (int _Index = 0; _Index < ToolViewModels.Count; _Index++)
            {
                ToolViewModel _SourceToolViewModel = ToolViewModels[_Index];
                ToolViewModel _TargetToolViewModel = _TargetToolHolderFixationPointViewModel.ToolViewModels[_Index];
                _SourceToolViewModel.CopyValuesTo(_TargetToolViewModel);
            }

            // Locations are matched by position in the list as well, so both lists need the same
            // order.
            for (int _Index = 0; _Index < ToolHolderLocationViewModels.Count; _Index++)
            {
                ToolHolderLocationViewModel _SouceToolHolderLocationViewModel = ToolHolderLocationViewModels[_Index];
                ToolHolderLocationViewModel _TargetToolHolderLocationViewModel = _TargetToolHolderFixationPointViewModel.ToolHolderLocationViewModels[_Index];
                _SouceToolHolderLocationViewModel.CopyValuesTo(_TargetToolHolderLocationViewModel);
            }

            // Selecting the target also adds its position to its tool support through
            // ToolSelectionChanged.
            _TargetToolHolderFixationPointViewModel.Selected = true;

            if(CommandManager!=null)
            {
                CommandManager.EndGroup();
            }            
        }

        /// <summary>
        /// Only Add and Remove are handled; Replace, Move and Reset on the model's locations leave
        /// the view models unchanged.
        /// </summary>
        private void Locations_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                UpdateLocationSettings(new List<ToolSupportLocation>(e.NewItems.Cast<ToolSupportLocation>()), true);
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                UpdateLocationSettings(new List<ToolSupportLocation>(e.OldItems.Cast<ToolSupportLocation>()), false);
            }
        }
        /// <summary>
        /// Finds each changed location's view model by LocationReference and sets its Used flag to
        /// the given value. References with no matching view model are skipped.
        /// </summary>
        private void UpdateLocationSettings(IList<ToolSupportLocation> _AddToolSupportLocationList, bool _Set)
        {
            foreach (ToolSupportLocation _UnuseAddToolSupportLocation in _AddToolSupportLocationList)
            {
                ToolHolderLocationViewModel _ToolHolderLocationViewModel = ToolHolderLocationViewModels.FirstOrDefault(_ToolHolderLocationViewModel
                    => _ToolHolderLocationViewModel.ToolSupportLocation.LocationReference == _UnuseAddToolSupportLocation.LocationReference);
                if (_ToolHolderLocationViewModel != null)
                {
                    // The property handler is detached while Used is set, otherwise it would add
                    // the location to the model, or remove it, a second time.
                    _ToolHolderLocationViewModel.PropertyChanged -= ToolHolderLocationViewModel_CPropertyChanged;
                    _ToolHolderLocationViewModel.Used = _Set;
                    _ToolHolderLocationViewModel.PropertyChanged += ToolHolderLocationViewModel_CPropertyChanged;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Looks up the tool system for the machine subtype and this position's number and takes
        /// its path number as the channel.
        /// </summary>
        private void UpdateChannel()
        {
            var machineType = this.ToolHolderViewModel.ToolSupport.MachineType;
            var toolSystem = ToolSystemFactory.Instance.GeToolSystemForToolSupportPosition(this.ToolHolderViewModel.ToolHoldersViewModel.Machine.MachineSubtype, this.ToolSupportPosition.PositionNumber);
            if (toolSystem != null)
            {
                this.Channel = toolSystem.Toolsystem.PathNumber;
            }
        }

        /// <summary>
        /// Rebuilds Title with the newly selected language's format string.
        /// </summary>
        private void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            Title = String.Format(
                    LocalizationManager.GetLocalizedString("ToolFixationPoint_TitleFormat", true), ToolSupportPosition.PositionNumber);
        }

        /// <summary>
        /// Copies inserts into and removals from the view-model list onto the model's Tools. The
        /// Tools handler is detached for the duration so that the model change does not create a
        /// second view model.
        /// </summary>
        private void ToolViewModels_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ToolSupportPosition.Tools.CollectionChanged -= Tools_CollectionChanged;

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // Tools are inserted at the same indices the view models occupy, starting from
                // NewStartingIndex, so both lists keep one order.
                int _Index = e.NewStartingIndex;
                foreach (ToolViewModel _ToolViewModel in e.NewItems)
                {
                    ToolSupportPosition.Tools.Insert(_Index, _ToolViewModel.Tool);
                    _Index++;
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (ToolViewModel _ToolViewModel in e.OldItems)
                {
                    // The model's tool is removed by reference, not by index.
                    ToolSupportPosition.Tools.Remove(_ToolViewModel.Tool);
                }
            }

            // update index of each tool
            UpdateToolPosition();

            ToolSupportPosition.Tools.CollectionChanged += Tools_CollectionChanged;
        }

        /// <summary>
        /// The reverse of ToolViewModels_CollectionChanged: changes to the model's Tools are copied
        /// into the view-model list, with that list's handler detached.
        /// </summary>
        private void Tools_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ToolViewModels.CollectionChanged -= ToolViewModels_CollectionChanged;

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (Tool _Tool in e.NewItems)
                {
                    ToolViewModel _ToolViewModel = new ToolViewModel(_Tool, this);
                    _ToolViewModel.PropertyChanged += ToolViewModel_PropertyChanged;
                    
                    // The new view model goes in at the same index as the new tool.
                    ToolViewModels.Insert(e.NewStartingIndex, _ToolViewModel);
                    // A new tool that has no presetter geometry gets a clone of the presetter's
                    // current geometry. The clone is taken so the tool does not share the
                    // presetter's instance.
                    if (_Tool.PresetterGeometries.Count <= 0)
                    {
                        if (PresetterViewModel?.PresetterGeometry != null)
                        {
                            Geometry _Geometry = (Geometry)PresetterViewModel.PresetterGeometry.Clone();
                            _Tool.PresetterGeometries.Add(_Geometry);
                        }
                    }
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (Tool _Tool in e.OldItems)
                {
                    // The view model is found by its Tool reference before it is unsubscribed and
                    // removed.
                    ToolViewModel _ToolViewModel = ToolViewModels.FirstOrDefault(_ViewModel => _ViewModel.Tool == _Tool);
                    if(_ToolViewModel!=null)
                        _ToolViewModel.PropertyChanged -= ToolViewModel_PropertyChanged;
                    ToolViewModels.Remove(_ToolViewModel);
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                // On Reset every view model is unsubscribed and the list is cleared; nothing is
                // rebuilt from Tools here.
                foreach (var _ToolViewModel in this.ToolViewModels)
                {
                    if(_ToolViewModel!=null)
                    {
                        _ToolViewModel.PropertyChanged -= ToolViewModel_PropertyChanged;
                    }
                }
                this.ToolViewModels.Clear();
            }

            // update index of each tool
            UpdateToolPosition();
            // After any change, positions are renumbered and the active state is recomputed from
            // the new tool count.
            UpdateActiveTools();

            ToolViewModels.CollectionChanged += ToolViewModels_CollectionChanged;
        }
        /// <summary>
        /// Renumbers ToolPosition to match list order: three tools get 0, 1 and 2. The constructor
        /// sorts on this value, so it must stay in step with the list.
        /// </summary>
        private void UpdateToolPosition()
        {
            int _Index = 0;
            foreach (Tool _Tool in ToolSupportPosition.Tools)
            {
                _Tool.ToolPosition = _Index;
                _Index++;
            }
        }
        /// <summary>
        /// Keeps the tool support's Positions in step with selection. The Contains check keeps a
        /// selected position from being added twice, and nothing happens when there is no owner.
        /// </summary>
        private void ToolSelectionChanged()
        {
            if (ToolHolderViewModel == null)
                return;
            if (_Selected)
            {
                if (!this.ToolHolderViewModel.ToolSupport.Positions.Contains(ToolSupportPosition))
                {
                    this.ToolHolderViewModel.ToolSupport.Positions.Add(ToolSupportPosition);
                }
            }
            else
            {
                this.ToolHolderViewModel.ToolSupport.Positions.Remove(ToolSupportPosition);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Owning tool holder; UpdateChannel, CanStartDrag and ToolSelectionChanged reach the tool
        /// support and the machine through it.
        /// </summary>
        public ToolHolderViewModel ToolHolderViewModel
        {
            get { return _ToolHolderViewModel; }
            set
            {
                _ToolHolderViewModel = value;
                PerformPropertyChangeWithoutCommand("ToolHolderViewModel");
            }
        }

        /// <summary>
        /// Get or sets reference to fixation point.
        /// </summary>
        public ToolSupportPosition ToolSupportPosition
        {
            // The setter does not move the event subscriptions made in the constructor.
            get { return _ToolSupportPosition; }
            set 
            { 
                _ToolSupportPosition = value;
                PerformPropertyChangeWithoutCommand("ToolSupportPosition");
                this.Title = String.Format(
                    LocalizationManager.GetLocalizedString("ToolFixationPoint_TitleFormat", true), ToolSupportPosition.PositionNumber);

            }
        }

        /// <summary>
        /// Get or sets reference to tool viewmodels for the fixation point.
        /// </summary>
        public ObservableCollection<ToolViewModel> ToolViewModels
        {
            get { return _ToolViewModels; }
            set 
            { 
                _ToolViewModels = value;
                PerformPropertyChangeWithoutCommand("ToolViewModels");               
            }
        }

        /// <summary>
        /// Get or sets tool locations of currently used tool supports.
        /// </summary>
        public ObservableCollection<ToolHolderLocationViewModel> ToolHolderLocationViewModels
        {
            get { return _ToolHolderLocationViewModels; }
            set 
            { 
                _ToolHolderLocationViewModels = value;
                PerformPropertyChangeWithoutCommand("ToolHolderLocationViewModels");
            }
        }

        /// <summary>
        /// Get or sets flag indicating that fixation point is selected
        /// </summary>
        public bool Selected
        {
            // Positions is updated before the change is announced, so listeners already see the
            // new membership. ProgrammedLength is raised as well, because its forwarding depends
            // on selection.
            get { return _Selected; }
            set 
            {
                bool _OldSelected = _Selected;
                _Selected = value;
                ToolSelectionChanged();
                OnPropertyChanged("Selected", _OldSelected, value);
                PerformPropertyChangeWithoutCommand("ProgrammedLength");
            }
        }

        /// <summary>
        /// Writes the same flag and raises the same "Selected" notification, but does not call
        /// ToolSelectionChanged, so Positions is left unchanged.
        /// </summary>
        public bool Selected2
        {
            get { return _Selected; }
            set
            {
                bool _OldSelected = _Selected;
                _Selected = value;
                OnPropertyChanged("Selected", _OldSelected, value);
                PerformPropertyChangeWithoutCommand("ProgrammedLength");
            }
        }

        /// <summary>
        /// The setter raises the change only; it has no side effects.
        /// </summary>
        public int Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
                PerformPropertyChangeWithoutCommand("Channel");
            }
        }

        /// <summary>
        /// Gets reference to flag indicating if viewmodel itself or any child viewmodel currently
        /// has validation errors.
        /// </summary>
        public override bool HasErrors
        {
            // Errors on this view model are checked first. If there are none, the result is true
            // when any tool view model has errors, and false for an empty tool list.
            get
            {
                // Location and presetter view models are not checked here.
                if (!base.HasErrors) // (call base!)
                {
                    // check if any tool viewmodel has any validation error.
                    return ToolViewModels.Any(_View => _View.HasErrors);
                }
                return true;
            }
        }

        /// <summary>
        /// Gets or sets reference to presetter view model.
        /// </summary>
        public PresetterViewModel PresetterViewModel
        {
            // Built in the constructor after the tool view models, and initialized for undo
            // tracking in InitializeTrackable.
            get { return _PresetterViewModel; }
            set 
            {
                _PresetterViewModel = value;
                PerformPropertyChangeWithoutCommand("PresetterViewModel");
            }
        }

        /// <summary>
        /// Gets or sets titel of fixation point.
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set 
            { 
                _Title = value;
                PerformPropertyChangeWithoutCommand("Title");
            }
        }

        /// <summary>
        /// Copied into clones together with Selected and Channel.
        /// </summary>
        public bool IsMountableBAxis
        {
            get { return _IsMountableBAxis; }
            set 
            { 
                _IsMountableBAxis = value;
                PerformPropertyChangeWithoutCommand("IsMountableBAxis");
            }
        }

        #endregion
    }
}
