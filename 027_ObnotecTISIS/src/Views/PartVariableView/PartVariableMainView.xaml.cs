/*
 * Shows a document's part variables as pages in a tree and keeps those pages in step with the
 * data. Assigning Document hooks change events on the project's part-variable collection and on
 * each of its values. It then rebuilds the pages: a general page, one page for each category
 * present, and a DNC page for PTO documents. Any edit marks the project modified and re-evaluates
 * each category's activation rule to show or hide its page. Changing the tree selection swaps the
 * menu bar, and Dispose undoes the subscriptions and disposes the pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls.TreeViewControl;
using Obnotec.TISIS.Controls.PartInfo;
using Obnotec.TISIS.Controls.PartVariable;
using Obnotec.TISIS.Controls.PartVariable.Dnc;
using Obnotec.TISIS.Controls.PartVariable.MachinePartConstant;
using Obnotec.TISIS.Controls.PartVariable.UserPartConstant;
using Obnotec.TISIS.Controls.PartVariable.UserPartVariable;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Views.SuccessionView;
using Obnotec.TISIS.Views.PartInfoView;

namespace Obnotec.TISIS.Views.PartVariableView
{
	/// <summary>
	/// Logique d'interaction pour PartVariableMainView.xaml
	/// </summary>
	public partial class PartVariableMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Fields

		private MainViewModel m_MainViewModel;
		private SuccessionMainView m_SuccessionMainView;
		private ProgramDocumentBase m_Document;
		/// <summary>
		/// Tree pages, exposed through ItemsPartVariablePages. Each Document assignment rebuilds it
		/// with the general page first.
		/// </summary>
		private ObservableCollection<TreeViewControlItem> m_ItemsPartVariablePages;

		public UserControl m_MenuBar;

		private Dock m_DockAlignment;

		// view bool vars
		private bool m_VisibleInMainMenu;
		private bool m_IsSelected;

		private MahApps.Metro.Controls.FlyoutsControl m_Flyouts;


		#endregion // Fields

		#region Constructors
		public PartVariableMainView()
		{
			InitializeComponent();
			// Binding against the control itself lets the XAML reach ItemsPartVariablePages,
			// MenuBar and the other properties declared here.
			DataContext = this;
			m_ItemsPartVariablePages = new ObservableCollection<TreeViewControlItem>();

			ObservableCollection<TreeViewControlItem> items = m_ItemsPartVariablePages;
			TreeViewControlItem treeViewControlItem = new TreeViewControlItem
			{
				Content = new GeneralPropertyPage(),
				Header = LocalizationManager.GetString("PartVariables"),
				Visible = MainViewModel.GetInstance().LoadingOption != ELoadingOption.NoCnc
			};
			items.Add(treeViewControlItem);

			// Dispose removes this handler, so each view instance adds it once here.
			treeView.SelectedItemChanged += TreeViewControlOnSelectedItemChanged;

			// Neither a document nor a view model is assigned yet, so this first menu bar gets
			// null for both. A later selection change replaces it with a freshly built one.
			PartVariableMenuBar menu = new PartVariableMenuBar();
			menu.MainViewModel = MainViewModel;
			menu.Document = Document;
			MenuBar = menu;
		}

		// PartVariablesOnCollectionChanged //
		// ---------- //
		private void PartVariablesOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
		{
			// Only Add and Remove change the per-item subscriptions. Other actions such as Replace
			// or Reset leave them as they are, but they still set the modified flag below.
			switch (_NotifyCollectionChangedEventArgs.Action)
			{
				case NotifyCollectionChangedAction.Add:
				{
					foreach (PartVariableValue partVariableValue in _NotifyCollectionChangedEventArgs.NewItems)
					{
						partVariableValue.PropertyChanged += PartVariableChanged;
					}
				}
				break;
				case NotifyCollectionChangedAction.Remove:
				{
					foreach (PartVariableValue partVariableValue in _NotifyCollectionChangedEventArgs.OldItems)
					{
						partVariableValue.PropertyChanged -= PartVariableChanged;
					}
				}
				break;
			}
			// Unlike PartVariableChanged, a change to the collection itself does not re-run
			// UpdateSubViews.
			Document.ProjectViewModel.IsModified = true;
		}
		// PartVariableChanged //
		// ----------- //
		private void PartVariableChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			// Any property change on any value re-evaluates every category rule. That lets one
			// variable's value show or hide other category pages.
			Document.ProjectViewModel.IsModified = true;
			UpdateSubViews();
		}
		// UpdateSubViews //
		// -------------- //
		private void UpdateSubViews()
		{
			// Document.Machine must be a MachinePtoBase, otherwise this cast throws
			// InvalidCastException.
			PartVariableRulesBase partVariableRules = ((MachinePtoBase)Document.Machine).PartVariableRules;
			foreach (EnumVariableCategory enumVariableCategory in Enum.GetValues(typeof(EnumVariableCategory)))
			{
				PartVariableCategoryActivationRule activationRule = partVariableRules.GetCategoryActivationRule(enumVariableCategory);
				// The two user categories always keep their page. Categories without an activation
				// rule are left at whatever visibility they already have.
				if (enumVariableCategory != EnumVariableCategory.UserConstants && enumVariableCategory != EnumVariableCategory.UserVariables && activationRule != null)
				{
					// Pages are matched by their content's ProcessingVariable, not by header. A
					// category with no page (no part variable of that category at build time) is
					// skipped.
					TreeViewControlItem treeViewControlItem = m_ItemsPartVariablePages.FirstOrDefault(_Item => _Item.Content is IPartVariable partVariable && partVariable.ProcessingVariable == enumVariableCategory);
					if (treeViewControlItem != null)
					{
						// The rule is evaluated against the whole part-variable collection, not
						// only against the variables of its own category.
						if (activationRule.Condition.Evaluate(Document.Project.PartVariables))
						{
							treeViewControlItem.Visibility = Visibility.Visible;
						}
						else
						{
							treeViewControlItem.Visibility = Visibility.Collapsed;
						}
					}
				}
			}
		}
		public MainViewModel MainViewModel
		{
			get { return m_MainViewModel; }
			set
			{
				m_MainViewModel = value;
				OnPropertyChanged(nameof(MainViewModel));
			}
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the succession main view.
		/// </summary>
		/// <value>
		/// The succession main view.
		/// </value>
		public SuccessionMainView SuccessionMainView
		{
			get { return m_SuccessionMainView; }
			set
			{
				m_SuccessionMainView = value;
				OnPropertyChanged(nameof(SuccessionMainView));
			}
		}

		/// <summary>
		/// Gets or sets the document.
		/// </summary>
		/// <value>
		/// The document.
		/// </value>
		public ProgramDocumentBase Document
		{
			get { return m_Document; }
			set
			{
				// Handlers are detached from the previous document first. Otherwise its values
				// would keep marking the project modified after the switch.
				if (m_Document != null)
				{
					foreach (PartVariableValue partVariable in m_Document.Project.PartVariables)
					{
						partVariable.PropertyChanged -= PartVariableChanged;
					}
					m_Document.Project.PartVariables.CollectionChanged -= PartVariablesOnCollectionChanged;
				}

				m_Document = value;

				if (m_Document != null)
				{
					foreach (PartVariableValue partVariable in m_Document.Project.PartVariables)
					{
						partVariable.PropertyChanged += PartVariableChanged;
					}
					m_Document.Project.PartVariables.CollectionChanged += PartVariablesOnCollectionChanged;

					// Section générale
					{
						TreeViewControlItem generalPropertyPageTreeViewControlItem = m_ItemsPartVariablePages.FirstOrDefault(_Item => _Item.Content is GeneralPropertyPage);

						// An existing general page is reused and gets editors for the program's
						// project and parts family. A newly created one gets only its Document and
						// header.
						if (generalPropertyPageTreeViewControlItem != null)
						{
							((GeneralPropertyPage)generalPropertyPageTreeViewControlItem.Content).Document = Document;
							((GeneralPropertyPage)generalPropertyPageTreeViewControlItem.Content).AddNewEditor(m_Document.ProgramViewModel.Program.Project);
							((GeneralPropertyPage)generalPropertyPageTreeViewControlItem.Content).AddNewEditor(m_Document.ProgramViewModel.Program.PartsFamily);
						}
						else
						{
							TreeViewControlItem generalTreeViewControlItem = new TreeViewControlItem();
							GeneralPropertyPage generalPropertyPageTreeViewControlContent = new GeneralPropertyPage();
							generalPropertyPageTreeViewControlContent.Document = Document;
							generalTreeViewControlItem.Content = generalPropertyPageTreeViewControlContent;
							generalTreeViewControlItem.Header = LocalizationManager.GetString("PartVariables");

							generalPropertyPageTreeViewControlItem = generalTreeViewControlItem;
						}

						// Every page except the general one is disposed, content first, before the
						// list is cleared. This stops earlier category and DNC pages from leaking
						// between documents.
						foreach (TreeViewControlItem treeViewControlItem in m_ItemsPartVariablePages)
						{
							if (treeViewControlItem == generalPropertyPageTreeViewControlItem)
							{
								continue;
							}

							if (treeViewControlItem.Content is IDisposable)
							{
								((IDisposable)treeViewControlItem.Content).Dispose();
							}

							treeViewControlItem.Dispose();
						}
						m_ItemsPartVariablePages.Clear();
						m_ItemsPartVariablePages.Add(generalPropertyPageTreeViewControlItem);
					}

					// Pages are appended in the order Enum.GetValues returns the categories, so
					// that order is the tree order after the general page.
					foreach (EnumVariableCategory enumVariableCategory in Enum.GetValues(typeof(EnumVariableCategory)))
					{
						switch (enumVariableCategory)
						{
							// Constantes utilisateur
							case EnumVariableCategory.UserConstants:
							{
								// The header is the raw enum name, unlocalized, unlike the general
								// page's header.
								string header = enumVariableCategory.ToString();
								UserPartConstantControl view = new UserPartConstantControl
								{
									PartVariables = m_Document.Project.PartVariables,
									ProcessingVariable = enumVariableCategory,
									Header = header
								};
								UserPartConstantControl control = view;
								ObservableCollection<TreeViewControlItem> itemsPartVariablePages = m_ItemsPartVariablePages;
								TreeViewControlItem treeViewControlItem = new TreeViewControlItem();
								treeViewControlItem.Content = control;
								treeViewControlItem.Header = header;
								itemsPartVariablePages.Add(treeViewControlItem);
							}
							break;
							// Variables utilisateur
							case EnumVariableCategory.UserVariables:
							{
								string header = enumVariableCategory.ToString();
								// Only channel ids that are not axis groups are offered to the
								// user-variable page.
								List<int> channels = (from _Channel in m_Document.Machine.Channels
													  where !_Channel.IsAxisGroup
													  select _Channel.Id).ToList();
								UserPartVariableControl view = new UserPartVariableControl
								{
									PartVariables = m_Document.Project.PartVariables,
									Channels = channels,
									ProcessingVariable = enumVariableCategory,
									Header = header
								};
								UserPartVariableControl control = view;
								ObservableCollection<TreeViewControlItem> itemsPartVariablePages = m_ItemsPartVariablePages;
								TreeViewControlItem treeViewControlItem = new TreeViewControlItem();
								treeViewControlItem.Content = control;
								treeViewControlItem.Header = header;
								itemsPartVariablePages.Add(treeViewControlItem);
							}
							break;
							// Constantes machine
							default:
							{
								// A machine-constant page is created only when at least one part
								// variable has this category. For example, a category with no
								// values gets no page and is skipped later by UpdateSubViews.
								if (m_Document.Project.PartVariables.Any(_PartVariableValue => _PartVariableValue.Category == enumVariableCategory))
								{
									string header = enumVariableCategory.ToString();
									MachinePartConstantControl view = new MachinePartConstantControl();
									view.PartVariables = m_Document.Project.PartVariables;
									view.PartVariableRules = ((MachinePtoBase)Document.Machine).PartVariableRules;
									view.ProcessingVariable = enumVariableCategory;
									view.Header = header;
									view.MachineConstants = Document.Project.Machine.Constants;
									view.MainViewModel = MainViewModel;
									view.Project = Document.Project;

									MachinePartConstantControl control = view;
									ObservableCollection<TreeViewControlItem> itemsPartVariablePages = m_ItemsPartVariablePages;
									TreeViewControlItem treeViewControlItem = new TreeViewControlItem();
									treeViewControlItem.Content = control;
									treeViewControlItem.Header = header;
									itemsPartVariablePages.Add(treeViewControlItem);
								}
							}
							break;
						}
					}

					// Only PTO documents get the DNC page. It is added last, after all category
					// pages.
					if (Document is PTODocument)
					{
						// This DNC page also supplies the menu bar used when it is selected, and
						// raises EditProgram back to this view.
						DncPartVariable = new DncPartVariableControl();
						DncPartVariable.SuccessionMainView = SuccessionMainView;
						DncPartVariable.MainViewModel = MainViewModel;
						DncPartVariable.IsReplacementActive = MainViewModel.GetInstance().SerializableData.GetBooleanOption(Right.EnumApplicationOption.IsCounterActive).Value;
						DncPartVariable.Document = Document;
						DncPartVariable.EditProgram += EditProgram;

						ObservableCollection<TreeViewControlItem> items = m_ItemsPartVariablePages;
						TreeViewControlItem treeViewControlItem = new TreeViewControlItem();
						treeViewControlItem.Content = DncPartVariable;
						treeViewControlItem.Header = DncPartVariable.Header;
						items.Add(treeViewControlItem);
					}
					// Runs after all pages exist, so the activation rules set their initial
					// visibility for the new document.
					UpdateSubViews();
				}
			}
		}

		// EditProgram //
		// ----------- //
		private void EditProgram(Obnotec.DNCLib.Part.Data.Program _Program)
		{
			// A null program is ignored. A program that does not belong to the current project is
			// also ignored.
			if (_Program == null)
			{
				return;
			}

			if (Document.Project.Programs.Contains(_Program))
			{
				// First throws if no program view model wraps this program, even though the
				// project contains it.
				Document.OpenProgram(Document.ProgramViewModels.First(_ProgramViewModel => _ProgramViewModel.Program == _Program));
			}
		}

		/// <summary>
		/// Gets the item part variable pages.
		/// </summary>
		/// <value>
		/// The item part variable pages.
		/// </value>
		public ObservableCollection<TreeViewControlItem> ItemsPartVariablePages
		{
			get { return m_ItemsPartVariablePages; }
		}
		/// <summary>
		/// Gets the label.
		/// </summary>
		/// <value>
		/// The label.
		/// </value>
		public string Label => "LibellePageParamVariable";
		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <value>
		/// The view.
		/// </value>
		public UserControl View => this;
		/// <summary>
		/// Gets or sets the menu bar.
		/// </summary>
		/// <value>
		/// The menu bar.
		/// </value>
		public UserControl MenuBar
		{
			get { return m_MenuBar; }
			set
			{
				m_MenuBar = value;
				OnPropertyChanged(nameof(MenuBar));
			}
		}
		/// <summary>
		/// Gets the view control context.
		/// </summary>
		/// <value>
		/// The view control context.
		/// </value>
		public UserControl ViewControlContext => null;
		/// <summary>
		/// Gets or sets the dock alignment.
		/// </summary>
		/// <value>
		/// The dock alignment.
		/// </value>
		public Dock DockAlignment
		{
			get { return m_DockAlignment; }
			set { m_DockAlignment = value; }
		}
		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <value>
		/// The image.
		/// </value>
		public ImageSource Image
		{
			get
			{
				// Each read builds a new BitmapImage from the same icon URI; the image is not
				// cached.
				BitmapImage bitmap = new BitmapImage();
				bitmap.BeginInit();
				bitmap.UriSource = Constants.GetURIImage("PARVAR.ICO");
				bitmap.EndInit();
				return bitmap;
			}
		}
		/// <summary>
		/// Gets the image selected.
		/// </summary>
		/// <value>
		/// The image selected.
		/// </value>
		public ImageSource ImageSelected
		{
			get
			{
				BitmapImage bitmap = new BitmapImage();
				bitmap.BeginInit();
				bitmap.UriSource = Constants.GetURIImage("PARVAR.ICO");
				bitmap.EndInit();
				return bitmap;
			}
		}
		/// <summary>
		/// Gets the alignment.
		/// </summary>
		/// <value>
		/// The alignment.
		/// </value>
		public EnumViewAlignment Alignment => EnumViewAlignment.Document;

		/// <summary>
		/// Gets or sets a value indicating whether [visible in main menu].
		/// </summary>
		/// <value>
		///   <c>true</c> if [visible in main menu]; otherwise, <c>false</c>.
		/// </value>
		public bool VisibleInMainMenu
		{
			get { return m_VisibleInMainMenu; }
			set
			{
				m_VisibleInMainMenu = value;
				OnPropertyChanged(nameof(VisibleInMainMenu));
			}
		}
		/// <summary>
		/// Gets the sub views.
		/// </summary>
		/// <value>
		/// The sub views.
		/// </value>
		public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

		/// <summary>
		/// Always false, and SubViews below is always empty, so this view exposes no child views.
		/// </summary>
		public bool IsChildExpanded => false;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is selected.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
		/// </value>
		public bool IsSelected
		{
			get { return m_IsSelected; }
			set
			{
				m_IsSelected = value;
				OnPropertyChanged(nameof(IsSelected));
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is closable.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is closable; otherwise, <c>false</c>.
		/// </value>
		public bool IsClosable => true;

		/// <summary>
		/// Both window-command properties return a new, empty WindowCommands object on every read.
		/// </summary>
		public MahApps.Metro.Controls.WindowCommands LeftWindowCommands => new MahApps.Metro.Controls.WindowCommands();
		public MahApps.Metro.Controls.WindowCommands RightWindowCommands => new MahApps.Metro.Controls.WindowCommands();

		#endregion // Properties

		#region View // Events

		#region INotifyPropertyChanged // Members

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Handles the <see cref="E:PropertyChanged" /> event.
		/// </summary>
		/// <param name="_PropertyName">Name of the _ property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			// The null-conditional invoke makes raising the event with no subscribers a no-op.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion // INotifyPropertyChanged // Members

		public MahApps.Metro.Controls.FlyoutsControl Flyouts => new MahApps.Metro.Controls.FlyoutsControl();

		/// <summary>
		/// Copies the resource colour into a new brush. If the resource is missing or is not a
		/// SolidColorBrush, the 'as' cast yields null and reading Color throws.
		/// </summary>
		public Brush MainMenuSelectedColor => new SolidColorBrush((Application.Current.Resources["MahApps.Brushes.ThemeForeground"] as SolidColorBrush).Color);
		public Brush MainMenuColor => new SolidColorBrush((Application.Current.Resources["AccentColorBrush"] as SolidColorBrush).Color);

		public bool IsLiteView => false;

		#endregion // View // Events

		#region Methods
		public bool Close()
		{
			// Always allows closing; no unsaved-change check is made here.
			return true;
		}

		// Dispose //
		// ------- //
		public void Dispose()
		{
			// Page contents are disposed before their tree items, the same order used when pages
			// are rebuilt in the Document setter.
			foreach (TreeViewControlItem treeViewControlItem in m_ItemsPartVariablePages)
			{
				if (treeViewControlItem.Content != null)
				{
					{
						if (treeViewControlItem.Content is IDisposable)
						{
							((IDisposable)treeViewControlItem.Content).Dispose();
						}
					}
				}

				treeViewControlItem.Dispose();
			}

			// Same unsubscription as in the Document setter, so a disposed view no longer reacts
			// to the project's part variables.
			if (m_Document != null)
			{
				foreach (PartVariableValue partVariable in m_Document.Project.PartVariables)
				{
					partVariable.PropertyChanged -= PartVariableChanged;
				}
				m_Document.Project.PartVariables.CollectionChanged -= PartVariablesOnCollectionChanged;
			}

			treeView.Dispose();
			// Undoes the subscription made when the DNC page was created in the Document setter.
			DncPartVariable.EditProgram -= EditProgram;
			treeView.SelectedItemChanged -= TreeViewControlOnSelectedItemChanged;
		}

		public void Hide()
		{
		}
		/// <summary>
		/// Initializes the specified main view model.
		/// </summary>
		/// <param name="_MainViewModel">The main view model.</param>
		public void Initialize(MainViewModel _MainViewModel)
		{
			// The DNC page is initialized before this view's own MainViewModel is set.
			DncPartVariable.Initialize(_MainViewModel);
			MainViewModel = _MainViewModel;
		}

		public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
		{
		}

		public void Show()
		{
		}

		/// <summary>
		/// The DNC page brings its own menu bar; any other selection gets a new light or
		/// full part-variable menu bar, chosen by the LiteView option.
		/// </summary>
		private void TreeViewControlOnSelectedItemChanged(object _Sender, EventArgs _EventArgs)
		{
			// The null-conditional means that when nothing is selected, the else branch runs and a
			// default menu bar is built.
			if (treeView.SelectedItem?.Content is DncPartVariableControl)
			{
				// Reuses the DNC page's own menu bar instance instead of creating a new one.
				MenuBar = DncPartVariable.MenuBar;
			}
			else
			{
				// Every non-DNC selection creates a new menu bar object, even when the previous
				// selection had the same kind.
				if (MainViewModel.GetInstance().IsOptionActive(Right.EnumApplicationOption.LiteView))
				{
					PartVariableMenuBarLight menu = new PartVariableMenuBarLight();
					menu.MainView = this;
					menu.Document = Document;
					MenuBar = menu;
				}
				else
				{
					PartVariableMenuBar menu = new PartVariableMenuBar();
					menu.MainViewModel = MainViewModel;
					menu.Document = Document;
					MenuBar = menu;
				}
			}
		}
		#endregion // Methods
	}
}
