/*
 * A WPF tool-management view that acts as its own binding source and hosts a tool library flyout
 * inside a flyouts container. The constructor builds the collections, reads the current user's
 * rights once and subscribes to rights-change notifications for later updates. ShowTool switches
 * the tab control to a path's tab and then selects a tool. UpdateSortToolArticle first writes a
 * SortOrder key onto every tool article of the document's catalogs, according to the configured
 * display mode. It then refreshes the article collection view so the grid picks up those keys.
 * Refresh asks each tool geometry template found under the tab control to refresh its properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.Tools;
using Obnotec.TISIS.DependencyInjection;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Machine.Common;
using Obnotec.TISIS.Machine.Data;
using Obnotec.TISIS.Messaging.Dialog;
using Obnotec.TISIS.Messaging.Dialog.Message;
using Obnotec.TISIS.Messaging.StatusBar;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Package.Service;
using Obnotec.TISIS.Package.Service.MachineConfigurationService;
using Obnotec.TISIS.Properties;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Settings.Options;
using TISIS.UserRights.Data.Right;
using Obnotec.TISIS.ViewModels.Program;
using TISIS.TspkManager;


namespace Obnotec.TISIS.Views.Tools
{
	/// <summary>
	/// Interaction logic for ToolsMainView.xaml
	/// </summary>
	public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{


		/// <summary>
		/// All three dependency properties default to false and mark AffectsRender, so a change
		/// makes WPF re-render the control. Because they are dependency properties, change
		/// notification comes from WPF itself and not from OnPropertyChanged.
		/// </summary>
		public static readonly DependencyProperty MeasureToolAllowedProperty =
			DependencyProperty.Register(nameof(MeasureToolAllowed), typeof(bool), typeof(ToolsMainView),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MeasureToolAvailableProperty =
			DependencyProperty.Register(nameof(MeasureToolAvailable), typeof(bool), typeof(ToolsMainView),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty EnableModificationProperty =
			DependencyProperty.Register(nameof(EnableModification), typeof(bool), typeof(ToolsMainView),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		#region Private member


		private MainViewModel mainViewModel;
		private ProgramDocumentBase document;
		private CommandManager.CommandManager commandManager;
		private ToolLibraryFlyout libraryFlyout;
		private FlyoutsControl flyouts;
		private ToolMenuBar menuBar;

		private ObservableCollection<ArticlePhysicalSupportFile> physicalSupportFiles;

		private ObservableCollection<ArticlePhysicalSupportFile> notFoundSupportFiles;

		private Obnotec.DNCLib.Part.Data.Tool selectedTool;
		private List<Type> scrollWheelExceptionTypes;
		private bool isReady;
		private ToolCatalog catalog;
		private bool isRefreshing;
		private bool isLoading;
		private bool mountedToolsEditable;
		private bool addToolEnabled;
		private bool dragDropEnabled;
		private Point dragStartPoint;
		private ObservableCollection<ToolGroup> toolGroups;
		private ToolGroup selectedToolGroup;
		private bool isDirty;
		private string searchText;
		private PropertyChangedEventHandler propertyChangedHandler;
		#endregion


		#region Constructor

		public ToolsMainView()
		{
			InitializeComponent();
			// With the view as its own DataContext, XAML bindings resolve against the properties
			// declared here.
			DataContext = this;
			commandManager = null;

			//Create a ToolLibraryFlyout instance and put it into the flyout container 
			flyouts = new FlyoutsControl();
			libraryFlyout = new ToolLibraryFlyout();
			// The back-reference gives the flyout access to the view that owns it.
			libraryFlyout.ParentView = this;
			int index = flyouts.Items.Add(libraryFlyout);

			ToolGroups = new ObservableCollection<ToolGroup>();
			// ComboBox and ComboBoxItem are the initial entries, and the list stays public so
			// other types can be added.
			ScrollWheelExceptionTypes = new List<Type>();
			ScrollWheelExceptionTypes.Add(typeof(ComboBox));
			ScrollWheelExceptionTypes.Add(typeof(ComboBoxItem));

			// The handler is attached to a singleton, so the singleton keeps this view reachable
			// for as long as the handler stays attached.
			EventHandlerBrocker.Instance.ToolsUserRightsManagerOnRightsChanged +=
				ToolsUserRightsManagerOnRightsChanged;

			// These rights are read only once, here; later changes must come through the
			// rights-changed handler.
			ModifyToolGroupOrderEnabled =
				LogInManager.Instance.HasUserRight(UserRightsEnum.Module_Outils_Groupes_RéorginaserGroupes);
			ModifyToolPlaceNumber = LogInManager.Instance
				.HasUserRight(UserRightsEnum.Module_Outils_Configuration_ModifierNumérosPlace);
			ModifyToolArticleNumber = LogInManager.Instance
				.HasUserRight(UserRightsEnum.Module_Outils_Configuration_ModifierNumérosArticle);

			PhysicalSupportFiles = new ObservableCollection<ArticlePhysicalSupportFile>();
			NotFoundPhysicalSupportFiles = new ObservableCollection<ArticlePhysicalSupportFile>();
		}

		#endregion



		#region Public Method

		/// <summary>
		/// _Path is 1-based and maps to a 0-based tab index, so path 1 selects tab 0 and path 2
		/// selects tab 1. The tab is switched before the tool is selected.
		/// </summary>
		public void ShowTool(int _Path, Obnotec.DNCLib.Part.Data.Tool _UsedTool)
		{
			mainTabControl.SelectedIndex = _Path - 1;
			this.SelectTool(_UsedTool);
		}

		#endregion

		#region Public Property

		public ObservableCollection<ArticlePhysicalSupportFile> PhysicalSupportFiles
		{
			get => physicalSupportFiles;
			set => physicalSupportFiles = value;
		}

		public ObservableCollection<ArticlePhysicalSupportFile> NotFoundPhysicalSupportFiles
		{
			get => notFoundSupportFiles;
			set => notFoundSupportFiles = value;
		}


		public bool EditMountedTools
		{
			get => mountedToolsEditable;
			set
			{
				mountedToolsEditable = value;
				OnPropertyChanged("EditMountedTools");
			}
		}

		public bool AddToolEnabled
		{
			get => addToolEnabled;
			set
			{
				addToolEnabled = value;
				OnPropertyChanged("AddToolEnabled");
			}
		}

		/// <summary>
		/// The setter raises no PropertyChanged, so bindings do not see later assignments.
		/// </summary>
		public Obnotec.DNCLib.Part.Data.Tool SelectedTool
		{
			get => selectedTool;
			set
			{
				selectedTool = value;
			}
		}

		public bool DragDropEnabled
		{
			get => dragDropEnabled;
			set
			{
				dragDropEnabled = value;
				OnPropertyChanged("DragDropEnabled");
			}
		}

		public ObservableCollection<ToolGroup> ToolGroups
		{
			get => toolGroups;
			set
			{
				toolGroups = value;
				OnPropertyChanged("ToolGroups");
			}
		}

		public bool MeasureToolAllowed
		{
			get => (bool)GetValue(MeasureToolAllowedProperty);
			set => SetValue(MeasureToolAllowedProperty, value);
		}

		public bool MeasureToolAvailable
		{
			get => (bool)GetValue(MeasureToolAvailableProperty);
			set => SetValue(MeasureToolAvailableProperty, value);
		}

		public bool EnableModification
		{
			get => (bool)GetValue(EnableModificationProperty);
			set => SetValue(EnableModificationProperty, value);
		}
		public List<Type> ScrollWheelExceptionTypes
		{
			get => scrollWheelExceptionTypes;
			set => scrollWheelExceptionTypes = value;
		}

		/// <summary>
		/// Evaluates to true when there is no document, or when a mill document's machine type is
		/// TourPTO. A non-mill document makes the ?. expression null, the comparison fails, and the
		/// result is false.
		/// </summary>
		public bool IsPto => (Document as ProgramDocumentMill)?.PmgMachineType == (int)MachineModel.TourPTO
		                     || Document == null;
		#endregion

		#region Private Method

		public void Refresh()
		{

			// Searches the descendants of mainTabControl and refreshes every ToolGeometryTemplate
			// it finds.
			foreach (var toolGeometrie in FindDescendant<ToolGeometryTemplate>(mainTabControl))
			{
				toolGeometrie.RefreshProperty();
			}

		}

		public void UpdateSortToolArticle()
		{
			// Any mode other than CreationDate or ByExitPosition throws
			// ArgumentOutOfRangeException before any key is written.
			switch (ViewModel.Manager.ConfigurationManager
				.ProjectConfiguration.ModeDisplayToolsItemSourceSorted)
			{
				case EnumModeDisplayToolArticle.CreationDate:
				{
					foreach (var toolCatalog in Document.ToolManager.ToolCatalog)
					{
						foreach (var toolArticle in toolCatalog.ToolArticles)
						{
							toolArticle.SortOrder = toolArticle.CreationDate;
						}
					}

					break;
				}
				case EnumModeDisplayToolArticle.ByExitPosition:
				{
					foreach (var toolCatalog in Document.ToolManager.ToolCatalog)
					{
						foreach (var toolArticle in toolCatalog.ToolArticles)
						{
							// Articles with a PositionsFamily of 0 keep whatever SortOrder they
							// already had.
							if (toolArticle.PositionsFamily != 0)
							{
								var source = Document.ToolCatalog_Reference.CatalogPositions;
								// First throws InvalidOperationException when no catalog position
								// matches the article's family.
								var y = source.First(x =>
									x.Family == toolArticle.PositionsFamily);
								// The family is weighted by 1000 so families sort ahead of exits.
								// For example, family 3 with exit 12 gives 3012. The ordering
								// holds only while Exit stays below 1000, and .Value throws if
								// PositionsFamily is null.
								var exitOrder = (y.PositionsFamily.Value * 1000) + y.Exit;
								toolArticle.SortOrder = exitOrder;
							}
						}
					}

					break;
				}
				default:
					throw new ArgumentOutOfRangeException();
			}

			// If the grid is not found, the SortOrder values have already changed but no view
			// refresh happens.
			if (!(mainTabControl.FindName("ToolArticleGrid") is Grid dockPanel))
			{
				return;
			}
			var collectionViewSource =
				dockPanel.Resources[Constants.ToolArticleCollectionViewSource]
					as CollectionViewSource;

			if (collectionViewSource == null)
			{
				return;
			}
			var collectionViewSourceView = collectionViewSource.View;

			// Refresh makes the view re-evaluate its items, so sorting sees the SortOrder values
			// written above.
			collectionViewSourceView?.Refresh();
		}
		#endregion
	}
}
