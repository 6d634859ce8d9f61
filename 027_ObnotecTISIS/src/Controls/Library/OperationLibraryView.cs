/*
 * Shows an operation library as selectable groups of items: a leading group built with
 * FilterUnvalidOperations, one group per visible storage, and a separate search group. It lets the
 * user filter, search, drag in, edit, delete, import and export operations. Setting Library
 * rebuilds the groups through RefreshLibrary and keeps them in step with the library's storage
 * collection, while setting Document sets the unit filter and adds the document's machine type to
 * SelectedMachines. Changes to SelectedMachines, SelectedOperationTypes or UnitFilter all lead to
 * RefreshGroups, which with a document puts items for the document's machine first. SearchText
 * swaps SelectedLibraryGroup to the search group and back, and Dispose detaches the handlers
 * attached in the constructor and the Library callback.
 */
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
using Microsoft.Win32;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.Library.EditLibraryOperation;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Settings;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Controls.Library
{
    public partial class OperationLibraryView : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Index 0 holds the group built with FilterUnvalidOperations, followed by one group per
        /// visible storage, in storage order.
        /// </summary>
        private ObservableCollection<LibraryItemGroup<LibraryOperation>> _groups;
        /// <summary>
        /// Kept outside Groups, so RefreshGroups refreshes it separately and it becomes selected
        /// only through the SearchText setter.
        /// </summary>
        private LibraryItemGroup<LibraryOperation> _searchGroup;
        private bool _isInSearch;
        private string _searchText;
        private EnumUnit _unitFilter;
        /// <summary>
        /// Captured on left-button down and compared in LibraryItem_OnMouseMove to decide whether
        /// the pointer has moved far enough to start a drag.
        /// </summary>
        private Point _mouseDownPosition;
        private IList<EnumOperationIcon> _selectedOperationTypes;
        private IList<EnumMachineType> _selectedMachines;
        /// <summary>
        /// The group that was selected when a search began; the SearchText setter restores it once
        /// the text becomes empty.
        /// </summary>
        private LibraryItemGroup<LibraryOperation> _SearchPreSelectGroup;

        public OperationLibraryView()
        {
            InitializeComponent();

            // Groups must exist before the handlers below are attached, because each Add raises
            // CollectionChanged and RefreshGroups iterates Groups.
            Groups = new ObservableCollection<LibraryItemGroup<LibraryOperation>>();
            ObservableCollection<EnumMachineType> selectedMachines = new ObservableCollection<EnumMachineType>();
            selectedMachines.CollectionChanged += selectedMachines_CollectionChanged;
            SelectedMachines = selectedMachines;
            ObservableCollection<EnumOperationIcon> selectedOperationTypes = new ObservableCollection<EnumOperationIcon>();
            // The handler is attached before filling, so each operation type added triggers a
            // RefreshGroups pass over the still empty Groups.
            selectedOperationTypes.CollectionChanged += selectedToolTypes_CollectionChanged;

            // Every operation type starts selected.
            foreach (EnumOperationIcon operationType in Enum.GetValues(typeof(EnumOperationIcon)))
            {
                selectedOperationTypes.Add(operationType);
            }
            SelectedOperationTypes = selectedOperationTypes;
            IsInSearch = false;
            // Because _searchText starts as null, assigning "" counts as a change and runs the
            // setter's clearing branch: IsInSearch stays false and SelectedLibraryGroup is set to
            // the still null _SearchPreSelectGroup.
            SearchText = "";
        }

        #region Document Property

        /// <summary>
        /// Registered under the name "toolDocument"; each change runs
        /// DocumentPropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("toolDocument", typeof (ProgramDocumentBase), typeof (OperationLibraryView),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                                                      DocumentPropertyChangedCallback));

        /// <summary>
        /// Any change to the operation type selection re-runs RefreshGroups.
        /// </summary>
        private void selectedToolTypes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshGroups();
        }

        /// <summary>
        /// Any change to the machine selection re-runs RefreshGroups.
        /// </summary>
        private void selectedMachines_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshGroups();
        }

        /// <summary>
        /// With a new document, setting UnitFilter already runs RefreshGroups; the explicit call is
        /// the only refresh when the new value is null. RefreshPreSelectionGroup can trigger one
        /// more refresh if it adds the document's machine type.
        /// </summary>
        private static void DocumentPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            OperationLibraryView documentRepairLibraryView = (OperationLibraryView) _DependencyObject;
            var programDocument = _DependencyPropertyChangedEventArgs.NewValue as ProgramDocumentBase;

            if (programDocument != null)
            {
                // The unit of the document's part note template becomes the filter.
                documentRepairLibraryView.UnitFilter = programDocument.GetPartNoteTemplate().Unit;
            }
            documentRepairLibraryView.RefreshGroups();
            documentRepairLibraryView.RefreshPreSelectionGroup();
        }


        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase) GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        #endregion

        #region Library Property

        public static readonly DependencyProperty LibraryProperty =
            DependencyProperty.Register("Library", typeof (Library<LibraryOperation>), typeof (OperationLibraryView),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                        LibraryPropertyChangedCallback));

        /// <summary>
        /// Moves the storage-collection subscription from the old library to the new one, so only
        /// the current library's storage changes trigger a rebuild, then rebuilds the groups.
        /// </summary>
        private static void LibraryPropertyChangedCallback(DependencyObject _DependencyObject,
                                                           DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            OperationLibraryView libraryView = (OperationLibraryView) _DependencyObject;

            if (_DependencyPropertyChangedEventArgs.OldValue != null)
            {
                ((Library<LibraryOperation>)_DependencyPropertyChangedEventArgs.OldValue).LibraryStorages.CollectionChanged -= libraryView.LibraryStorages_CollectionChanged;
            }

            Library<LibraryOperation> library = _DependencyPropertyChangedEventArgs.NewValue as Library<LibraryOperation>;
            if (library != null)
            {
                library.LibraryStorages.CollectionChanged += libraryView.LibraryStorages_CollectionChanged;
            }
            libraryView.RefreshLibrary(library);
        }

        /// <summary>
        /// When the storage list changes, all groups are rebuilt from the current Library.
        /// </summary>
        private void LibraryStorages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshLibrary(Library);
        }

        /// <summary>
        /// Disposes and removes the existing groups, then creates new ones. Passing null leaves
        /// Groups empty and does not change SelectedLibraryGroup.
        /// </summary>
        public void RefreshLibrary(Library<LibraryOperation> _Library)
        {
            foreach (LibraryItemGroup<LibraryOperation> group in Groups)
            {
                group.Dispose();
            }
            Groups.Clear();

            if (_Library != null)
            {
                LibraryItemGroup<LibraryOperation> selectedGroup = null;
                // This group has no storage and is always the first entry in Groups.
                LibraryItemGroup<LibraryOperation> unValidOperationGroup = new LibraryItemGroup<LibraryOperation>("operations_groups_unvalid_operations",
                                                            null, _Library, FilterUnvalidOperations, null, false);

                Groups.Add(unValidOperationGroup);
                // The machine selection is reset so it holds only the machine types found below.
                // The Clear and each later Add raise RefreshGroups.
                SelectedMachines.Clear();

                // Hidden storages get no group.
                foreach (var libraryStorage in _Library.LibraryStorages.Where(_Storage => _Storage.IsVisible))
                {
                    // The callback handed to the group copies the group's Storage onto an element.
                    LibraryItemGroup<LibraryOperation> group = new LibraryItemGroup<LibraryOperation>(libraryStorage.Name, libraryStorage, _Library,
                                            FilterStorageOperations, (_Element, _Group) =>
                                            {
                                                _Element.Storage = _Group.Storage;
                                            }, false);

                    // Items are grouped by the text of their MachineType tag. A key that does not
                    // parse as an EnumMachineType name (case-sensitive, since ignoreCase is false)
                    // is skipped.
                    IEnumerable<IGrouping<string, LibraryItem>> groupedByMachineType = group.Items.GroupBy(_T => _T.Tags.GetTagValue("MachineType"));

                    foreach (var grouping in groupedByMachineType)
                    {
                        EnumMachineType machineType;
                        if (Enum.TryParse(grouping.Key, false, out machineType))
                        {
                            if (!SelectedMachines.Contains(machineType))
                            {
                                SelectedMachines.Add(machineType);
                            }
                        }
                    }

                    Groups.Add(group);
                }
                // Runs after the storage loop, so the document's machine type is added back after
                // the Clear above.
                RefreshPreSelectionGroup();
                // A new search group is created on each rebuild after the RefreshGroups calls
                // above, so those calls refreshed the previous search group, or none on the first
                // load.
                _searchGroup = new LibraryItemGroup<LibraryOperation>("operations_all_key", null, _Library, FilterSearchOperations, null, true);

                // Only visible storages received groups, so this picks the first storage group.
                // With no visible storage, the group at index 0 is selected.
                selectedGroup = Groups.FirstOrDefault(_G => _G.Storage != null && _G.Storage.IsVisible) ?? unValidOperationGroup;
                SelectedLibraryGroup = selectedGroup;
            }
        }

        public bool IsInSearch
        {
            get { return _isInSearch; }
            set
            {
                _isInSearch = value;
                OnPropertyChanged();
            }
        }

        public IList<EnumMachineType> SelectedMachines
        {
            get { return _selectedMachines; }
            set
            {
                _selectedMachines = value;
                OnPropertyChanged();
            }
        }

        public IList<EnumOperationIcon> SelectedOperationTypes
        {
            get { return _selectedOperationTypes; }
            set
            {
                _selectedOperationTypes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every assignment, even of the same value, re-runs RefreshGroups.
        /// </summary>
        public EnumUnit UnitFilter
        {
            get { return _unitFilter; }
            set
            {
                _unitFilter = value;
                OnPropertyChanged();
                RefreshGroups();
            }
        }

        /// <summary>
        /// Adds the current document's machine type to SelectedMachines if it is missing, which
        /// raises RefreshGroups through CollectionChanged. Without a document it does nothing.
        /// </summary>
        private void RefreshPreSelectionGroup()
        {
            if (Document != null)
            {
                if (!SelectedMachines.Contains(Document.Machine.MachineType))
                {
                    SelectedMachines.Add(Document.Machine.MachineType);
                }
            }
        }

        /// <summary>
        /// Refreshes each group and, only when a document is set, reorders its items and gives a
        /// group without a selection its first item. The search group is refreshed last, if it
        /// exists.
        /// </summary>
        private void RefreshGroups()
        {
            foreach (LibraryItemGroup<LibraryOperation> @group in Groups)
            {
                @group.Refresh();
                if (Document != null)
                {
                    // Sorts by ExpressionSortOrder, then by Order. Example: A (Order 3, document's
                    // machine), B (Order 1, other machine) and C (Order 2, document's machine) end
                    // up as C, A, B.
                    var items = @group.Items.OrderBy(_Item => ExpressionSortOrder(_Item));
                    // Items is replaced by a new collection rather than being sorted in place.
                    @group.Items = new ObservableCollection<LibraryItem>(items.ThenBy(_Item => _Item.Order));

                    // An existing selection is kept. Only a group with no selected item and at
                    // least one item gets its first item selected.
                    if (@group.SelectedItem == null)
                    {
                        if (@group.Items.Count > 0)
                        {
                            @group.SelectedItem = @group.Items[0];
                        }
                    }
                }
            }

            if (_searchGroup != null)
            {
                _searchGroup.Refresh();
            }
        }

        #endregion Library Property

        /// <summary>
        /// Returns 0 for the document's machine type and 1 otherwise. It reads Document.Machine, so
        /// it relies on being called only from RefreshGroups inside its Document != null check.
        /// </summary>
        private int ExpressionSortOrder(LibraryItem _LibraryItem)
        {
            // An item whose MachineType tag is missing or doesn't match an EnumMachineType name
            // sorts after the document's machine.
            EnumMachineType machineType;
            if (Enum.TryParse(_LibraryItem.Tags.GetTagValue("MachineType"), false, out machineType) && machineType == Document.Machine.MachineType)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The setter acts only when the value differs from the previous one.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                string temp = _searchText;
                _searchText = value;
                OnPropertyChanged();
                if (temp != _searchText)
                {
                    if (!string.IsNullOrEmpty(_searchText))
                    {
                        IsInSearch = true;
                        // Typing further characters keeps the remembered pre-search group instead
                        // of overwriting it with the search group itself.
                        if (SelectedLibraryGroup != _searchGroup)
                        {
                            _SearchPreSelectGroup = SelectedLibraryGroup;
                            SelectedLibraryGroup = _searchGroup;
                        }
                        // The search group is refreshed on every change of non-empty text.
                        _searchGroup.Refresh();
                    }
                    else
                    {
                        IsInSearch = false;
                        // Leaving the search restores the group that was selected before it began.
                        SelectedLibraryGroup = _SearchPreSelectGroup;
                    }
                }
            }
        }

        public Library<LibraryOperation> Library
        {
            get { return (Library<LibraryOperation>) GetValue(LibraryProperty); }
            set { SetValue(LibraryProperty, value); }
        }

        public ObservableCollection<LibraryItemGroup<LibraryOperation>> Groups
        {
            get { return _groups; }
            set
            {
                _groups = value;
                OnPropertyChanged();
            }
        }

        #region Group Property

        /// <summary>
        /// Registered under the name "Group" with no change callback, so changing the selection has
        /// no side effects in this class.
        /// </summary>
        public static readonly DependencyProperty SelectedLibraryGroupProperty =
            DependencyProperty.Register("Group", typeof(LibraryItemGroup<LibraryOperation>), typeof(OperationLibraryView),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure));

        public LibraryItemGroup<LibraryOperation> SelectedLibraryGroup
        {
            get { return (LibraryItemGroup<LibraryOperation>) GetValue(SelectedLibraryGroupProperty); }
            set { SetValue(SelectedLibraryGroupProperty, value); }
        }
        #endregion Group Property

        #region MouseEvents
        /// <summary>
        /// A drop is offered only when the selected group's AddMode is true. This expects a group
        /// to be selected.
        /// </summary>
        private void OperationLibraryView_OnDragOver(object _Sender, DragEventArgs _E)
        {
            if (SelectedLibraryGroup.AddMode)
            {
                _E.Effects = DragDropEffects.Link | DragDropEffects.Move;
            }
            else
            {
                _E.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Wraps the dropped LibraryOperation in a new LibraryItem and adds it to the Library
        /// through the selected group.
        /// </summary>
        private void OperationLibraryView_OnDrop(object _Sender, DragEventArgs _E)
        {
            if (SelectedLibraryGroup.AddMode)
            {
                // Any exception thrown in this block is caught and ignored, so a failed drop shows
                // no message.
                try
                {
                    LibraryOperation libraryOperation = (LibraryOperation) _E.Data.GetData(typeof (LibraryOperation));
                    LibraryItem libraryElement = new LibraryItem();

                    libraryElement.Description = libraryOperation.Description;
                    libraryElement.Id = Guid.NewGuid();
                    libraryElement.ItemType = EnumLibraryElementType.Element;
                    libraryElement.LastModificationDate = DateTime.Now;

                    // The new item goes after all existing items. For example, existing orders 0,
                    // 4 and 2 give 5, and an empty library gives 0.
                    if (Library.Items.Count == 0)
                        libraryElement.Order = 0;
                    else
                        libraryElement.Order = Library.Items.Max(_Items => _Items.Order) + 1;

                    // The MachineType tag is what RefreshLibrary and ExpressionSortOrder parse
                    // later, and the Unit tag records the operation's unit.
                    LibraryTag machineTypeTag = new LibraryTag();
                    machineTypeTag.Key = "MachineType";
                    machineTypeTag.Value = libraryOperation.MachineType.ToString();
                    libraryElement.Tags.Add(machineTypeTag);

                    LibraryTag originTag = new LibraryTag();
                    originTag.Key = "Origin";
                    originTag.Value = "DragDrop";
                    libraryElement.Tags.Add(originTag);

                    LibraryTag unitTag = new LibraryTag();
                    unitTag.Key = "Unit";
                    unitTag.Value = libraryOperation.EnumUnit.ToString();
                    libraryElement.Tags.Add(unitTag);

                    libraryElement.LibraryOperation = libraryOperation;

                    // Only when the group accepts the item is it assigned, given its Xml from the
                    // serialized operation, and added. It is selected only if Library.Add returns
                    // true.
                    if (SelectedLibraryGroup.CanAdd(libraryElement))
                    {
                        SelectedLibraryGroup.AssignItem(libraryElement);
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(LibraryOperation));
                        using (StringWriter stringWriter = new StringWriter())
                        {
                            xmlSerializer.Serialize(stringWriter, libraryOperation);
                            libraryElement.Xml = stringWriter.ToString();
                        }
                        if (Library.Add(libraryElement))
                        {
                            SelectedLibraryGroup.SelectedItem = libraryElement;
                        }
                    }
                    else
                    {
                        MessageBoxResult messageBoxResult = MessageBox.Show(Tisis.Lang.Instance.GetString("operations_add_to_public_question"), "", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    }
                }
                // ReSharper disable once EmptyGeneralCatchClause
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The Delete key removes the selected item after confirmation, then selects the item at
        /// the same position, or the last item, or none.
        /// </summary>
        private void ListView_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Delete)
            {
                if (SelectedLibraryGroup.SelectedItem != null)
                {
                    // The index is read before removal. Example: with items at positions 0 to 2,
                    // deleting position 2 leaves a count of 2, which is not greater than 2, so
                    // Items[1] is selected.
                    int index = SelectedLibraryGroup.Items.IndexOf(SelectedLibraryGroup.SelectedItem);
                    if (ShowMessageBoxOperationDelete(SelectedLibraryGroup.SelectedItem))
                    {
                        if (SelectedLibraryGroup.Items.Count > index)
                        {
                            SelectedLibraryGroup.SelectedItem = SelectedLibraryGroup.Items[index];
                        }
                        else if (SelectedLibraryGroup.Items.Count > 0)
                        {
                            SelectedLibraryGroup.SelectedItem = SelectedLibraryGroup.Items[SelectedLibraryGroup.Items.Count - 1];
                        }
                        else
                        {
                            SelectedLibraryGroup.SelectedItem = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the item is non-null, not read-only and the user answers Yes, and
        /// only then removes it from Library.
        /// </summary>
        private bool ShowMessageBoxOperationDelete(LibraryItem _LibraryItem)
        {
            if (_LibraryItem != null)
            {
                if (!_LibraryItem.IsReadOnly)
                {
                    string messageText = Tisis.Lang.Instance.GetString("operations_delete_message");
                    if (MessageBox.Show(messageText, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Library.Remove(_LibraryItem);
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Uses the same null reference element as LibraryItem_OnMouseMove, so the two positions
        /// can be subtracted.
        /// </summary>
        private void LibraryItem_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            _mouseDownPosition = _E.GetPosition(null);
        }

        /// <summary>
        /// Starts a drag of the item under the pointer once the left button is held and the pointer
        /// has moved past the system drag threshold.
        /// </summary>
        private void LibraryItem_OnMouseMove(object _Sender, MouseEventArgs _E)
        {
            LibraryItem selectedItem = ((FrameworkElement)_Sender).DataContext as LibraryItem;
            if (selectedItem != null)
            {
                Point mousePos = _E.GetPosition(null);

                Vector diff = _mouseDownPosition - mousePos;
                if (_E.LeftButton == MouseButtonState.Pressed)
                {
                    // Moving past the threshold on either axis is enough.
                    if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        DataObject dataObject = new DataObject(selectedItem);
                        // DoDragDrop does not return until the drag operation ends.
                        DragDrop.DoDragDrop(this, dataObject, DragDropEffects.All);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the edit dialog for items that are not read-only.
        /// </summary>
        private void LibraryItem_OnMouseDoubleClick(object _Sender, MouseButtonEventArgs _E)
        {
            LibraryItem selectedItem = ((ListViewItem)_Sender).DataContext as LibraryItem;
            if (selectedItem != null)
            {
                if (!selectedItem.IsReadOnly)
                {
                    // The clone is edited, so cancelling the dialog leaves the original unchanged.
                    LibraryItem editedItem = (LibraryItem) selectedItem.Clone();

                    var dialog = new EditLibraryOperationWindow();
                    dialog.Document = Document;
                    dialog.LibraryItem = editedItem;
                    dialog.Owner = Application.Current.MainWindow;

                    if (dialog.ShowDialog() == true)
                    {
                        // On OK the original is removed, the clone's Xml is regenerated from its
                        // edited operation, and the clone is added and selected.
                        Library.Remove(selectedItem);
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(LibraryOperation));
                        using (StringWriter stringWriter = new StringWriter())
                        {
                            xmlSerializer.Serialize(stringWriter, editedItem.LibraryOperation);
                            editedItem.Xml = stringWriter.ToString();
                        }

                        Library.Add(editedItem);
                        SelectedLibraryGroup.SelectedItem = editedItem;
                    }
                }
            }
        }
        #endregion MouseEvents

        /// <summary>
        /// Each read creates a new ActionCommand. A parameter that is not a LibraryItem becomes
        /// null and the command does nothing.
        /// </summary>
        public ICommand DeleteCommand
        {
            get { return new ActionCommand(_LibraryItemObject => { DeleteItem(_LibraryItemObject as LibraryItem); }); }
        }

        private void DeleteItem(LibraryItem _LibraryItem)
        {
            if (_LibraryItem != null)
            {
                // The index matters only when the deleted item is the selected one. Otherwise it
                // stays 0 and the selection is left alone.
                bool isSelectedItem = _LibraryItem == SelectedLibraryGroup.SelectedItem;

                var index = isSelectedItem ? SelectedLibraryGroup.Items.IndexOf(SelectedLibraryGroup.SelectedItem) : 0;

                if (ShowMessageBoxOperationDelete(_LibraryItem))
                {
                    if (isSelectedItem)
                    {
                        if (SelectedLibraryGroup.Items.Count > index)
                        {
                            SelectedLibraryGroup.SelectedItem = SelectedLibraryGroup.Items[index];
                        }
                        else if (SelectedLibraryGroup.Items.Count > 0)
                        {
                            SelectedLibraryGroup.SelectedItem = SelectedLibraryGroup.Items[SelectedLibraryGroup.Items.Count - 1];
                        }
                        else
                        {
                            SelectedLibraryGroup.SelectedItem = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each read creates a new command that exports the LibraryItem passed as its parameter.
        /// </summary>
        public ICommand ExportCommand
        {
            get { return new ActionCommand(_LibraryItemObject => { ExportItemsToFile(_LibraryItemObject as LibraryItem); }); }
        }

        private void ExportItemsToFile(LibraryItem _LibraryItem)
        {
            if (_LibraryItem != null)
            {
                SaveFileDialog fileDialog = new SaveFileDialog();

                fileDialog.Filter = Tisis.Lang.Instance.GetString("TISIS Operationen") + "|*" + FileExtensions.ExtensionFileExternalise;
                // This changes the process-wide current directory to the user's Documents folder
                // before the dialog opens.
                Environment.CurrentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                // The FileName tag, set by ImportCommand, pre-fills the dialog.
                if (!string.IsNullOrEmpty(_LibraryItem.Tags.GetTagValue("FileName")))
                {
                    fileDialog.FileName = _LibraryItem.Tags.GetTagValue("FileName");
                }

                bool? result = fileDialog.ShowDialog();

                if (result == true)
                {
                    // The whole LibraryItem is serialized, which is the same type that
                    // ImportCommand deserializes.
                    var xmlSerializer = new XmlSerializer(typeof(LibraryItem));
                    try
                    {
                        using (var writer = new StreamWriter(fileDialog.OpenFile()))
                        {
                            xmlSerializer.Serialize(writer, _LibraryItem);
                        }
                    }
                    catch (Exception _Exc)
                    {
                        // A write failure shows the full exception text.
                        MessageBox.Show(_Exc.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Imports files into the storage of a group passed as the parameter. Other parameters, and
        /// groups that are not in AddMode, are ignored.
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return new ActionCommand(_LibraryItemObject =>
                {
                    LibraryItemGroup<LibraryOperation> storageGroup = _LibraryItemObject as LibraryItemGroup<LibraryOperation>;

                    if (storageGroup != null)
                    {
                        if (storageGroup.AddMode)
                        {
                            OpenFileDialog fileDialog = new OpenFileDialog();
                            fileDialog.Filter = Tisis.Lang.Instance.GetString("TISIS Operationen") + "|*" + FileExtensions.ExtensionFileExternalise;

                            fileDialog.Multiselect = true;

                            bool? result = fileDialog.ShowDialog();

                            if (result == true)
                            {
                                var xmlSerializer = new XmlSerializer(typeof(LibraryItem));

                                foreach (string fileName in fileDialog.FileNames)
                                {
                                    // Each file has its own try, so one failing file does not stop
                                    // the rest.
                                    try
                                    {
                                        LibraryItem libraryItem = null;

                                        using (StreamReader streamReader = new StreamReader(fileName))
                                        {
                                            libraryItem = (LibraryItem)xmlSerializer.Deserialize(streamReader);
                                        }

                                        if (libraryItem != null)
                                        {
                                            // Records the file name without its directory so a
                                            // later export can propose it.
                                            libraryItem.Tags.SetTagValue("FileName", Path.GetFileName(fileName));

                                            // The item is not added to Library here. It is written
                                            // as a file into the storage's folder under a new Guid
                                            // name, so importing the same file twice creates two
                                            // files.
                                            string libraryStoragePath = storageGroup.Storage.FullStoragePath;

                                            Guid libraryStorageItemGuid = Guid.NewGuid();
                                            using (StreamWriter streamWriter = new StreamWriter(Path.Combine(libraryStoragePath, libraryStorageItemGuid.ToString() + FileExtensions.ExtensionFileOperation)))
                                            {
                                                xmlSerializer.Serialize(streamWriter, libraryItem);
                                            }
                                        }
                                    }
                                    catch (Exception _Exception)
                                    {
                                        MessageBox.Show(_Exception.ToString(), Tisis.Lang.Instance.GetString("libraryImportCopyOperationFailed") + " " + fileName, MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Appends a new storage entry to the document's library settings if the dialog is
        /// confirmed. This requires Document to be set.
        /// </summary>
        private void AddLibraryOnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog starts with an empty name and the configured library storage directory.
            LibraryStorageSettingDialog dialog = new LibraryStorageSettingDialog("", PathConfigurations.Instance.GetDirectory(EnumConfigurationPath.LibraryStorage));

            if (dialog.ShowDialog() == true)
            {
                LibraryStorageSettings settings = new LibraryStorageSettings();
                settings.PathLibraryStorage = dialog.LibaryStorage;
                settings.LibraryStorageName = dialog.LibraryStorageName;
                Document.ProgramSettings.Configuration.LibrarySettings.LibraryStorages.Add(settings);
            }
        }

        /// <summary>
        /// The casts rely on SelectedMachines and SelectedOperationTypes still holding the
        /// ObservableCollections created in the constructor.
        /// </summary>
        public void Dispose()
        {
            if (Library != null)
            {
                Library.LibraryStorages.CollectionChanged -= LibraryStorages_CollectionChanged;
            }
            ((ObservableCollection<EnumMachineType>) SelectedMachines).CollectionChanged -= selectedMachines_CollectionChanged;
            ((ObservableCollection<EnumOperationIcon>) SelectedOperationTypes).CollectionChanged -= selectedToolTypes_CollectionChanged;

            // The search group is disposed separately because it is not part of Groups.
            _searchGroup?.Dispose();

            foreach (var library_item_group in Groups)
            {
                library_item_group?.Dispose();
            }
        }

        /// <summary>
        /// PropertyChanged will raised for all Properties in this Class.
        /// </summary>
        /// <param name="_PropertyName">Name of changed Property !Optional</param>

        #region INotifyPropertyChanged Member

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name. Copying the handler to a local
        /// keeps it from changing between the null check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
