using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Windows
{
	/// <summary>
	/// Interaction logic for MachineHistoryWindow.xaml
	/// </summary>
	public partial class MachineHistoryWindow : INotifyPropertyChanged
	{
		#region Variables

		TRIMachine m_TRIMachine;

		#endregion

		/// <summary>
		/// Initialises a new instance of the MachineHistoryWindow class.
		/// </summary>
		public MachineHistoryWindow()
		{
			InitializeComponent();
		}

		#region Page

		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Gets or sets the TRIMachine.
		/// </summary>
		public TRIMachine TRIMachine
		{
			get
			{
				return m_TRIMachine;
			}
			set
			{
				// The handler is detached from the previous machine first so a replaced machine no
				// longer updates this window's title.
				if (m_TRIMachine != null)
				{
					m_TRIMachine.PropertyChanged -= TRIMachineOnPropertyChanged;
				}

				m_TRIMachine = value;
				if (m_TRIMachine != null)
				{
					m_TRIMachine.PropertyChanged += TRIMachineOnPropertyChanged;
				}
				OnPropertyChanged(nameof(TRIMachine));
			}
		}
		
		private void TRIMachineOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			// The machine may raise PropertyChanged off the UI thread, so the title update is
			// queued on the dispatcher at Background priority rather than set directly.
			Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(() =>
			{
				// The title is rebuilt on any machine property change, not only a name change; it
				// reads m_TRIMachine when the queued action runs, so a machine swapped in
				// meanwhile supplies the name.
				Title = string.Format(LocalizationManager.GetLocalizedString("MachineHistoryWindow.Title", false), m_TRIMachine.DiscoveryMachineName);
			}));
		}

		/// <summary>
		/// Called to notify property changed in viewmodel.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion // Page
	}
}
