/*
 * Represents one display group of tool systems for the editor's bindings: a group number, the
 * container that owns the group, and the tool system view models shown in it. Every setter stores
 * the value and raises PropertyChanged, named after the property through CallerMemberName.
 */
using ArticleEditor.Model.ToolSystem;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ArticleEditor.ViewModels.ToolSystem
{
	public class ToolSystemGroupViewModel : INotifyPropertyChanged
	{
		private ObservableCollection<ToolSystemViewModel> _ToolSystemViewModels;
		private ToolSystemGroupsContainerViewModel _ToolSystemGroupsContainerViewModel;
		private int _GroupId;

		/// <summary>
		/// Both arguments are optional, so a group can be built with id 0 and no container. The
		/// list always starts empty and is filled afterwards, as the factory does.
		/// </summary>
		public ToolSystemGroupViewModel(int _GroupId = 0, ToolSystemGroupsContainerViewModel _ToolSystemGroupsContainerViewModel = null)
		{
			this._GroupId = _GroupId;
			this._ToolSystemGroupsContainerViewModel = _ToolSystemGroupsContainerViewModel;
			_ToolSystemViewModels = new ObservableCollection<ToolSystemViewModel>();
		}

		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public ObservableCollection<ToolSystemViewModel> ToolSystemViewModels
		{
			get { return _ToolSystemViewModels; }
			set
			{
				_ToolSystemViewModels = value;
				OnPropertyChanged();
			}
		}

		public ToolSystemGroupsContainerViewModel ToolSystemGroupsContainerViewModel
		{
			get { return _ToolSystemGroupsContainerViewModel; }
			set
			{
				_ToolSystemGroupsContainerViewModel = value;
				OnPropertyChanged();
			}
		}

		public int GroupId
		{
			get { return _GroupId; }
			set
			{
				_GroupId = value; 
				OnPropertyChanged();
			}
		}
	}
}
