/*
 * Main application window whose DataContext is the MainViewModel; it handles the routed menu
 * commands for data export, history export, settings, about and help. Both export handlers open a
 * modal parameter dialog, stop if it was canceled, show a MahApps progress dialog while data is
 * fetched and written to the chosen file, and show a localized error message if anything in the
 * try block throws. Closing the window disposes the MainViewModel.
 */
namespace TISIS.i40.Windows
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Input;

	using TISIS.i40.ViewModel;
	using TISIS.i40.ViewModel.Writers;

	using MahApps.Metro.Controls.Dialogs;
	using Obnotec.TISIS.Common;
	using Obnotec.TISIS.Common.Controls;
	using Obnotec.TISIS.Localization;
	using Obnotec.TISIS.Services.SolroTro;
	using SolroTro.OEE.DataModel.Entities;
	using System.Collections.Generic;

	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : TISISWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// Kept so a repeated Help command brings the open help window forward instead of opening
		/// another.
		/// </summary>
		private HelpWindow m_HelpWindow;
		#region Ctors
        
		public MainWindow()
		{
			this.InitializeComponent();
            this.Closing += this.OnClosing;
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

		public MainViewModel MainViewModel
		{
			// Cast from DataContext, so setting DataContext elsewhere to another type makes this
			// getter throw.
			get { return (MainViewModel)this.DataContext; }
			set
			{
				this.DataContext = value;
				OnPropertyChanged();
			}
		}

		#region Event handlers

		/// <summary>
		/// Called when [closing].
		/// </summary>
		/// <param name="_Sender">The sender.</param>
		/// <param name="_CancelEventArgs">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
		private void OnClosing(object _Sender, CancelEventArgs _CancelEventArgs)
        {
			// MainViewModel must be set by this point, since it is dereferenced without a null
			// check.
			this.MainViewModel.Dispose();
		}

		private async void ExportCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			var __ExportWindow = new MachineDataExportWindow();
			__ExportWindow.Owner = this;
			// The dialog lists the OEE machines from the main view model.
			__ExportWindow.MachineListViewModel = this.MainViewModel.MachinesOEE;
			__ExportWindow.ShowDialog();

			if (__ExportWindow.Canceled)
			{
				return;
			}

			var __SelectedMachineViewModel = __ExportWindow.SelectedMachineViewModel;
			// The output format is fixed to CSV regardless of the chosen file name.
			var __Writer = MachineViewModelWriterFactory.GetWriter(EnumOutputType.Csv);

			var __ProgressController = await DialogManager.ShowProgressAsync(this, string.Format(LocalizationManager.GetLocalizedString("MachineDataExportView.ProgressDialog.Title"), __SelectedMachineViewModel.MachineName), LocalizationManager.GetLocalizedString("MachineDataExportView.ProgressDialog.DownloadingData"));
			// No progress values are reported, so the bar spins instead of filling.
			__ProgressController.SetIndeterminate();

			try
			{
				// The progress dialog is closed on both success and failure so it never stays
				// open.
				// Periods and indicators are both loaded for the same range before anything is
				// written.
				var __Periods = await __SelectedMachineViewModel.GetMachineStatePeriodViewModels(__ExportWindow.DateFrom, __ExportWindow.DateTo);
				var __Indicators = await __SelectedMachineViewModel.GetOEEIndicatorViewModels(__ExportWindow.DateFrom, __ExportWindow.DateTo);

				__ProgressController.SetMessage(LocalizationManager.GetLocalizedString("MachineDataExportView.ProgressDialog.WritingData"));
				// A one-second pause keeps the "writing" message visible before the write begins.
				await System.Threading.Tasks.Task.Delay(1000);

				// MetricsInterval is taken as seconds: a value of 60 gives a one-minute TimeSpan.
				await __Writer.WriteAsync(__Periods, __Indicators, __ExportWindow.OutputFilePath, TimeSpan.FromSeconds(__ExportWindow.MetricsInterval));
				await __ProgressController.CloseAsync();
			}
			catch (Exception __Ex)
			{
				await __ProgressController.CloseAsync();
				await DialogManager.ShowMessageAsync(this, LocalizationManager.GetLocalizedString("MachineDataExportView.ErrorDialog.Title"), string.Format(LocalizationManager.GetLocalizedString("MachineDataExportView.ErrorDialog.Message"), __Ex.Message));
            }
		}

		private void ExportCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			// The null-conditional chain yields an int? that compares false when null, so the
			// command is disabled with no view model, no machine list or zero machines; a Count of
			// 3 enables it.
			_E.CanExecute = ((MainViewModel?.MachinesOEE?.Machines?.Count) > 0);
		}

		private async void ExportHistoryCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			var __ExportWindow = new MachineHistoryExportWindow();
			__ExportWindow.Owner = this;
			__ExportWindow.MachineListViewModel = this.MainViewModel.MachinesOEE;
			__ExportWindow.ShowDialog();

			if (__ExportWindow.Canceled)
			{
				return;
			}

			var __SelectedMachineViewModel = __ExportWindow.SelectedMachineViewModel;

			var __ProgressController = await DialogManager.ShowProgressAsync(this, string.Format(LocalizationManager.GetLocalizedString("MachineHistoryExportView.ProgressDialog.Title"), __SelectedMachineViewModel.MachineName), LocalizationManager.GetLocalizedString("MachineHistoryExportView.ProgressDialog.DownloadingData"));
			__ProgressController.SetIndeterminate();

			// Unlike the data export, the writing message and the one-second pause come before the
			// history is fetched.
			__ProgressController.SetMessage(LocalizationManager.GetLocalizedString("MachineDataExportView.ProgressDialog.WritingData"));
			await System.Threading.Tasks.Task.Delay(1000);

			try
			{
				// History is fetched synchronously from the selected machine's TRIMachine for the
				// chosen range.
				IList<SolroTro.ServiceInterface.DataModel.IHistoryElement> __HistoryElement = __SelectedMachineViewModel.TRIMachine.GetHistoryElements(__ExportWindow.DateFrom, __ExportWindow.DateTo);

				var __Writer = new Obnotec.TISIS.Common.Utils.MachineHistoryCsvWriter();
				// The writer gets the machine id and the range alongside the elements and writes
				// to the path from the dialog.
				await __Writer.WriteAsync(__HistoryElement, __SelectedMachineViewModel.MachineId, __ExportWindow.DateFrom, __ExportWindow.DateTo, __ExportWindow.OutputFilePath);
				await __ProgressController.CloseAsync();
			}
			catch (Exception __Ex)
			{
				await __ProgressController.CloseAsync();
				await DialogManager.ShowMessageAsync(this, LocalizationManager.GetLocalizedString("MachineHistoryExportView.ErrorDialog.Title"), string.Format(LocalizationManager.GetLocalizedString("MachineHistoryExportView.ErrorDialog.Message"), __Ex.Message));
			}
		}

		private void ExportHistoryCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = ((MainViewModel?.MachinesOEE?.Machines?.Count) > 0);
		}

		private void SettingsCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			// The settings window gets the same MainViewModel and is shown modally over this
			// window.
			var m_Window = new SettingsWindow
			{
				MainViewModel = this.MainViewModel,
				Owner = this,
			};
			m_Window.ShowDialog();
		}

		private void SettingsCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{ 
			_E.CanExecute = true;
		}


		private void AboutCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			var m_Window = new AboutWindow();
			m_Window.Owner = this;
			m_Window.ShowDialog();
		}

		private void AboutCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		private void HelpCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		private void HelpCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			// A help window that was closed is no longer visible, so a new one is created; Show
			// leaves it modeless so the main window stays usable.
			if (m_HelpWindow!=null && m_HelpWindow.IsVisible)
			{
				m_HelpWindow.Activate();
			}
			else
			{
				m_HelpWindow = new HelpWindow();
				m_HelpWindow.Show();
            }
		}
		#endregion
	}
}
