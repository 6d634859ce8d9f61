/*
 * Keeps a list of tool holder view models in step with a collection of support packages. Adding
 * packages creates one holder for each package. Removing packages disposes and drops the matching
 * holders, and a reset disposes and clears them all. After each change every holder is validated.
 * Sorting by Number builds a new collection and assigns it through the property, so bindings see
 * the list replaced rather than items moved.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Database;
using System.Collections.Generic;

namespace ArticleEditor.ViewModels
{
    public class ToolHoldersViewModel : ViewModelBase
    {
        /// <summary>
        /// Source collection. Its change events drive the contents of toolHolderViewModels.
        /// </summary>
        private ObservableTrackableCollection<SupportPackage> supportPackages;
        private ObservableCollection<ToolHolderViewModel> toolHolderViewModels;
        private ToolHolderViewModel selectedToolHolderViewModel;
        private MachineBase machine;

        /// <summary>
        /// Only this constructor subscribes to support package changes; a view model built from a
        /// ready list reacts to them only once SupportPackages is set.
        /// </summary>
        public ToolHoldersViewModel()
        {
            supportPackages = new ObservableTrackableCollection<SupportPackage>();
            toolHolderViewModels = new ObservableCollection<ToolHolderViewModel>();
            supportPackages.CollectionChanged += OnSupportPackagesCollectionChanged;
        }

        /// <summary>
        /// The caller's collection is used as it is. supportPackages stays null here, so
        /// SupportPackages returns null until it is set.
        /// </summary>
        public ToolHoldersViewModel(ObservableCollection<ToolHolderViewModel> _ToolHolderViewModels)
        {
            toolHolderViewModels = _ToolHolderViewModels;
        }

        /// <summary>
        /// Machine is shared by reference and each holder is cloned. The new instance's support
        /// packages start empty, so the cloned holders have no package in that collection.
        /// </summary>
        public override object Clone()
        {
            ToolHoldersViewModel toolHoldersView = new ToolHoldersViewModel()
            {
                Machine = Machine
            };
            foreach (ToolHolderViewModel toolHolderView in ToolHolderViewModels)
            {
                toolHoldersView.ToolHolderViewModels.Add((ToolHolderViewModel)toolHolderView.Clone());
            }
            
            return toolHoldersView;
        }

        public void UpdateActiveTools()
        {
            foreach (ToolHolderViewModel ThVM in ToolHolderViewModels)
            {
                ThVM.UpdateActiveTools();
            }
        }

        /// <summary>
        /// orderby is a stable sort, so holders with the same Number keep their relative order.
        /// Anything still holding the old collection does not see later changes, because the
        /// handler adds to the new one.
        /// </summary>
        public void SortToolHolderViewModels()
        {
            ToolHolderViewModels = new ObservableCollection<ToolHolderViewModel>(
                from ThVM in ToolHolderViewModels
                orderby ThVM.Number
                select ThVM);
        }

        private void OnSupportPackagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs ce)
        {
            if (ce.Action == NotifyCollectionChangedAction.Add)
            {
                // ToolCount is the number of tools at the first position of the first tool
                // support. It falls back to 1 when there are no supports or no positions. For
                // example, a first position that holds 3 tools gives 3, and one that holds none
                // gives 0.
                foreach (SupportPackage Supp in ce.NewItems)
                {
                    int ToolCount = 1;
                    if (Supp.ToolSupports.Count > 0)
                    {
                        if (Supp.ToolSupports[0].Positions.Count > 0)
                        {
                            ToolCount = Supp.ToolSupports[0].Positions[0].Tools.Count;
                        }
                    }
                    ToolHolderViewModel TtolHolderView = new ToolHolderViewModel(Supp, ToolCount, this);
                    toolHolderViewModels.Add(TtolHolderView);
                }
                // The list is sorted once after the loop, not once for each added package.
                SortToolHolderViewModels();
            }
            else if (ce.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (SupportPackage SupportPackage in ce.OldItems)
                {
                    // Packages are matched by reference, and a package without a holder is
                    // skipped.
                    ToolHolderViewModel ThVM = toolHolderViewModels.FirstOrDefault(tHVM => tHVM.SupportPackage == SupportPackage);
                    if (ThVM == null)
                        continue;
                    ThVM.Dispose();
                    toolHolderViewModels.Remove(ThVM);
                }
                // Removal keeps the order, so this sort mainly replaces the collection and raises
                // a change of ToolHolderViewModels.
                SortToolHolderViewModels();
            }
            else if (ce.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset gives no old items, so every current holder is disposed and the list is
                // cleared, with no sort afterwards. Replace and Move actions change no holders.
                foreach (ToolHolderViewModel ToolHolderView in toolHolderViewModels)
                    ToolHolderView.Dispose();
                toolHolderViewModels.Clear();
            }
            // This runs after every action, including Replace and Move. The result of Validate is
            // discarded, so only its effect on each holder matters.
            foreach (ToolHolderViewModel ToolHolderView in toolHolderViewModels)
            {
                bool ToolHolderViewModelOK = ToolHolderView.Validate();
            }
        }

        #region Properties

        public ObservableCollection<ToolHolderViewModel> ToolHolderViewModels
        {
            get => toolHolderViewModels;
            set
            {
                toolHolderViewModels = value;
                PerformPropertyChangeWithoutCommand("ToolHolderViewModels");
            }
        }

        public ObservableTrackableCollection<SupportPackage> SupportPackages
        {
            get => supportPackages;
            // The old and new collections are both passed on, so the base class sees what was
            // replaced. The change handler moves from the old collection to the new one.
            set
            {
                ObservableTrackableCollection<SupportPackage> oldValue = supportPackages;
                // Null is allowed for the old and the new value. Holders already built are kept,
                // and packages already in the new collection create no holders, because only later
                // changes raise the event.
                if (oldValue != null)
                    oldValue.CollectionChanged -= OnSupportPackagesCollectionChanged;
                supportPackages = value;
                if (value != null)
                    value.CollectionChanged += OnSupportPackagesCollectionChanged;
                OnPropertyChanged("SupportPackages", oldValue, value);
            }
        }

        public ToolHolderViewModel SelectedToolHolderViewModel
        {
            get => selectedToolHolderViewModel;
            set
            {
                selectedToolHolderViewModel = value;
                PerformPropertyChangeWithoutCommand("SelectedToolHolderViewModel");
            }
        }

        public MachineBase Machine
        {
            get => machine;
            set
            {
                machine = value;
                PerformPropertyChangeWithoutCommand("Machine");
            }
        }

        #endregion
    }
}
