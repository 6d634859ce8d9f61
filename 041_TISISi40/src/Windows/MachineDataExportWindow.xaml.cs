/*
 * Modal dialog that collects a machine, a date range, a metrics interval and an output path for a
 * data export, keeping all values in its DataExportView child rather than in fields. Each property
 * forwards to that view and raises PropertyChanged on the window. MainWindow reads Canceled after
 * ShowDialog and, if it is false, reads the remaining values.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common.Controls;

namespace TISIS.i40.Windows
{
	using System;

	using TISIS.i40.ViewModel;

	/// <summary>
	/// Interaction logic for MachineDataExportWindow.xaml
	/// </summary>
	public partial class MachineDataExportWindow : TISISWindow, INotifyPropertyChanged
	{
		#region Ctors

		public MachineDataExportWindow()
		{
			InitializeComponent();
			// The default range is one full day: opened at any time today, DateFrom is today 00:00
			// and DateTo is tomorrow 00:00.
			this.DateFrom = DateTime.Today;
			this.DateTo = DateTime.Today.AddDays(1);
			// Starts as true, so unless the view sets it to false, the caller treats the dialog as
			// canceled.
			this.Canceled = true;
		}

		#endregion 

		#region Public Properties

		public MachineListViewModel MachineListViewModel
		{
			get { return this.DataExportView.MachineListViewModel;}
			set
			{
				this.DataExportView.MachineListViewModel = value;
				this.OnPropertyChanged();
			}
		}

		public bool Canceled
		{
			get { return this.DataExportView.Canceled; }
			set
			{
				this.DataExportView.Canceled = value;
				this.OnPropertyChanged();
			}
		}

		public DateTime DateFrom
		{
			get { return this.DataExportView.DateFrom; }
			set
			{
				this.DataExportView.DateFrom = value;
				this.OnPropertyChanged();
			}
		}

		public DateTime DateTo
		{
			get { return this.DataExportView.DateTo; }
			set
			{
				this.DataExportView.DateTo = value;
				this.OnPropertyChanged();
			}
		}

		public string OutputFilePath
		{
			get { return this.DataExportView.OutputFilePath; }
			set
			{
				this.DataExportView.OutputFilePath = value;
				this.OnPropertyChanged();
			}
		}

		public MachineViewModel SelectedMachineViewModel
		{
			get { return this.DataExportView.SelectedMachineViewModel; }
			set
			{
				this.DataExportView.SelectedMachineViewModel = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Read by MainWindow as a number of seconds through TimeSpan.FromSeconds when writing the
		/// export.
		/// </summary>
		public int MetricsInterval
		{
			get { return this.DataExportView.MetricsInterval; }
			set
			{
				this.DataExportView.MetricsInterval = value;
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
