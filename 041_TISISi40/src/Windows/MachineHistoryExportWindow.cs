/*
 * Modal dialog that collects a machine, a date range and an output path for a history export;
 * every property is stored in the HistoryExportView child and only forwarded here, with
 * PropertyChanged raised on the window. After ShowDialog, MainWindow checks Canceled and, if it is
 * false, uses SelectedMachineViewModel, DateFrom, DateTo and OutputFilePath.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.Controls;

namespace TISIS.i40.Windows
{
	using System;

	using TISIS.i40.ViewModel;

	/// <summary>
	/// Interaction logic for MachineHistoryExportWindow.xaml
	/// </summary>
	public partial class MachineHistoryExportWindow : TISISWindow, INotifyPropertyChanged
	{
		#region Ctors

		public MachineHistoryExportWindow()
		{
			InitializeComponent();
			// Defaults to the current day: DateFrom is today at 00:00 and DateTo is the following
			// 00:00.
			this.DateFrom = DateTime.Today;
			this.DateTo = DateTime.Today.AddDays(1);
			// True by default, so the caller skips the export unless the view clears it.
			this.Canceled = true;
		}

		#endregion 

		#region Public Properties

		public MachineListViewModel MachineListViewModel
		{
			get { return this.HistoryExportView.MachineListViewModel;}
			set
			{
				this.HistoryExportView.MachineListViewModel = value;
				this.OnPropertyChanged();
			}
		}

		public bool Canceled
		{
			get { return this.HistoryExportView.Canceled; }
			set
			{
				this.HistoryExportView.Canceled = value;
				this.OnPropertyChanged();
			}
		}

		public DateTime DateFrom
		{
			get { return this.HistoryExportView.DateFrom; }
			set
			{
				this.HistoryExportView.DateFrom = value;
				this.OnPropertyChanged();
			}
		}

		public DateTime DateTo
		{
			get { return this.HistoryExportView.DateTo; }
			set
			{
				this.HistoryExportView.DateTo = value;
				this.OnPropertyChanged();
			}
		}

		public string OutputFilePath
		{
			get { return this.HistoryExportView.OutputFilePath; }
			set
			{
				this.HistoryExportView.OutputFilePath = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Must be non-null when Canceled is false, because MainWindow dereferences it for the
		/// machine name and the history.
		/// </summary>
		public MachineViewModel SelectedMachineViewModel
		{
			get { return this.HistoryExportView.SelectedMachineViewModel; }
			set
			{
				this.HistoryExportView.SelectedMachineViewModel = value;
				this.OnPropertyChanged();
			}
		}

		#endregion

		#region INotifyPropertyChanged
		/// <inheritdoc />
		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion
	}
}
