/*
 * Describes one clickable rectangle drawn over a tool system image: its position and size, a
 * label, the fixation point it stands for, the shared container and a context menu. Its Selected
 * state lives in the fixation point. This object mirrors each change of it into the container's
 * selected rectangle and into its own PropertyChanged.
 */
using ArticleEditor.Model.ToolSystem;
using ArticleEditor.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace ArticleEditor.ViewModels.ToolSystem
{
	public class ToolSystemRectangleViewModel : INotifyPropertyChanged
	{
		private int _X;
		private int _Y;
		private int _Width;
		private int _Height;
		private string _Label;
		private IToolSystemSelectable _ToolSystemSelectable;
		private ToolSystemGroupsContainerViewModel _ToolSystemGroupsContainerViewModel;
		private ContextMenu _ContextMenu;

		public ToolSystemRectangleViewModel(int _X = 0, int _Y = 0, int _Width = 0, int _Height = 0, string _Label = "", IToolSystemSelectable _ToolSystemSelectable = null, ToolSystemGroupsContainerViewModel _ToolSystemGroupsContainerViewModel = null)
		{
			this._X = _X;
			this._Y = _Y;
			this._Width = _Width;
			this._Height = _Height;
			this._Label = _Label;
			this._ToolSystemSelectable = _ToolSystemSelectable;
			this._ToolSystemGroupsContainerViewModel = _ToolSystemGroupsContainerViewModel;

			// Relays the selectable's own Selected changes, so a selection made elsewhere also
			// updates the container and any binding to this rectangle's Selected.
			this._ToolSystemSelectable.PropertyChanged += (s, p) =>
			{
				if (p.PropertyName == nameof(Selected))
				{
					RectangleSelected();
					OnPropertyChanged(nameof(Selected));
				}
			};
		}

		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Selecting makes this the container's selected rectangle. Deselecting clears it only if
		/// this one holds it, so after A and then B are selected, deselecting A leaves B in place.
		/// </summary>
		private void RectangleSelected()
		{
			if (Selected)
			{
				ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel = this;
			}
			else
			{
				if (ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel == this)
				{
					ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel = null;
				}
			}
		}

		public int X
		{
			get { return _X; }
			set
			{
				_X = value;
				OnPropertyChanged();
			}
		}

		public int Y
		{
			get { return _Y; }
			set
			{
				_Y = value;
				OnPropertyChanged();
			}
		}

		public int Width
		{
			get { return _Width; }
			set
			{
				_Width = value;
				OnPropertyChanged();
			}
		}

		public int Height
		{
			get { return _Height; }
			set
			{
				_Height = value;
				OnPropertyChanged();
			}
		}

		public string Label
		{
			get { return _Label; }
			set
			{
				_Label = value;
				OnPropertyChanged();
			}
		}

		public IToolSystemSelectable ToolSystemSelectable
		{
			get { return _ToolSystemSelectable; }
			set
			{
				_ToolSystemSelectable = value;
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

		public bool Selected
		{
			// With no selectable, the rectangle reads as unselected.
			get { return ToolSystemSelectable != null ? ToolSystemSelectable.Selected : false; }
			set
			{
				// The setter syncs the container and raises its own notification. The
				// constructor's handler may repeat this if the selectable raises its own change,
				// and doing it twice ends in the same state because RectangleSelected only assigns
				// this or clears it.
				if (ToolSystemSelectable != null)
					ToolSystemSelectable.Selected = value;
				RectangleSelected();
				OnPropertyChanged();
			}
		}

		public ContextMenu ContextMenu
		{
			get { return _ContextMenu; }
			set
			{
				_ContextMenu = value;
				OnPropertyChanged();
			}
		}
	}
}
