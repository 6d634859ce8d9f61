/*
 * A WPF control that lists the active channel's sub-programs and offers import, export, create,
 * duplicate, delete, sorting and path visibility toggles. Assigning MainViewModel pulls the
 * SubProgramManager from the active channel and rebuilds PathInfo, one entry per sub-program
 * number. The list is shown through the "subProgramsSource" CollectionViewSource, and
 * SelectedSubPrograms mirrors the list view's selection. After each change to the manager, the
 * handlers reload it, rebuild PathInfo, refresh the view and raise change notifications so that
 * bindings pick up the new state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MindFusion.Drawing.Wpf;

using Obnotec.TISIS.CAM.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Controls.SubProgramManagement {
	/// <summary>
	/// View for managing the macro calling path
	/// </summary>
	public partial class SubProgramManagementControl : UserControl, INotifyPropertyChanged {

        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(SubProgramManagementControl), new PropertyMetadata(null, OnMainViewModelPropertyChangedCallback));

		public MainViewModel MainViewModel
		{
		    get { return (MainViewModel) GetValue(MainViewModelProperty);}
		    set { SetValue(MainViewModelProperty, value);}
		}

	    /// <summary>
	    /// Runs on every MainViewModel assignment, including null; the manager is then null and
	    /// the path list is left empty.
	    /// </summary>
	    private static void OnMainViewModelPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E) {
		    var me = _D as SubProgramManagementControl;
		    if (me != null) {
		        me.SubProgramManager = me.MainViewModel?.ActiveChannelData?.SubProgramManager;
		        me.UpdatePathInfo();

		        me.OnPropertyChanged(nameof(MainViewModel));
		    }
		}

        /// <summary>
        /// Dispatcher.Invoke runs the refresh synchronously on the control's UI thread, so a
        /// property change raised on another thread still touches the view on the correct thread.
        /// </summary>
        private void ActiveChannelDataOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E) {
            Dispatcher.Invoke(UpdateSubProgramsFilter);
        }

        private CollectionViewSource subProgramsSource;
        /// <summary>
        /// Looked up in the control's resources on first access and cached, so InitializeComponent
        /// must already have run. If the resource is not a CollectionViewSource, the property is
        /// null and callers skip the refresh.
        /// </summary>
        public CollectionViewSource SubProgramsSource => subProgramsSource ?? (subProgramsSource = FindResource(@"subProgramsSource") as CollectionViewSource);

        /// <summary>
        /// Passes through to the manager's collection, so it is null while no manager is set.
        /// </summary>
        public ObservableCollection<SubProgram> SubPrograms => SubProgramManager?.SubPrograms;

		private ObservableCollection<SubProgram> selectedSubPrograms;
		public ObservableCollection<SubProgram> SelectedSubPrograms
		{
			get { return selectedSubPrograms; }
			set { selectedSubPrograms = value; }
		}

        /// <summary>
        /// Item1 is a sub-program number and Item2 its path visibility flag. Tuples are immutable,
        /// so a flag change replaces the whole entry.
        /// </summary>
        private ObservableCollection<Tuple<int, bool>> pathInfo;
	    public ObservableCollection<Tuple<int, bool>> PathInfo {
	        get { return pathInfo; }
	        set { pathInfo = value; }
	    }

        public SubProgramManager SubProgramManager { get; set; }

        public SubProgramManagementControl() {
			// Both collections are created before InitializeComponent so that XAML bindings find
			// non-null collections.
			SelectedSubPrograms = new ObservableCollection<SubProgram>();
			PathInfo = new ObservableCollection<Tuple<int, bool>>();

            InitializeComponent();
		}

		public bool IsSubProgramSelected {
			// Also used by the Unchecked path: a selection alone is not enough, and the current
			// user also needs the EditSubProgram right.
			get { return (SelectedSubPrograms.Count > 0) && Util.HasRight(UserRightsManager.Instance.CurrentUser, UserRightsEnum.EditSubProgram); }
		}

		private string searchText;
		public string SearchText
		{
			get => searchText;

			set
			{
				searchText = value;
				OnPropertyChanged();
				// Refreshing the view makes it re-run filtering and sorting against the new text.
				UpdateSubProgramsFilter();
			}
		}

        /// <summary>
        /// Rebuilds the list with one entry per distinct sub-program number, keeping the first
        /// seen; the visibility flag is read fresh from MacroPathVisibilityManager each time.
        /// With no SubPrograms collection the list is left empty.
        /// </summary>
        private void UpdatePathInfo() {
			PathInfo.Clear();
            if (SubPrograms == null) {
                return;
            }
            foreach (var subProgram in SubPrograms) {
				// A linear scan per item; for example, numbers 5, 7 and 5 give two entries, 5 and
				// 7.
				if (PathInfo.Any(item => item.Item1 == subProgram.Number)) {
					continue;
				}
                PathInfo.Add(new Tuple<int, bool>(subProgram.Number, MacroPathVisibilityManager.GetIsMacroPathVisible(subProgram.Number)));
			}
		}

	    private void UpdateSubProgramsFilter() {
            if (SubProgramsSource != null) {
                // Refresh re-applies the current filter and SortDescriptions. Raising SubPrograms
                // afterwards makes bindings re-read the manager's collection, which may be a new
                // instance after a reload.
                SubProgramsSource.View.Refresh();
            }
			
			OnPropertyChanged(nameof(SubPrograms));
		}

        private void SubProgram_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E) {
            // Both added and removed items are applied, so the collection tracks SelectAll,
            // clearing the selection and single clicks alike.
            if (_E.AddedItems != null) {
			    foreach (SubProgram item in _E.AddedItems) {
				    SelectedSubPrograms.Add(item);
                }
            }

            if (_E.RemovedItems != null) {
                foreach (SubProgram item in _E.RemovedItems) {
                    SelectedSubPrograms.Remove(item);
                }
            }

		    // Raised on every selection change, because IsSubProgramSelected is computed and has
		    // no setter that would notify.
		    OnPropertyChanged(nameof(IsSubProgramSelected));
		}

		private void ImportProgramMacroButton_OnClick(object _Sender, RoutedEventArgs _E) {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Filter = SubProgramEditorDocument.EXTENSION_FILTER_MACRO;
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

		    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
			    // After an import the manager is reloaded before PathInfo is rebuilt, so new
			    // numbers appear in both the list and the path list.
			    SubProgramManager.ImportProgramMacro(openFileDialog.FileName);

                SubProgramManager.ReloadSubPrograms(SubProgramManager);

                UpdatePathInfo();
                UpdateSubProgramsFilter();
            }
        }

        private void ExportProgramMacroButton_OnClick(object _Sender, RoutedEventArgs _E) {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.AddExtension = true;
			saveFileDialog.Filter = SubProgramEditorDocument.EXTENSION_FILTER_MACRO;
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (SelectedSubPrograms.Count > 0) {
                // The suggested file name comes from the first selected sub-program; with nothing
                // selected the dialog starts with an empty name.
                saveFileDialog.FileName = SubProgramManager.GetExportedFileName(SelectedSubPrograms[0].Number);
			}

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                var success = SubProgramManager.ExportProgramMacro(SelectedSubPrograms, saveFileDialog.FileName);
            }
        }

		private void ButtonNewSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
		{
		    var inputProgramNumber = Dialogs.DialogInput.Show(MainWindow.Instance.Window, Obnotec.TISIS.Properties.Resources.TITLE_NEW_SUBPROGRAM, Obnotec.TISIS.Properties.Resources.QUESTION_NEW_SUBPROGRAM, SubProgramManager.DefaultName);
		    // The actions below run only if the entered text passes IsNumericOrEmpty. The manager
		    // is reloaded and the lists refreshed before the editor document is opened with that
		    // input.
		    if (inputProgramNumber.IsNumericOrEmpty()) {
                SubProgramManager.ReloadSubPrograms(SubProgramManager);
                UpdatePathInfo();
                UpdateSubProgramsFilter();

				OnPropertyChanged(nameof(MainViewModel));

			    var subProgramDocument = new SubProgramEditorDocument();
			    subProgramDocument.SubProgramManager = (MainViewModel.ActiveChannelData.SubProgramManager);
			    // The document is handed to the view model only if OpenInTISIS reports success.
			    if (subProgramDocument.OpenInTISIS(inputProgramNumber, Obnotec.DNCLib.EnumMachineType.Lathe, false, false)) {
                    var unused = MainViewModel.OpenDocument(subProgramDocument);
                }
			}
		}

	    private void MacroItemOnMouseDoubleClick(object _Sender, MouseButtonEventArgs _E) {
		    // Double-click editing needs the same EditSubProgram right that enables the other edit
		    // actions.
		    if (!Util.HasRight(UserRightsManager.Instance.CurrentUser, UserRightsEnum.EditSubProgram)) {
			    return;
		    }

            var item = _Sender as ListViewItem;
            if (item == null) {
			    return;
		    }

            // Only list items whose content is a SubProgram open an editor. Other senders or
            // content are ignored.
            if (item.Content is SubProgram subProgram) {
			    var subProgramDocument = new SubProgramEditorDocument();
			    subProgramDocument.SubProgramManager = (MainViewModel.ActiveChannelData.SubProgramManager);
                if (subProgramDocument.OpenInTISIS(subProgram.Number, Obnotec.DNCLib.EnumMachineType.Lathe, false, false)) {
					var unused = MainViewModel.OpenDocument(subProgramDocument);
				}
			}
		}

		private void DuplicateProgramMacro_OnClick(object _Sender, RoutedEventArgs _E) {
            if (SelectedSubPrograms.Count > 0) {
		        // Each selected number is duplicated first; the list is then reloaded and
		        // refreshed once.
		        foreach (var item in SelectedSubPrograms) {
		            SubProgramManager.Duplicate(SubProgramManager, item.Number);
				}

			    SubProgramManager.ReloadSubPrograms(SubProgramManager);
			    UpdatePathInfo();
			    UpdateSubProgramsFilter();
			    OnPropertyChanged(nameof(MainViewModel));
			}
        }

        private void DeleteProgramMacroButton_OnClick(object _Sender, RoutedEventArgs _E) {
            if (SelectedSubPrograms.Count == 0)
            {
                return;
            }

            var result = MessageBox.Show(
		        $"{Obnotec.TISIS.Properties.Resources.QUESTION_DELETE_SUB_PROGRAM}\r\n{string.Join(@", ", SelectedSubPrograms.Select(subProgram => subProgram.Number))}",
				Obnotec.TISIS.Properties.Resources.TITLE_DELETE_SUBPROGRAM, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
            if (result == MessageBoxResult.No) { //noting to do, if No
                return;
            }

		    // The index advances only when a delete fails, because a successful RemoveAt shifts
		    // the next item into slot i. For selection [10, 20, 30] where deleting 20 fails: 10 is
		    // removed at i=0, 20 fails so i becomes 1, and 30 is removed. Only 20 stays selected.
		    for (var i = 0; i < SelectedSubPrograms.Count;) {
		        if (SubProgramManager.Delete(SubProgramManager, SelectedSubPrograms[i])) {
		            SelectedSubPrograms.RemoveAt(i);
                }
		        else {
		            i++;
                }
		    }
            
			SubProgramManager.ReloadSubPrograms(SubProgramManager);
			UpdatePathInfo();
			UpdateSubProgramsFilter();
			OnPropertyChanged(nameof(MainViewModel));
        }

		private void PathVisibilityToggleButton_OnChecked(object _Sender, RoutedEventArgs _E) {
			var frameworkElement = _Sender as FrameworkElement;
			if (frameworkElement == null) {
				return;
			}

			// Each toggle button's DataContext is the PathInfo tuple it displays; anything else is
			// ignored.
			var pathInfoItem = frameworkElement.DataContext as Tuple<int, bool>;
			if (pathInfoItem == null) {
				return;
			}

			UpdatePathInfo(pathInfoItem, true);
		}

		private void PathVisibilityToggleButton_OnUnchecked(object _Sender, RoutedEventArgs _E) {
			var frameworkElement = _Sender as FrameworkElement;
			if (frameworkElement == null) {
				return;
			}

			var pathInfoItem = frameworkElement.DataContext as Tuple<int, bool>;
			if (pathInfoItem == null) {
				return;
			}

			UpdatePathInfo(pathInfoItem, false);
		}

		private void UpdatePathInfo(Tuple<int, bool> _PathInfoItem, bool _PathInfo) {
			// IndexOf relies on Tuple's value equality, so it finds the entry with the same number
			// and flag. Because UpdatePathInfo keeps numbers unique, that entry is the one the
			// button shows.
			var index = PathInfo.IndexOf(_PathInfoItem);
			// Replacing the entry by index raises a Replace notification, which updates the bound
			// template.
			PathInfo[index] = new Tuple<int, bool>(_PathInfoItem.Item1, _PathInfo);
			UpdateSubProgramsFilter();
		}

		/// <summary>
		/// Together these hold the header last sorted and its direction, so that repeated clicks
		/// can toggle between ascending and descending.
		/// </summary>
		private GridViewColumnHeader sortColumn;
		private ListSortDirection sortDir;
		private void GridViewColumnHeader_OnClick(object _Sender, RoutedEventArgs _E) {
			var header = _E.OriginalSource as GridViewColumnHeader;
			if (header == null || header.Role == GridViewColumnHeaderRole.Padding) {
				return;
			}

			ListSortDirection direction;
			// A new column always starts ascending, and the same column alternates. For example,
			// clicking Number twice gives ascending and then descending, and clicking another
			// column then gives ascending again.
			if (header != sortColumn) {
				direction = ListSortDirection.Ascending;
			}
			else if (sortDir == ListSortDirection.Ascending) {
				direction = ListSortDirection.Descending;
			}
			else {
				direction = ListSortDirection.Ascending;
			}

			var binding = header.Column.DisplayMemberBinding as System.Windows.Data.Binding;
			// The sort key is the column's DisplayMemberBinding path. If there is none, the header
			// text is used as the property name, and columns with neither are not sortable.
			var messageByName = binding?.Path.Path;
			if (messageByName == null) {
				messageByName = header.Column.Header as string;
			}

			if (string.IsNullOrEmpty(messageByName)) {
				return;
			}

			UpdateSortCol(messageByName, direction);
			if (direction == ListSortDirection.Ascending) {
				header.Column.HeaderTemplate = FindResource(@"arrowUp") as DataTemplate;
			}
			else {
				header.Column.HeaderTemplate = FindResource(@"arrowDown") as DataTemplate;
			}

			// The previous column's arrow is reset so that only the active sort column shows a
			// direction.
			if (sortColumn != null && sortColumn != header) {
				sortColumn.Column.HeaderTemplate = FindResource(@"arrowDefault") as DataTemplate;
			}

			sortColumn = header;
			sortDir = direction;
		}

		private void UpdateSortCol(string _SortBy, ListSortDirection _Direction) {
			var dataView = SubProgramsSource;
			if (dataView == null) {
				return;
			}

			// Clearing first keeps a single sort key, so a new column replaces the old ordering
			// instead of adding a secondary sort.
			dataView.View.SortDescriptions.Clear();
			var sd = new SortDescription(_SortBy, _Direction);
			dataView.View.SortDescriptions.Add(sd);

			UpdateSubProgramsFilter();
		}

		private void SelectAllButton_OnClick(object _Sender, RoutedEventArgs _E) {
			// Selection changes made here reach SelectedSubPrograms through the SelectionChanged
			// handler.
			MacroListView.SelectAll();
		}

		private void ClearSelectionButton_OnClick(object _Sender, RoutedEventArgs _E) {
			MacroListView.SelectedItems.Clear();
		}

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion

        private void MacroPathView_OnLoaded(object _Sender, RoutedEventArgs _E) {
            // Refreshes once the view is loaded, so that any filter or sort set before load is
            // applied.
            Dispatcher.Invoke(UpdateSubProgramsFilter);
        }

    }
}
