/*
 * Holds the state shared by the tool system groups of one tool holder view: the list of groups,
 * which group and which drawn rectangle are currently selected, and a read-only flag. Groups and
 * rectangles keep a reference back to this object, and a rectangle writes itself into the selected
 * rectangle when its selectable becomes selected.
 */
using ArticleEditor.Model.ToolSystem;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ArticleEditor.ViewModels.ToolSystem
{
	public class ToolSystemGroupsContainerViewModel : INotifyPropertyChanged
	{
		private ObservableCollection<ToolSystemGroupViewModel> _ToolSystemGroupViewModels;
		/// <summary>
		/// Set to a rectangle when it becomes selected and cleared only by that same rectangle, so
		/// it holds the most recently selected one or null.
		/// </summary>
		private ToolSystemRectangleViewModel _SelectedToolSystemRectangleViewModel;
		private ToolSystemGroupViewModel _SelectedToolSystemGroupViewModel;
		private bool _IsReadOnly;

		public ToolSystemGroupsContainerViewModel()
		{
			_ToolSystemGroupViewModels = new ObservableCollection<ToolSystemGroupViewModel>();
		}

		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public ObservableCollection<ToolSystemGroupViewModel> ToolSystemGroupViewModels
		{
			get { return _ToolSystemGroupViewModels; }
			set
			{
				_ToolSystemGroupViewModels = value;
				OnPropertyChanged();
			}
		}

		public ToolSystemRectangleViewModel SelectedToolSystemRectangleViewModel
		{
			get { return _SelectedToolSystemRectangleViewModel; }
			set
			{
				_SelectedToolSystemRectangleViewModel = value;
				OnPropertyChanged();
			}
		}

		public ToolSystemGroupViewModel SelectedToolSystemGroupViewModel
		{
			get { return _SelectedToolSystemGroupViewModel; }
			set
			{
				_SelectedToolSystemGroupViewModel = value;
				OnPropertyChanged();
			}
		}

		public bool IsReadOnly
		{
			get { return _IsReadOnly; }
			set
			{
				_IsReadOnly = value; 
				OnPropertyChanged();
			}
		}
	}
}
