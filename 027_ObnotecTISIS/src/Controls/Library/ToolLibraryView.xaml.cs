/*
 * A WPF user control that shows the tools of a tool library as one group per visible storage and
 * lets the user filter, search, edit, delete and drag tools. Setting Library rebuilds the groups
 * in RefreshLibrary, and later changes to the library's storage list rebuild them again. Setting
 * Document adds the document's machine type to the machine filter and takes over its unit. Changes
 * to the machine, tool type and unit filters all end in Refresh, which reapplies filtering to
 * every group and to the search group. Search text switches the selection to a separate search
 * group and restores the previously selected group when the text is cleared.
 */
namespace Obnotec.TISIS.Controls.Library
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Serialization;
    using DNCLib;
    using DNCLib.Part.Data;
    using Obnotec.TISIS.Document;
    using Obnotec.TISIS.Library;
    using Obnotec.TISIS.Library.Data;
    using Obnotec.TISIS.Localization;
    using Obnotec.TISIS.Machine;

    /// <summary>
    /// Interaktionslogik für ToolLibraryView.xaml
    /// </summary>
    public partial class ToolLibraryView : UserControl, INotifyPropertyChanged
    {
        #region Fields (13) 

        /// <summary>
        /// Bound document, with a callback that adjusts the machine and unit filters whenever a new
        /// non-null document is assigned.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
                        nameof(Document),
                        typeof(ProgramDocumentBase),
                        typeof(ToolLibraryView),
                new FrameworkPropertyMetadata(DocumentPropertyChangedCallback));

        /// <summary>
        /// Bound tool library, with a callback that moves the storage-change subscription from the
        /// old library to the new one and rebuilds the groups.
        /// </summary>
        public static readonly DependencyProperty LibraryProperty = DependencyProperty.Register(
                        nameof(Library),
                        typeof(Library<LibraryTool>),
                        typeof(ToolLibraryView),
                new FrameworkPropertyMetadata(LibraryPropertyChangedCallback));

        private LibraryItem selectedLibraryItem;
        private ObservableCollection<LibraryItemGroup<LibraryTool>> groups;
        private LibraryItemGroup<LibraryTool> selectedLibraryGroup;
        /// <summary>
        /// Group over the whole library that uses SearchFilter and no storage; RefreshLibrary
        /// creates it, and while search text is present it is the selected group.
        /// </summary>
        private LibraryItemGroup<LibraryTool> hotToolGroup;
        /// <summary>
        /// Group that was selected before a search began, kept so it can be selected again when the
        /// search text is cleared; null while no search is active.
        /// </summary>
        private LibraryItemGroup<LibraryTool> searchToolGroup;
        private bool inSearch;
        private string searchText;
        private EnumUnit unitFilter;
        /// <summary>
        /// Mouse position at the last left button press on an item; default(Point) means no drag is
        /// pending.
        /// </summary>
        private Point startPoint;
        private IList<EnumToolType> selectedToolTypes;
        private IList<EnumMachineType> selectedMachines;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// The filter collections get their CollectionChanged handlers before being filled, so each
        /// tool type added here already runs Refresh; Groups must exist first because Refresh
        /// iterates it, and hotToolGroup is still null, so it is skipped.
        /// </summary>
        public ToolLibraryView()
        {
            this.InitializeComponent();
            this.Groups = new ObservableCollection<LibraryItemGroup<LibraryTool>>();
            ObservableCollection<EnumMachineType> selectedMachines = new ObservableCollection<EnumMachineType>();
            selectedMachines.CollectionChanged += this.selectedMachines_CollectionChanged;
            this.SelectedMachines = selectedMachines;
            ObservableCollection<EnumToolType> selectedToolTypes = new ObservableCollection<EnumToolType>();
            selectedToolTypes.CollectionChanged += this.selectedToolTypes_CollectionChanged;
            // Every tool type starts selected, while the machine filter starts empty until a
            // document supplies its machine type.
            foreach (EnumToolType eToolType in Enum.GetValues(typeof(EnumToolType))) {
                selectedToolTypes.Add(eToolType);
            }
            this.SelectedToolTypes = selectedToolTypes;
            this.IsInSearch = false;
            // searchText is still null here, so assigning the empty string counts as a change and
            // runs the non-search branch, leaving IsInSearch false and no group selected.
            this.SearchText = string.Empty;
        }

        #endregion Constructors 

        #region Delegates and Events (1) 

        // Events (1) 

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Delegates and Events 

        #region Properties (10) 

        /// <summary>
        /// Gibt die Document dieser Ansicht zurück/bzw. legt diese Fest.
        /// </summary>
        public ProgramDocumentBase Document
        {
            get
            {
                return (ProgramDocumentBase)this.GetValue(DocumentProperty);
            }
            set
            {
                this.SetValue(DocumentProperty, value);
            }
        }

        /// <summary>
        /// dient zur internen Orientierung
        /// </summary>
        public bool IsInSearch
        {
            get
            {
                return this.inSearch;
            }
            set
            {
                this.inSearch = value;
                this.OnPropertyChanged(nameof(IsInSearch));
            }
        }

        /// <summary>
        /// Gibt die Machines zurück, nach denen gefiltert wird.
        /// </summary>
        public IList<EnumMachineType> SelectedMachines
        {
            get
            {
                return this.selectedMachines;
            }
            set
            {
                this.selectedMachines = value;
                this.OnPropertyChanged(nameof(SelectedMachines));
            }
        }

        /// <summary>
        /// Gibt die Werkzeugtypen zurück, nach denen gefiltert wird.
        /// </summary>
        public IList<EnumToolType> SelectedToolTypes
        {
            get
            {
                return this.selectedToolTypes;
            }
            set
            {
                this.selectedToolTypes = value;
                this.OnPropertyChanged(nameof(SelectedToolTypes));
            }
        }

        /// <summary>
        /// Gibt das Einheiten zurück, nach denen gefiltert wird.
        /// </summary>
        public EnumUnit UnitFilter
        {
            get
            {
                return this.unitFilter;
            }
            set
            {
                this.unitFilter = value;
                this.OnPropertyChanged(nameof(UnitFilter));
                // Every assignment refilters all groups, even when the value is unchanged.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gibt den Suchtext zurück bzw. legt ihn fest.
        /// </summary>
        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                string _sM = this.searchText;
                this.searchText = value;
                this.OnPropertyChanged(nameof(SearchText));
                // Only a real change of the text switches between search and normal mode;
                // assigning the same text again does nothing beyond the notification.
                if (_sM != this.searchText) {
                    if (!string.IsNullOrWhiteSpace(this.searchText)) {
                        this.IsInSearch = true;
                        // The remembered group is stored only at the first non-blank text, because
                        // later keystrokes would otherwise overwrite it with the search group
                        // itself; typing "d" then "dr" while group A is selected keeps A
                        // remembered.
                        if (this.searchToolGroup == null) {
                            this.searchToolGroup = this.SelectedLibraryGroup;
                        }
                        this.SelectedLibraryGroup = this.hotToolGroup;
                        // The search group is refreshed so its filter runs against the new text.
                        this.hotToolGroup.Refresh();
                    }
                    else {
                        this.IsInSearch = false;
                        // Going back to blank text selects the group remembered when the search
                        // began and forgets it, so the next search records the current group
                        // again.
                        this.SelectedLibraryGroup = this.searchToolGroup;
                        this.searchToolGroup = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die Library zurück.
        /// </summary>
        public Library<LibraryTool> Library
        {
            get
            {
                return (Library<LibraryTool>)this.GetValue(LibraryProperty);
            }
            set
            {
                this.SetValue(LibraryProperty, value);
            }
        }

        /// <summary>
        /// Gibt die Liste mit den Gruppen für die Anzeige zurück.
        /// </summary>
        public ObservableCollection<LibraryItemGroup<LibraryTool>> Groups
        {
            get
            {
                return this.groups;
            }
            set
            {
                this.groups = value;
                this.OnPropertyChanged(nameof(Groups));
            }
        }

        /// <summary>
        /// ruft das ausgewählte Tool ab
        /// </summary>
        public LibraryItem SelectedLibraryItem
        {
            get
            {
                return this.selectedLibraryItem;
            }
            set
            {
                this.selectedLibraryItem = value;
                this.OnPropertyChanged(nameof(SelectedLibraryItem));
            }
        }

        /// <summary>
        /// ruft die Gruppe des ausgewählten Tools ab
        /// </summary>
        public LibraryItemGroup<LibraryTool> SelectedLibraryGroup
        {
            get
            {
                return this.selectedLibraryGroup;
            }
            set
            {
                this.selectedLibraryGroup = value;
                this.OnPropertyChanged(nameof(SelectedLibraryGroup));
            }
        }

        #endregion Properties 

        #region Methods (17) 

        // Private Methods (15) 

        private void ButtonDeleteSearchText_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.SearchText = string.Empty;
        }

        /// <summary>
        /// Reapplies the current filters to each storage group and, once it exists, to the search
        /// group; called after any filter change.
        /// </summary>
        private void Refresh()
        {
            foreach (LibraryItemGroup<LibraryTool> group in this.Groups)
            {
                group.Refresh();
            }
            if (this.hotToolGroup != null)
            {
                this.hotToolGroup.Refresh();
            }
        }

        /// <summary>
        /// The Delete key removes the selected item after a confirmation, but never for default
        /// items.
        /// </summary>
        private void ListView_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Delete && this.SelectedLibraryItem != null && !this.SelectedLibraryItem.IsDefault)
            {
                if (MessageBox.Show(string.Format(ToolLibraryStrings.WindowDeleteTool, this.SelectedLibraryItem.Name), string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // The position is read before removal so the selection can stay near the
                    // deleted item afterwards.
                    int index = this.SelectedLibraryGroup.Items.IndexOf(this.SelectedLibraryItem);
                    this.Library.Remove(this.SelectedLibraryItem);
                    // If an item now sits at the old position, that following item becomes
                    // selected.
                    if (this.SelectedLibraryGroup.Items.Count > index) {
                        this.SelectedLibraryItem = this.SelectedLibraryGroup.Items[index];
                        return;
                    }
                    // Otherwise the last item is selected: deleting c from [a, b, c] leaves two
                    // items, index 2 is out of range, and b becomes selected; when one item or
                    // none remains, the selection is cleared.
                    if (this.SelectedLibraryGroup.Items.Count > 1) {
                        this.SelectedLibraryItem = this.SelectedLibraryGroup.Items[this.SelectedLibraryGroup.Items.Count - 1];
                        return;
                    }
                    this.SelectedLibraryItem = null;
                }
            }
        }

        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ToolLibraryView c = (ToolLibraryView)_DependencyObject;
            ProgramDocumentBase _ProgramDocumentBase = _DependencyPropertyChangedEventArgs.NewValue as ProgramDocumentBase;
            // A null document is ignored, so the filters keep the values from the previous
            // document.
            if (_ProgramDocumentBase == null)
            {
                return;
            }
            // The machine type is added only once; machine types from earlier documents stay in
            // the filter, and the Add itself already triggers a Refresh through CollectionChanged.
            if (!c.SelectedMachines.Contains(_ProgramDocumentBase.MachineProject.ProjectData.MachineType)) {
                c.SelectedMachines.Add(_ProgramDocumentBase.MachineProject.ProjectData.MachineType);
            }
            // The UnitFilter setter refreshes again, so the explicit Refresh that follows runs the
            // filtering a third time.
            c.UnitFilter = _ProgramDocumentBase.MachineProject.ProjectData.Unit;
            c.Refresh();
        }

        /// <summary>
        /// Double-clicking an item that is not a default opens the edit window on a clone, so
        /// cancelling leaves the library item unchanged.
        /// </summary>
        private void LibraryItem_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            LibraryItem _SenderItem = ((ListViewItem)sender).Content as LibraryItem;
            if (_SenderItem != null && !_SenderItem.IsDefault)
            {
                LibraryItem _LibraryItem = (LibraryItem)_SenderItem.Clone();
                EditLibraryTool.EditLibraryToolWindow _EditLibraryToolWindow = new EditLibraryTool.EditLibraryToolWindow();
                _EditLibraryToolWindow.ShortVectorProvider = this.Document;
                _EditLibraryToolWindow.LibraryTool = _LibraryItem;
                _EditLibraryToolWindow.MachineParameters = this.Document.MachineParameters;
                Nullable<bool> dialogResult = _EditLibraryToolWindow.ShowDialog();
                bool b = true;
                // Only an explicit true result counts as confirmation; a null or false dialog
                // result discards the clone.
                if (dialogResult == b)
                {
                    // The original item is removed and the edited clone is added in its place,
                    // with its XmlData rebuilt from the edited tool data so the stored XML matches
                    // the edit.
                    this.Library.Remove(_SenderItem);
                    System.Xml.Serialization.XmlSerializer _Serializer = new XmlSerializer(typeof(LibraryTool));
                    using (StringWriter _StringWriter = new StringWriter())
                    {
                        _Serializer.Serialize(_StringWriter, _LibraryItem.Data);
                        _LibraryItem.XmlData = _StringWriter.ToString();
                    }
                    bool _Add = this.Library.Add(_LibraryItem);
                    this.SelectedLibraryItem = _LibraryItem;
                }
            }
        }

        /// <summary>
        /// Records where a possible drag began; LibraryItem_OnMouseMove compares later positions
        /// against it.
        /// </summary>
        private void LibraryItem_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            this.startPoint = _E.GetPosition(null);
        }

        private void LibraryItem_OnMouseMove(object _Sender, MouseEventArgs _E)
        {
            LibraryItem _Data = (_Sender as FrameworkElement).DataContext as LibraryItem;
            if (_Data != null)
            {
                // A default start point means no press was recorded or the drag already started,
                // so no drag begins.
                if (this.startPoint != default(Point))
                {
                    Point _Position = _E.GetPosition(null);
                    Vector _Diff = this.startPoint - _Position;
                    if (_E.LeftButton == MouseButtonState.Pressed)
                    {
                        // The drag starts only after the mouse has moved beyond the system drag
                        // threshold on either axis while the left button stays pressed.
                        if (Math.Abs(_Diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(_Diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                        {
                            // The start point is reset before DoDragDrop so one press starts at
                            // most one drag operation.
                            this.startPoint = default(Point);
                            // A clone is dragged, so the drop target never receives the displayed
                            // item itself.
                            DataObject _Data1 = new DataObject(_Data.Clone());
                            DragDrop.DoDragDrop(this, _Data1, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any change to the library's storage list rebuilds all groups from the current Library.
        /// </summary>
        private void LibraryStorages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RefreshLibrary(this.Library);
        }

        private static void LibraryPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ToolLibraryView c = (ToolLibraryView)_DependencyObject;
            // The handler is detached from the old library so that storage changes there no longer
            // rebuild this view.
            if (_DependencyPropertyChangedEventArgs.OldValue != null)
            {
                ((Library<LibraryTool>)_DependencyPropertyChangedEventArgs.OldValue).LibraryStorages.CollectionChanged -= c.LibraryStorages_CollectionChanged;
            }
            Library<LibraryTool> _Library = _DependencyPropertyChangedEventArgs.NewValue as Library<LibraryTool>;
            if (_Library != null)
            {
                _Library.LibraryStorages.CollectionChanged += c.LibraryStorages_CollectionChanged;
            }
            // Runs for a null library too, which clears all groups.
            c.RefreshLibrary(_Library);
        }

        /// <summary>
        /// Adding or removing a machine type refilters the groups.
        /// </summary>
        private void selectedMachines_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Adding or removing a tool type refilters the groups.
        /// </summary>
        private void selectedToolTypes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Checking the toggle filters by the document's own unit.
        /// </summary>
        private void ToggleButton_OnChecked(object _Sender, RoutedEventArgs _E)
        {
            if (this.Document != null)
            {
                this.UnitFilter = this.Document.MachineProject.ProjectData.Unit;
            }
        }

        /// <summary>
        /// Unchecking the toggle filters by the other unit: for a Metric document the filter
        /// becomes US, and for any other unit it becomes Metric.
        /// </summary>
        private void ToggleButton_OnUnchecked(object _Sender, RoutedEventArgs _E)
        {
            if (this.Document != null)
            {
                if (this.Document.MachineProject.ProjectData.Unit == EnumUnit.Metric)
                {
                    this.UnitFilter = EnumUnit.US;
                }
                else
                {
                    this.UnitFilter = EnumUnit.Metric;
                }
            }
        }

        /// <summary>
        /// A drop is offered as a move only while a writeable group is selected; otherwise the
        /// cursor shows that dropping is not allowed.
        /// </summary>
        private void ToolLibraryView_OnDragOver(object _Sender, DragEventArgs _E)
        {
            if (this.SelectedLibraryGroup != null && this.SelectedLibraryGroup.IsWriteable)
            {
                _E.Effects = DragDropEffects.Move;
            }
            else
            {
                _E.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Turns a dropped tool into a new library item in the selected writeable group.
        /// </summary>
        private void ToolLibraryView_OnDrop(object _Sender, DragEventArgs _E)
        {
            if (this.SelectedLibraryGroup != null && this.SelectedLibraryGroup.IsWriteable)
            {
                try
                {
                    LibraryTool _LibraryTool =
                    (LibraryTool)_E.Data.GetData(typeof(LibraryTool));
                    LibraryItem _LibraryItem = new LibraryItem();
                    _LibraryItem.Name = _LibraryTool.Name;
                    _LibraryItem.CreatedBy = Environment.UserName;
                    _LibraryItem.Origin = EnumLibraryElementType.Standard;
                    _LibraryItem.PublishDate = DateTime.Now;
                    // Source numbers continue after the highest existing one: with sources 0, 3
                    // and 5 the new item gets 6, and an empty library starts at 0.
                    if (this.Library.Items.Count == 0) {
                        _LibraryItem.Source = 0;
                    }
                    else {
                        _LibraryItem.Source = this.Library.Items.Max(_Item => _Item.Source) + 1;
                    }
                    // Three tags are attached: the tool's unit, a "Typ" tag with the custom label,
                    // and the tool's type.
                    TagCollection _TagCollection = _LibraryItem.Tags;
                    LibraryTag _LibraryTag = new LibraryTag();
                    _LibraryTag.Text = "Unit";
                    _LibraryTag.Value = _LibraryTool.Unit.ToString();
                    _TagCollection.Add(_LibraryTag);
                    TagCollection _TagCollection1 = _LibraryItem.Tags;
                    LibraryTag _LibraryTag1 = new LibraryTag();
                    _LibraryTag1.Text = "Typ";
                    _LibraryTag1.Value = LibraryStrings.Custom;
                    _TagCollection1.Add(_LibraryTag1);
                    TagCollection _TagCollection2 = _LibraryItem.Tags;
                    LibraryTag _LibraryTag2 = new LibraryTag();
                    _LibraryTag2.Text = "Type";
                    _LibraryTag2.Value = _LibraryTool.Type.ToString();
                    _TagCollection2.Add(_LibraryTag2);
                    _LibraryItem.Data = _LibraryTool;
                    // The item is added both to the selected group and, after its XmlData is set
                    // from the serialized tool, to the library.
                    this.selectedLibraryGroup.Add(_LibraryItem);
                    System.Xml.Serialization.XmlSerializer _Serializer = new XmlSerializer(typeof(LibraryTool));
                    using (StringWriter _StringWriter = new StringWriter())
                    {
                        _Serializer.Serialize(_StringWriter, _LibraryTool);
                        _LibraryItem.XmlData = _StringWriter.ToString();
                    }
                    bool _Add = this.Library.Add(_LibraryItem);
                    this.SelectedLibraryItem = _LibraryItem;
                }
                catch (Exception)
                {
                }
            }
        }

        // Protected Methods (1) 

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call if a subscriber detaches.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        // Public Methods (1) 

        public void RefreshLibrary(Library<LibraryTool> _Library)
        {
            // Each old group's items are cleared before the group list itself is cleared.
            foreach (var _Group in this.Groups)
            {
                _Group.Items.Clear();
            }
            this.Groups.Clear();
            // With a null library no groups are built, and the previous search group is kept.
            if (_Library != null)
            {
                LibraryItemGroup<LibraryTool> group = null;
                // Only visible storages get a group. Each group filters with LibraryFilter, and
                // its callback moves an item into the group by setting the item's Storage to the
                // group's storage.
                foreach (var _Storage in _Library.LibraryStorages.Where(_S => _S.IsVisible))
                {
                    LibraryItemGroup<LibraryTool> _Group = new LibraryItemGroup<LibraryTool>(_Storage.Name, _Storage, _Library, this.LibraryFilter, (_Item, _ItemGroup) => _Item.Storage = _ItemGroup.Storage, false);
                    this.Groups.Add(_Group);
                }
                // The search group spans the whole library without a storage and filters with
                // SearchFilter.
                this.hotToolGroup = new LibraryItemGroup<LibraryTool>(string.Empty, null, _Library, this.SearchFilter, null, true);
                // The first group that is not writeable becomes selected, or none if every group
                // is writeable.
                group = this.Groups.FirstOrDefault(_gr => !_gr.IsWriteable);
                this.SelectedLibraryGroup = group;
            }
        }

        #endregion Methods
    }
}
