// The forms in which the main view model opens article and zone catalogs and builds their tabs
// (MainViewModel.OpenArticleCatalog/OpenZoneCatalog): each forwards to the declared members.
using System.Windows;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Document
{
    public partial class ArticleCatalogDocument
    {
        /// <summary>A catalog document of the given main view model.</summary>
        public ArticleCatalogDocument(MainViewModel _MainViewModel) : this()
        {
            MainViewModel = _MainViewModel;
        }

        /// <summary>The main view model of the document (MainViewModel).</summary>
        public MainViewModel ViewModel
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }

        /// <summary>Loads the catalog file for the machine type (Open).</summary>
        public bool NewFile(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            return Open(_FileName, _MachineType, _AddToMRU, _NormalizeAfterOpening);
        }

        /// <summary>Loads the catalog from its text (OpenWithContent).</summary>
        public bool LoadCatalogPartsFromString(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            return OpenWithContent(_FileName, _Content, _MachineType);
        }
    }

    public partial class ZoneCatalogDocument
    {
        /// <summary>A zone catalog document of the given main view model.</summary>
        public ZoneCatalogDocument(MainViewModel _MainViewModel) : this()
        {
            MainViewModel = _MainViewModel;
        }

        /// <summary>Loads the zone catalog file for the machine type (Open).</summary>
        public bool NewFile(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            return Open(_FileName, _MachineType, _AddToMRU, _NormalizeAfterOpening);
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.Article
{
    using Obnotec.TISIS.Document;

    public partial class CatalogDocumentView
    {
        private bool m_ShowMemberCode;

        /// <summary>Whether the catalog shows the members' codes.</summary>
        public bool ShowMemberCode
        {
            get { return m_ShowMemberCode; }
        }

        public void DisplayMemberCode(bool _Display)
        {
            m_ShowMemberCode = _Display;
            OnPropertyChanged(nameof(ShowMemberCode));
        }

        /// <summary>Gives the view its document (Document).</summary>
        public void SetDocument(ArticleCatalogDocument _Document)
        {
            Document = _Document;
        }

        /// <summary>Binds the view and its sub-views to the main view model and the document (Initialize).</summary>
        public void SelectDocument(MainViewModel _MainViewModel)
        {
            Initialize(_MainViewModel);
        }

        /// <summary>The main view model of the view (MainViewModel).</summary>
        public MainViewModel ViewModel
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }

        /// <summary>A hidden view is collapsed.</summary>
        public bool IsHidden
        {
            get { return Visibility != Visibility.Visible; }
            set { Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    using Obnotec.TISIS.Document;

    public partial class ZoneCatalogView
    {
        private bool m_IsScanEnabled;

        /// <summary>Whether the zones can be scanned from the view.</summary>
        public bool IsScanEnabled
        {
            get { return m_IsScanEnabled; }
            set
            {
                m_IsScanEnabled = value;
                OnPropertyChanged(nameof(IsScanEnabled));
            }
        }

        /// <summary>Gives the view its document (Document).</summary>
        public void SetDocument(ZoneCatalogDocument _Document)
        {
            Document = _Document;
        }

        /// <summary>Binds the view and its sub-views to the main view model and the document (Initialize).</summary>
        public void SelectDocument(MainViewModel _MainViewModel)
        {
            Initialize(_MainViewModel);
        }
    }
}
