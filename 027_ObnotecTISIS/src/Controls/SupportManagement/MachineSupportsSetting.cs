/*
 * Pairs a machine type with an observable list of support settings and raises PropertyChanged
 * whenever either property is assigned, so bound views can refresh.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Controls.SupportManagement
{
	public class MachineSupportsSetting : INotifyPropertyChanged
	{
		private EnumMachineType _machineType;
		private ObservableCollection<SupportSettings> _supports;

		public MachineSupportsSetting()
		{
			// Starts with an empty collection so Supports is never null after construction.
			Supports = new ObservableCollection<SupportSettings>();
		}

		#region Properties

		public EnumMachineType MachineType
		{
			get { return _machineType; }
			set
			{
				_machineType = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<SupportSettings> Supports
		{
			get { return _supports; }
			set
			{
				_supports = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so the setters pass no argument.
		/// </summary>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
		{
			// The handler is copied to a local so an unsubscribe between the null check and the
			// call cannot cause a null reference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion

	}
}
