/*
 * Presents part information as a list of tree pages. A fixed program generator page comes first,
 * followed by one assistant page per part-variable initialisation assistant of the current
 * document. The Document and DocumentView setters attach change handlers to the document, its
 * assistant collection and the edition view. All of these events lead into RefreshISOAssistants,
 * which removes, rebuilds or value-syncs the assistant pages depending on the user's rights,
 * IsSelected and a cached licence flag. Each assistant page owns its control, so every removal
 * unregisters the parameter observer and disposes the control, and Dispose does the same for the
 * pages that remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls.TreeViewControl;
using Obnotec.TISIS.Controls.ISOAssistants;
using Obnotec.TISIS.Controls.PartInfo;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.DocumentView;

namespace Obnotec.TISIS.Views.PartInfoView
{
	//-----------------------------------------------------------------------
	/// <summary>Defines the details of the part info view.
	///  </summary>
	//-----------------------------------------------------------------------
	public partial class PartInfoMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Member variables
		
		bool m_VisibleInMainMenu;		
		MainViewModel m_MainViewModel;
		ProgramDocumentBase m_Document;
		bool m_IsSelected;	
		DocumentView.DocumentView m_DocumentView;
		/// <summary>
		/// The constructor seeds this list with the generator page, and RefreshISOAssistants
		/// appends and removes assistant pages after it.
		/// </summary>
		ObservableCollection<TreeViewControlItem> m_InfoPages;
		/// <summary>
		/// Cached licence flag that decides whether RefreshISOAssistants rebuilds assistant pages;
		/// it stays false until a licence change, or a rebuild over a non-empty assistant list,
		/// sets it.
		/// </summary>
		bool m_ProgramingLicenceForSM;
		#endregion
	
		/// <summary>Public constructor</summary>
		//-------------------------------------------------------------------
		public PartInfoMainView()
		{
			this.InitializeComponent();

			// Makes the control itself the binding source for its own properties such as
			// InfoPages.
			this.DataContext = this;
		    m_InfoPages = 
                new ObservableCollection<TreeViewControlItem>();
		    var tviMain = m_InfoPages;
		        var tviOptions = new TreeViewControlItem();
		        tviOptions.DisplayName = "Program generator";
		        tviOptions.Content = new GeneralPropertyPage();
                // The generator page is hidden unless the user's rights allow the options button
                // for the program; this check runs once here and is not repeated.
                tviOptions.Visible = Singleton.Security.UserRight.IsOptionAvailableForProgram(EnumApplicationOption.PartInfoV2OptionsButton);
		    tviMain.Add(tviOptions);
            // Stays subscribed for the life of the control and is removed in Dispose; the handler
            // only refreshes the cached licence flag and does not rebuild any pages.
            Singleton.LicenseManager.LicenceChanged += LicenseManager_LicenceChanged;
		}

		//-------------------------------------------------------------------
		private void LicenseManager_LicenceChanged(object sender, EventArgs e)
		{
			// Uses the program-level option check, while RefreshISOAssistants later sets the same
			// flag through IsOptionAvailable.
			m_ProgramingLicenceForSM =
                Singleton.Security.UserRight.IsOptionAvailableForProgram(EnumApplicationOption.PartInfoV2BreakMachineAndStandardMachiningMenu);
		}

		#region IDisposable members		
		//---------------------------------------------------------------------
		public void Dispose()
		{
			// Mirrors the Document setter: both handlers were attached only when the assistant
			// collection existed, so they are detached under the same condition.
			if (m_Document != null)
			{
				if (Document.PartVariableInitAssistants != null)
				{
					m_Document.PartVariableInitAssistants.CollectionChanged -= PartVariableInitAssistants_CollectionChanged;
					m_Document.PropertyChanged -= m_Document_PropertyChanged;
				}
			}
			// The assistant pages stay in InfoPages here; only their controls are unregistered
			// from the observer and disposed.
			foreach (var etvci in InfoPages.Where(p => p.Content is GenericISOAssistantControl).ToList())
			{
				var uc = etvci.Content as GenericISOAssistantControl;
				if (uc != null)
				{
					ISOAssistant.ISOAssistantParameterObserver.UnregisterAll(uc.ISOAssistantBase);
					uc.Dispose();
				}
			}
		    treeView.Dispose();
			Singleton.LicenseManager.LicenceChanged -= LicenseManager_LicenceChanged;
			// Releases the self-binding set in the constructor.
			DataContext = null;
		}
		#endregion
		
		#region IView implementation
		
		//-------------------------------------------------------------------
		public String Label
		{
			get 
			{ 
				return "Features";
			}
		}

		//-------------------------------------------------------------------
		public UserControl View 
		{ 
			get
			{ 
				return this; 
			} 
		}


		//-----------------------------------------------------------------------
		public Brush MainMenuSelectedColor
		{
			get
			{
				// Builds a new brush from the colour of the culture resource on each read; the
				// resource is expected to be a SolidColorBrush.
				return new SolidColorBrush((Singleton.CultureManager.Default.GetResource("BackgroundMainMenuSelection") as SolidColorBrush).Color);
			}
		}

		//-----------------------------------------------------------------------
		public Brush MainMenuColor
		{
			get
			{
				return new SolidColorBrush((Singleton.CultureManager.Default.GetResource
					("BackgroundMainMenu") as SolidColorBrush).Color);
			}
		}

		//-------------------------------------------------------------------
		public UserControl MenuBar 
		{ 
			get
			{ 
				// Users with the conversational mode right always get a menu bar, while other
				// users get none when the document is a PTODocument. A new menu bar, wired to the
				// current view model and document, is built on every read.
				if (Singleton.Security.UserRight.CheckRight(EnumApplicationOption.ConversationalMode))
				{
					var menuBar = new PartInfoMenuBar();
					menuBar.MainViewModel = MainViewModel;
					menuBar.Document = Document;
					return menuBar;
				}
				else 
				{
					if (Document is PTODocument) return null;
					var menuBar = new PartInfoMenuBar();
					menuBar.MainViewModel = MainViewModel;
					menuBar.Document = Document;
					return menuBar;
				}
			} 
		}
		//-------------------------------------------------------------------
		public void Show()
		{
		}

		//-------------------------------------------------------------------
		public void Hide()
		{
		}

		//-------------------------------------------------------------------
		public Boolean IsClosable 
		{ 
			get
			{ 
				return Singleton.Security.UserRight.IsOptionAvailable(EnumApplicationOption.Features_Close);
			}
		}

		//-------------------------------------------------------------------
		public Boolean Close()
		{
			// Returns the same right check as IsClosable and does no other work, so closing is
			// allowed exactly when the option is available.
			return Singleton.Security.UserRight.IsOptionAvailable(EnumApplicationOption.Features_Close);
		}

		//-------------------------------------------------------------------
		public Boolean VisibleInMainMenu
		{
			get
			{ 
				return m_VisibleInMainMenu;
			}

			set
			{
				m_VisibleInMainMenu = value;
				OnPropertyChanged("VisibleInMainMenu");
			}
		}

		//-------------------------------------------------------------------
		public EnumViewAlignment Alignment
		{
			get{ return EnumViewAlignment.Horizontal; }
		}

		//-------------------------------------------------------------------
		public ImageSource Image
		{
			get
			{
				// A new bitmap is created and loaded from the assembly resource on every read;
				// BeginInit and EndInit bracket the UriSource assignment so the image loads from
				// that source.
				BitmapImage biImg = new BitmapImage();
				biImg.BeginInit();
				biImg.UriSource = 
					Singleton.AssemblyResourceUriProvider.GetAssemblyResourceUri
					("Image.PartInfoFeatures.ProgramManagementImage");
				biImg.EndInit();
				return biImg;
			}
		}

		//-------------------------------------------------------------------
		public ImageSource ImageSelected
		{
			get
			{
				var biImg = new BitmapImage();
				biImg.BeginInit();
				biImg.UriSource =
					Singleton.AssemblyResourceUriProvider.GetAssemblyResourceUri
					("Image.PartInfoFeatures.ProgramManagementSelectedImage");
				biImg.EndInit();
				return biImg;
			}
		}

		//---------------------------------------------------------------------
		public void Initialize(MainViewModel _MainViewModel)
		{ 
			// Only stores the view model; Document and the pages are left unchanged.
			this.MainViewModel = _MainViewModel;
		}

		//-------------------------------------------------------------------	
		public MainViewModel MainViewModel
		{
			get
			{ 
				return m_MainViewModel;
			}
			
			set
			{
				m_MainViewModel = value;
				OnPropertyChanged("MainViewModel");
			}
		}

		//-------------------------------------------------------------------
		public ProgramDocumentBase Document
		{
			get
			{ 
				return m_Document;
			}
			set
			{ 
				// Detaches from the previous document first so that its events no longer refresh
				// this view.
				if (m_Document != null)
				{
					if (m_Document.PartVariableInitAssistants != null)
					{
						m_Document.PartVariableInitAssistants.CollectionChanged -= PartVariableInitAssistants_CollectionChanged;
						m_Document.PropertyChanged -= m_Document_PropertyChanged;
					}
				}
				m_Document = value;
				// Finds the generator page by its content type; if that page is gone or the new
				// document is null, the page keeps its previous document and comments.
				var pscmGeneral =
				     m_InfoPages.Where(tvci => tvci.Content is GeneralPropertyPage)
				         .Select(tvci => tvci.Content as GeneralPropertyPage).FirstOrDefault();
				if (pscmGeneral != null && m_Document != null)
				{
					pscmGeneral.SetProgramDocument(m_Document);
					pscmGeneral.SetCommentForMachine(m_Document.CommentForMachine);
					pscmGeneral.SetCommentForManufacturingReport
					    (m_Document.CommentForManufacturingReport);
				}
				if (m_Document != null)
				{
					// Because attaching depends on the collection existing, a document whose
					// assistant collection is null triggers no refreshes through this view, not
					// even through PropertyChanged.
					if (m_Document.PartVariableInitAssistants != null)
					{
						m_Document.PartVariableInitAssistants.CollectionChanged += PartVariableInitAssistants_CollectionChanged;
						m_Document.PropertyChanged += m_Document_PropertyChanged;
					}
				}
				OnPropertyChanged("Document");
			}
		}

		//-------------------------------------------------------------------
		void m_Document_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{ 
			// Only a change to the assistant collection property matters here; the refresh reads
			// the collection again from Document.
			if (String.Equals(_E.PropertyName, "PartVariableInitAssistants"))
			{
                RefreshISOAssistants();
			}
		}

        //-------------------------------------------------------------------
        public ObservableCollection<TreeViewControlItem> InfoPages
        {
            get
            {
                return m_InfoPages;
            }

            set
            {
                m_InfoPages = value;
                OnPropertyChanged("InfoPages");
            }
        }
	    
	    //---------------------------------------------------------------------
		public ObservableCollection<IView> SubViews
		{ 
			get
			{
				// A new empty collection is returned on each read, so this view exposes no
				// sub-views and anything added to the result is lost.
				return new ObservableCollection<IView>();
			}
		}

		//-------------------------------------------------------------------
		public bool IsChildExpanded
		{ 
			get	{ return false; }
		}

		//-------------------------------------------------------------------
		public bool IsSelected
		{
			get
			{ 
				return m_IsSelected;
			}

			set	
			{
				m_IsSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		//-------------------------------------------------------------------
		public DocumentView.DocumentView DocumentView
		{
			get
			{ 
				return m_DocumentView;
			}

			set	
			{
				// The collection handler is shared with the Document setter, so it is kept
				// attached exactly once when the old view is released.
				if (m_DocumentView != null)
				{
					m_DocumentView.PropertyChanged -= 
						m_DocumentView_PropertyChanged;

					if (m_DocumentView.EditionMainView != null)
					{
						m_DocumentView.EditionMainView.PropertyChanged -= 
							EditionMainViewOnPropertyChanged;
						if (Document != null && Document.PartVariableInitAssistants != null)
						{
							Document.PartVariableInitAssistants.CollectionChanged -=
							    PartVariableInitAssistants_CollectionChanged;
							Document.PartVariableInitAssistants.CollectionChanged +=
							    PartVariableInitAssistants_CollectionChanged;
						}
					}
				}
				m_DocumentView = value;
				if (m_DocumentView != null)
				{
					m_DocumentView.PropertyChanged +=
						m_DocumentView_PropertyChanged;

					// A view whose EditionMainView is null when it is assigned gets this handler
					// later, when the view raises an EditionMainView change.
					if (m_DocumentView.EditionMainView != null)
					{
						m_DocumentView.EditionMainView.PropertyChanged +=
							EditionMainViewOnPropertyChanged;
					}
				}
				OnPropertyChanged("DocumentView");
			}
		}

		private void m_DocumentView_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (String.Equals(e.PropertyName, "EditionMainView"))
			{
				// Each time an "EditionMainView" change arrives with a non-null value, a single
				// handler is ensured on the edition view and on the assistant collection. The
				// refresh then runs at once so the pages match the current edition view.
				if (m_DocumentView.EditionMainView != null)
				{
					m_DocumentView.EditionMainView.PropertyChanged -=
						EditionMainViewOnPropertyChanged;
					m_DocumentView.EditionMainView.PropertyChanged +=
						EditionMainViewOnPropertyChanged;
					if (Document != null && Document.PartVariableInitAssistants != null)
					{
						Document.PartVariableInitAssistants.CollectionChanged -=
						    PartVariableInitAssistants_CollectionChanged;
						Document.PartVariableInitAssistants.CollectionChanged +=
						    PartVariableInitAssistants_CollectionChanged;
                        RefreshISOAssistants();
					}
				}
			}
		}

		private void EditionMainViewOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			if (String.Equals(_PropertyChangedEventArgs.PropertyName, "PartVariableInitAssistants"))
			{
				// Guards the refresh, which reads Document without a null check of its own.
				if (Document != null && Document.PartVariableInitAssistants != null)
				{
                    RefreshISOAssistants();
				}
			}
		}

		private void PartVariableInitAssistants_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
            // Any add, remove, move or reset in the assistant collection triggers a full refresh,
            // whatever items the event arguments carry.
            RefreshISOAssistants();
		}

		/// <summary>
		/// Requires a non-null Document, because the first step reads Document.UserRight. Three
		/// stages follow: non-developer users lose every assistant page and the method stops;
		/// otherwise the pages are rebuilt when the view is unselected or the licence flag is
		/// false; finally, while the view is selected, parameter values are copied onto the
		/// existing pages.
		/// </summary>
		private void RefreshISOAssistants()
		{
			if (!Singleton.Security.UserRight.IsDevelopper(Document.UserRight))
			{
				// ToList takes a snapshot of the matches so that InfoPages can be changed inside
				// the loop.
				var toRemove =
					InfoPages.Where(tvci => tvci.Content is GenericISOAssistantControl).ToList();
				foreach (var etvci in toRemove)
				{
					// Dispose only handles pages still in InfoPages, so the control of a removed
					// page is released here.
					InfoPages.Remove(etvci);
					var uc = etvci.Content as GenericISOAssistantControl;
					if (uc != null)
					{
						ISOAssistant.ISOAssistantParameterObserver.UnregisterAll(uc.ISOAssistantBase);
						uc.Dispose();
					}
				}
				return;
			}
            // Example: with the generator page plus three old assistant pages and a document
            // holding two assistants, the three are removed and two new pages are added, leaving
            // three entries. When the view is selected and the flag is true, this block is skipped
            // and the existing pages are only synced below.
            if (!this.IsSelected || !m_ProgramingLicenceForSM)
            {
                var toRemove =
                    InfoPages.Where(tvci => tvci.Content is GenericISOAssistantControl).ToList();
                foreach (var etvci in toRemove)
                {
                    InfoPages.Remove(etvci);
                    var uc = etvci.Content as GenericISOAssistantControl;
                    if (uc != null)
                    {
                        ISOAssistant.ISOAssistantParameterObserver.UnregisterAll(uc.ISOAssistantBase);
                        uc.Dispose();
                    }
                }
            
                // Pages are built from Document in collection order, each labelled with the
                // assistant's Label and given the current selection state.
                foreach (var item in Document.PartVariableInitAssistants)
                {
                    var tviFrom =
                        new TreeViewControlItem();
                    tviFrom.DisplayName =
                        item.Label;

                    var uc = new GenericISOAssistantControl();

                    uc.ISOAssistantBase = item;
                    uc.IsSelected = this.IsSelected;
                    tviFrom.Content = uc;
                    InfoPages.Add(tviFrom);
                }

                // With at least one assistant, the flag is refreshed through IsOptionAvailable;
                // with an empty collection it keeps its previous value.
                if (Document.PartVariableInitAssistants.Count != 0)
                {
                    m_ProgramingLicenceForSM =
                        Singleton.Security.UserRight.IsOptionAvailable
                            (EnumApplicationOption.PartInfoV2BreakMachineAndStandardMachiningMenu);
                }
            }

            if (this.IsSelected)
            {
                // Values come from the document view's document when one is set, otherwise from
                // Document.
                var pd = Document;

                if (m_DocumentView != null)
                {
                    pd = m_DocumentView.Document;
                }
                foreach (var item in pd.PartVariableInitAssistants)
                {
                    // Takes the first page whose assistant has the same Name; an assistant with no
                    // matching page is skipped.
                    var ixs = m_InfoPages.Where(tvci => tvci.Content is GenericISOAssistantControl)
                        .FirstOrDefault(tvci => ((GenericISOAssistantControl)tvci.Content).ISOAssistantBase.Name == item.Name);

                    if (ixs != null)
                    {
                        foreach (var parameter in ((GenericISOAssistantControl)(ixs.Content)).ISOAssistantBase.Parameters)
                        {
                            // Parameters are matched by exact, case-sensitive name; page
                            // parameters without a counterpart keep their Value and Valid.
                            var ip = item.Parameters.FirstOrDefault(param => String.Equals(param.Name, parameter.Name));
                            if (ip != null)
                            {
                                parameter.Value = ip.Value;
                                parameter.Valid = ip.Valid;
                            }
                        }
                    }
                }
            }
		}
		#endregion
		
		#region PropertyChanged event
		//-------------------------------------------------------------------
		public event PropertyChangedEventHandler PropertyChanged;
		//-------------------------------------------------------------------
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copying the delegate to a local before the null check avoids a race with a handler
			// being removed between the check and the call. Every caller here passes the name
			// explicitly, so CallerMemberName is not relied on.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion
		
        //-------------------------------------------------------------------
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
            // Only F1 is handled: it opens the PDF help topic for the part info generator, and
            // every other key is ignored.
            if (_EventArgs.Key == System.Windows.Input.Key.F1)
            {
                ContextHelp.OpenContextHelp(MainViewModel, EnumHelpType.Pdf, "PartInfoGenerator");
            }
        }

        //-------------------------------------------------------------------
        public Boolean IsLiteView
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each read returns a new, empty control, so this view contributes no flyouts or window
        /// commands, and ViewControlContext is always null.
        /// </summary>
        public FlyoutsControl Flyouts => new FlyoutsControl();

		public WindowCommands LeftWindowCommands => new WindowCommands();

		public WindowCommands RightWindowCommands => new WindowCommands();
        
		public UserControl ViewControlContext { get => null; }
	}
}
