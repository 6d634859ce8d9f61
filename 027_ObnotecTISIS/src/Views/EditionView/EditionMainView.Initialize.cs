/*
 * Connects an editor view to its MainViewModel and gates the text editor's margin and folding
 * options by the document's rights. Initialize assigns MainViewModel first. That setter moves the
 * PropertyChanged subscription, hands the calculation view model to the child view and loads the
 * Gantt chart. Initialize then applies permissions and pushes the stored program-code setting back
 * through its setter. Each option setter ANDs the requested value with a right check, writes the
 * result into TextEditorSettings and raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DNC;
using ISOTextEditor.Settings;
using Singletons;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.EditionView
{
	public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
	{
		/// <summary>
		/// A failed dongle validation is logged and the setter still continues. The stored value is
		/// the request ANDed with the right check: true with no right gives false, and that false
		/// is also written to the settings.
		/// </summary>
		public bool ShowTimesMargin
		{
			get
			{
				return isGanttVisible;
			}
			set
			{
				if (!DongleHelper.Validate(Ressource.ESecEditTime, (EnumApplicationOption)ResourceReader.ReadInt32(5404)))
				{
					string szMsgError = Localizer.GetString("TISIS.Right.str6", "Failed to acquire token for option '{0}'");
					Logger.AddInformationDetailed(szMsgError, "", "", ResourceReader.ReadInt32(5408));
				}
				// The non-short-circuit & calls HasRight even when value is false.
				isGanttVisible = (TISISRight.HasRight(Document, new EnumApplicationOption[] { (EnumApplicationOption)ResourceReader.ReadInt32(5420) }) & value);
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.ShowTimesMargin = isGanttVisible;
				OnPropertyChanged("ShowTimesMargin");
			}
		}

		/// <summary>
		/// Unlike the other margins, no right check gates this value; the requested value is stored
		/// as given.
		/// </summary>
		public bool ShowEnergyOptimizationMargin
		{
			get
			{
				return isPopupOpen;
			}
			set
			{
				if (!DongleHelper.Validate(Ressource.ESecEditTime, (EnumApplicationOption)ResourceReader.ReadInt32(5424)))
				{
					string szMsgError = Localizer.GetString("TISIS.Right.str6", "Failed to acquire token for option '{0}'");
					Logger.AddInformationDetailed(szMsgError, "", "", ResourceReader.ReadInt32(5428));
				}
				isPopupOpen = value;
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.ShowEnergyOptimizationMargin = isPopupOpen;
				OnPropertyChanged("ShowEnergyOptimizationMargin");
			}
		}

		/// <summary>
		/// No dongle validation here, only the right check.
		/// </summary>
		public bool WorkingMarginVisible
		{
			get
			{
				return isLibraryLoaded;
			}
			set
			{
				isLibraryLoaded = (TISISRight.HasRight(Document, new EnumApplicationOption[] { (EnumApplicationOption)ResourceReader.ReadInt32(5440) }) & value);
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.WorkingMarginVisible = isLibraryLoaded;
				OnPropertyChanged("WorkingMarginVisible");
			}
		}

		public bool ShowOnlyUserProgramCode
		{
			get
			{
				return hasPlotAccess;
			}
			set
			{
				if (!DongleHelper.Validate(Ressource.ESecEditTime, (EnumApplicationOption)ResourceReader.ReadInt32(5444)))
				{
					string szMsgError = Localizer.GetString("TISIS.Right.str6", "Failed to acquire token for option '{0}'");
					Logger.AddInformationDetailed(szMsgError, "", "", ResourceReader.ReadInt32(5448));
				}
				hasPlotAccess = (TISISRight.HasRight(Document, new EnumApplicationOption[] { (EnumApplicationOption)ResourceReader.ReadInt32(5460) }) & value);
				TextEditorSettings textEditorSettings = MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings;
				// Folding is computed here rather than a separate field being stored. With access,
				// folding depends on whether the document's ProgramView matches a resource value;
				// without access, a resource constant decides it.
				textEditorSettings.EnableFolding = (hasPlotAccess ? ((int)Document.Settings.ProgramView == ResourceReader.ReadInt32(5464)) : (ResourceReader.ReadInt32(5468) != 0));
				OnPropertyChanged("ShowOnlyUserProgramCode");
			}
		}

		/// <summary>
		/// MainViewModel must be assigned first because every later step dereferences it.
		/// </summary>
		public void Initialize(MainViewModel _MainViewModel)
		{
			MainViewModel = _MainViewModel;
			MainViewModel.Settings.PropertyChanged += LibraryManager_PropertyChanged;
			operationLibraryFlyout.DataContext = MainViewModel.Settings.LibraryManager_OperationLibraryManager;
			// This runs before the ShowOnlyUserProgramCode assignment below, so the folding it
			// computes uses the earlier hasPlotAccess value; that assignment then recomputes
			// folding.
			ApplyPermissions();
			IsOpenClosedDataVisible = MainViewModel.CalculationLoadingViewModel.Settings.OpenClosedDisplayed;
			ShowOnlyUserProgramCode = MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.ShowOnlyUserProgramCode;
		}

		/// <summary>
		/// Writes backing fields directly, bypassing the setters and their dongle checks. Without a
		/// right, it also overwrites the persisted TextEditorSettings with resource constants. Each
		/// block raises PropertyChanged so bindings re-read the values.
		/// </summary>
		private void ApplyPermissions()
		{
			if (TISISRight.HasRight(Document, (EnumApplicationOption)ResourceReader.ReadInt32(5472)))
			{
				hideCalculationTab = ResourceReader.ReadInt32(5476) != 0;
			}
			else
			{
				hideCalculationTab = ResourceReader.ReadInt32(5480) != 0;
			}
			if (TISISRight.HasRight(Document, (EnumApplicationOption)ResourceReader.ReadInt32(5484)))
			{
				// With the right, the stored setting is adopted unchanged.
				isGanttVisible = MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.ShowTimesMargin;
			}
			else
			{
				isGanttVisible = ResourceReader.ReadInt32(5488) != 0;
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.ShowTimesMargin = ResourceReader.ReadInt32(5492) != 0;
			}
			OnPropertyChanged("ShowTimesMargin");
			if (TISISRight.HasRight(Document, (EnumApplicationOption)ResourceReader.ReadInt32(5496)))
			{
				isLibraryLoaded = MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.WorkingMarginVisible;
			}
			else
			{
				isLibraryLoaded = ResourceReader.ReadInt32(5500) != 0;
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.WorkingMarginVisible = ResourceReader.ReadInt32(5504) != 0;
			}
			OnPropertyChanged("WorkingMarginVisible");
			if (TISISRight.HasRight(Document, (EnumApplicationOption)ResourceReader.ReadInt32(5508)))
			{
				// Same folding rule as the ShowOnlyUserProgramCode setter.
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.EnableFolding = (hasPlotAccess ? ((int)Document.Settings.ProgramView == ResourceReader.ReadInt32(5512)) : (ResourceReader.ReadInt32(5516) != 0));
			}
			else
			{
				MainViewModel.CalculationLoadingViewModel.Settings.TextEditorSettings.EnableFolding = ResourceReader.ReadInt32(5520) != 0;
			}
			OnPropertyChanged("ShowOnlyUserProgramCode");
		}

		/// <summary>
		/// Selects the error tab in the bottom pane after setting the open/closed display flag from
		/// a resource value.
		/// </summary>
		public void ShowErrorView()
		{
			IsOpenClosedDataVisible = ResourceReader.ReadInt32(5524) != 0;
			bottomPaneTabControl.SelectedItem = errorTabItem;
		}

		/// <summary>
		/// Does nothing until isCalculationTabEnabled is set.
		/// </summary>
		private void UpdateCalculationTabVisibility()
		{
			if (!isCalculationTabEnabled)
			{
				return;
			}
			if (!hideCalculationTab)
			{
				calculationTabItem.Visibility = (Visibility)ResourceReader.ReadInt32(5528);
				// Showing the calculation tab also moves the selection to the error tab.
				bottomPaneTabControl.SelectedItem = errorTabItem;
				return;
			}
			calculationTabItem.Visibility = (Visibility)ResourceReader.ReadInt32(5532);
		}

		/// <summary>
		/// Rebinds the flyout when the settings object replaces its operation library manager, so
		/// the flyout never shows the old instance.
		/// </summary>
		private void LibraryManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "LibraryManager_OperationLibraryManager")
			{
				operationLibraryFlyout.DataContext = MainViewModel.Settings.LibraryManager_OperationLibraryManager;
			}
		}

		public GanttChart GanttChart
		{
			get
			{
				return ganttChart;
			}
			set
			{
				ganttChart = value;
				OnPropertyChanged("GanttChart");
			}
		}

		public MainViewModel MainViewModel
		{
			get
			{
				return viewModel;
			}
			set
			{
				if (viewModel != null)
				{
					// Detaching from the previous model keeps an old view model from calling back
					// into this view.
					viewModel.PropertyChanged -= MainViewModelOnPropertyChanged;
				}
				viewModel = value;
				if (viewModel != null)
				{
					calculationLoadingView.CalculationLoadingViewModel = viewModel.CalculationLoadingViewModel;
					viewModel.PropertyChanged += MainViewModelOnPropertyChanged;
				}
				OnPropertyChanged("MainViewModel");
				// Runs on every assignment, including null.
				LoadGanttChart();
			}
		}

		private void MainViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			// The name "_IsUpdatingGraph" must match the string the view model raises. The chart
			// reloads only when an update starts, not when IsUpdatingGraph turns false.
			if (_PropertyChangedEventArgs.PropertyName == "_IsUpdatingGraph" && viewModel.IsUpdatingGraph)
			{
				LoadGanttChart();
			}
		}
	}
}
