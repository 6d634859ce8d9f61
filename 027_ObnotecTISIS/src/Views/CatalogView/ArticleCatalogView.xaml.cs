using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.NCGenerator;
using Obnotec.DNCLib.Serialization;
using Obnotec.DNCLib.Update;
using Obnotec.TISIS.Common.Help;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Keyboard.Common.Enum;
using Obnotec.TISIS.MachineBackend.Common;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Views.CatalogView;
using Obnotec.TISIS.Views.DetailedDocumentGenerationView;

namespace Obnotec.TISIS.Views.CatalogView
{
    using Tool = Obnotec.DNCLib.ArticleCatalog.Data.Tool;

    /// <summary>
    /// Logique d'interaction pour ArticleCatalogView.xaml
    /// </summary>
    public partial class ArticleCatalogView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Attributs

        /// <summary>
        /// Référence vers le view model principal
        /// </summary>
        private MainViewModel fMainViewModel;

        /// <summary>
        /// Catalogue d'articles
        /// </summary>
        private ArticleCatalogDocument fDocument;

        /// <summary>
        /// Liste d'articles en cours d'édition
        /// </summary>
        private ObservableCollection<AddingToolArticle> fAddingToolArticles = null;

        /// <summary>
        /// Article sélectionnée 
        /// </summary>
        private GenericToolArticle fSelectedToolArticle = null;

        /// <summary>
        /// Informations générales associées au catalogue d'articles
        /// - Information sur la machine
        /// - Information sur le catalogue d'outils
        /// </summary>
        private InfoPackage fSelectedInfoPackage = null;

        /// <summary>
        /// Article physique sélectionné 
        /// </summary>
        private PhysicalToolArticle fSelectedPhysicalArticle = null;

        /// <summary>
        /// Tool supports associés au catalogue d'outils
        /// </summary>
        private ObservableDictionary<string, ObservableCollection<SupportPackage>> fToolSupports = null;

        /// <summary>
        /// Article en cours d'édition
        /// </summary>
        private AddingToolArticle fSelectedAddingToolArticle = null;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initialisation d'une nouvelle instance de la classe <see cref="ArticleCatalogView"/>
        /// </summary>
        public ArticleCatalogView()
        {
            // The view is its own DataContext, so the XAML bindings such as
            // MainViewModel.Project.ArticleCatalog and SelectedToolArticle resolve against this
            // class's properties.
            InitializeComponent();

            // Define DataContext
            DataContext = this;
        }

        #endregion

        #region Propriétés

        #region Interface IModule

        /// <summary>
        /// Libellé de la vue
        /// </summary>
        public string Label
        {
            get
            {
                return "Base de données des articles";
            }
        }

        /// <summary>
        /// Retourner le contrôle utilisateur correspondant à la vue
        /// Ne peut renvoyer null. Retourner UserControl.Empty s'il n'y pas de vue
        /// </summary>
        public UserControl View
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Retourner le contrôle utilisateur de la barre d'outils correspondant à la vue
        /// Ne peut renvoyer null. Retourner UserControl.Empty s'il n'y pas de vue
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                // Création de la barre d'outils
                ArticleCatalogMenuBar lArticleCatalogMenuBar = new ArticleCatalogMenuBar();

                // Mise à dispostion du catalogue
                lArticleCatalogMenuBar.Document = Document;

                lArticleCatalogMenuBar.MainViewModel = MainViewModel;

                return lArticleCatalogMenuBar;
            }
        }

        /// <summary>
        /// Méthode appelée quand la vue doit être affichée
        /// </summary>
        public void Show()
        {
        }

        /// <summary>
        /// Méthode appelée quand la vue ne doit plus être affichée
        /// </summary>
        public void Hide()
        {
        }

        /// <summary>
        /// Image à afficher sur le bouton de la vue dans la barre de menu
        /// </summary>
        public ImageSource Image
        {
            get
            {
                // A new BitmapImage is created on every read.
                var lBitmap = new BitmapImage();
                lBitmap.BeginInit();
                lBitmap.UriSource = new Uri("/TISIS;component/Resources/Catalog_64x64.png", UriKind.Relative);
                lBitmap.EndInit();

                return lBitmap;
            }
        }

        /// <summary>
        /// Image à afficher sur le bouton de la vue sélectionnée dans la barre de menu
        /// </summary>
        public ImageSource ImageSelected
        {
            get
            {
                var lBitmap = new BitmapImage();
                lBitmap.BeginInit();
                lBitmap.UriSource = new Uri("/TISIS;component/Resources/Catalog_64x64.png", UriKind.Relative);
                lBitmap.EndInit();

                return lBitmap;
            }
        }

        /// <summary>
        /// Emplacement du bouton de la vue dans la barre de menu (à droite ou à gauche)
        /// </summary>
        public EnumViewAlignment Alignment
        {
            get
            {
                return EnumViewAlignment.left;
            }
        }

        /// <summary>
        /// Attribut auxiliaire de la propriété VisibleInMainMenu
        /// </summary>
        private bool fVisibleInMainMenu = false;

        /// <summary>
        /// Indique si la vue doit apparaître dans la barre de menu
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            {
                return fVisibleInMainMenu;
            }
            set
            {
                fVisibleInMainMenu = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initialisation du view model
        /// </summary>
        /// <param name="_MainViewModel"></param>
        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        /// <summary>
        /// Retourner la liste des vues internes à la vue
        /// Peut renvoyer null s'il n'y a pas de sous-vue
        /// </summary>
        public ObservableCollection<IView> SubViews
        {
            get
            {
                // An empty collection is returned, not null.
                return new ObservableCollection<IView>();
            }
        }

        /// <summary>
        /// Indique si la vue est étendue
        /// Une vue étendue parmet d'afficher les sous-vue
        /// </summary>
        public bool IsChildExpanded
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Couleur associée à la vue quand elle est sélectionnée
        /// </summary>
        public Brush MainMenuSelectedColor
        {
            get
            {
                // A new brush is built from the resource colour, so callers never modify the
                // shared application resource.
                return new SolidColorBrush((Application.Current.Resources["TISISVeryLightGrayBrush"] as SolidColorBrush).Color);
            }
        }

        /// <summary>
        /// Couleur associée à la vue quand elle n'est pas sélectionnée
        /// </summary>
        public Brush MainMenuColor
        {
            get
            {
                return new SolidColorBrush((Application.Current.Resources["TISISVeryLightAppColorBrush"] as SolidColorBrush).Color);
            }
        }

        /// <summary>
        /// Attribut auxiliaire de la propriété IsSelected
        /// </summary>
        private bool fIsSelected = false;

        /// <summary>
        /// Indique si la vue est sélectionnée dans la barre de menu
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return fIsSelected;
            }
            set
            {
                fIsSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indique si la vue peut être fermée
        /// </summary>
        public bool IsClosable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Fermeture la vue
        /// </summary>
        /// <returns>True si la fermeture est effectuée, sinon false</returns>
        /// <remarks>Si IsClosable est true, alors cette méthode doit renvoyer false, sinon la méthode
        /// est appelée à chaque modification de propriété qui implémente INotifyPropertyChanged</remarks>
        public bool Close()
        {
            // The view is not closable, so Close always returns false.
            return false;
        }
        #endregion

        #region Propriétés

        /// <summary>
        /// Référence vers le view model principal
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return fMainViewModel;
            }
            set
            {
                fMainViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Référence vers le catalogue d'articles
        /// </summary>
        public ArticleCatalogDocument Document
        {
            get { return fDocument; }
            set
            {
                fDocument = value;

                // Subscriptions and the default selection happen only when MainViewModel is
                // already set and no article is selected yet. MainViewModel must therefore be
                // assigned before Document, and a later Document assignment does not subscribe
                // again.
                if (MainViewModel != null)
                {
                    // Initialisation uniquement si aucun article n'est encore sélectionné
                    if (SelectedToolArticle == null)
                    {
                        // Initialisation de l'arbre des supports outils pour permettre 
                        // à l'utilisateur de choisir les supports outils qu'il souhaite 
                        // voir apparaître dans le logiciel
                        InitializeToolSupport();

                        // Sélection du premier article par défaut
                        SelectedToolArticle = MainViewModel.Project.ArticleCatalog.FirstOrDefault();

                        // Mise à jour de la liste des articles en edition
                        AddingToolArticles = new ObservableCollection<AddingToolArticle>(FillDeleteAddingToolArticles());
                    }
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mêthode qui s'occupe de l'initialisation de l'arbre pour permettre
        /// à l'utilisateur de définir les supports outils qu'il veut voir apparaître 
        /// dans le logiciel
        /// </summary>
        private void InitializeToolSupport()
        {
            // Abonnement aux modifications des supports outils
            Document.MyMachineToolSupports.PropertyChanged += MachineToolSupports_PropertyChanged;

            // Récupération de l'arbre des ToolSupport
            fToolSupports = Document.MyMachineToolSupports;

            // Ajout de l'événement de la modification de la collection
            Document.MyMachineToolSupports.CollectionChanged += MachineToolSupports_CollectionChanged;

            // The dictionary key is the machine type as a string. The package collection is
            // watched only if that key exists now. A key added later is picked up in
            // MachineToolSupports_CollectionChanged.
            if (Document.MyMachineToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
            {
                // Ajout de l'événement de la modification de la collection
                Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()].CollectionChanged +=
                    ArticleCatalog_CollectionChanged;
            }
        }

        /// <summary>
        /// Désabonnement des événements liés aux supports outils
        /// </summary>
        public void Dispose()
        {
            // Désabonnement des modifications des supports outils
            Document.MyMachineToolSupports.PropertyChanged -= MachineToolSupports_PropertyChanged;

            fToolSupports = Document.MyMachineToolSupports;

            // Soustraction de l'événement de la modification de la collection
            Document.MyMachineToolSupports.CollectionChanged -= MachineToolSupports_CollectionChanged;

            if (Document.MyMachineToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
            {
                Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()].CollectionChanged -=
                    ArticleCatalog_CollectionChanged;
            }
        }

        /// <summary>
        /// Action à réaliser quand la collection des supports outils par type de machine a changé
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void MachineToolSupports_CollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _E)
        {
            // Catégories retirées
            if (_E.OldItems != null)
            {
                foreach (object lItem in _E.OldItems)
                {
                    // Récupération de la catégorie à supprimer
                    KeyValuePair<string, ObservableCollection<SupportPackage>> lKeyValuePair
                        = lItem is KeyValuePair<string, ObservableCollection<SupportPackage>> lPair
                            ? lPair
                            : default(KeyValuePair<string, ObservableCollection<SupportPackage>>);

                    // Récupération de la clé à supprimer
                    string lName = lKeyValuePair.Key;

                    // Test si la clé correspond au type de machine
                    if (!string.Equals(lName, MainViewModel.Project.InfoMachine.Machinetype.ToString())) continue;

                    // Soustraction de l'événement de la modification de la collection
                    lKeyValuePair.Value.CollectionChanged -= ArticleCatalog_CollectionChanged;
                }
            }
            // Catégories ajoutées
            if (_E.NewItems != null)
            {
                // Only a category whose key matches the current machine type gets the package
                // handler attached.
                foreach (object lItem in _E.NewItems)
                {
                    // Récupération de la catégorie ajoutée
                    KeyValuePair<string, ObservableCollection<SupportPackage>> lKeyValuePair
                        = lItem is KeyValuePair<string, ObservableCollection<SupportPackage>> lPair
                            ? lPair
                            : default(KeyValuePair<string, ObservableCollection<SupportPackage>>);

                    // Récupération du nom de la catégorie ajoutée
                    string lName = lKeyValuePair.Key;

                    // Test si la clé correspond au type de machine
                    if (!string.Equals(lName, MainViewModel.Project.InfoMachine.Machinetype.ToString())) continue;

                    // Ajout de l'événement de la modification de la collection
                    fToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()].CollectionChanged += ArticleCatalog_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Méthode qui sert à récupérer l'info package de l'article catalog
        /// par rapport au support outils sélectionné
        /// </summary>
        private InfoPackage GetInfoPackage(GenericToolArticle _GenericToolArticle)
        {
            // Vérification de l'instance
            if (_GenericToolArticle != null)
            {
                if (Document.MyMachineToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
                {
                    // Récupération du package contenant le support outil de l'article
                    SupportPackage lSupportPackage = Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()]
                                                   .FirstOrDefault(p => p.ToolSupports.Any(t => t.Id == _GenericToolArticle.ToolSupportId));

                    if (lSupportPackage != null)
                    {
                        // This returns the InfoPackage of the first package whose supports contain
                        // the article's ToolSupportId. It returns null for a null article, a
                        // missing machine type key, or no matching package.
                        return lSupportPackage.InfoPackage;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Méthode qui rend la liste des articles d'édition qui correspondent aux supports outils
        /// n'ayant pas encore d'article dans le catalogue
        /// </summary>
        /// <returns></returns>
        private IEnumerable<AddingToolArticle> FillDeleteAddingToolArticles()
        {
            // Initialiser la nouvelle liste à renvoyer
            ObservableCollection<AddingToolArticle> lMachineAddingToolArticle = new ObservableCollection<AddingToolArticle>();

            // Récupération des packages associés au type de machine
            ObservableCollection<SupportPackage> lSupportPackage = Document.MyMachineToolSupports
                .FirstOrDefault(p => string.Equals(p.Key, MainViewModel.Project.InfoMachine.Machinetype.ToString())).Value;

            if (lSupportPackage != null)
            {
                foreach (SupportPackage lSupport in lSupportPackage)
                {
                    // Récupération des supports outils unitaires
                    foreach (ToolSupport lToolSupport in lSupport.ToolSupports)
                    {
                        // Vérification qu'aucun article n'existe pour ce support outil
                        if (MainViewModel.Project.ArticleCatalog.FirstOrDefault(p => p.ToolSupportId == lToolSupport.Id) == null)
                        {
                            // Création d'un nouvelle instance pour l'article à ajouter
                            AddingToolArticle lAddingToolArticle = new AddingToolArticle();

                            // Association de l'article au support outil
                            lAddingToolArticle.Article.ToolSupportId = lToolSupport.Id;
                            lAddingToolArticle.Article.Name = lToolSupport.Name;

                            // Création d'une nouvelle référence d'outil physique
                            PhysicalToolArticle lNewPhysicalArticle = new PhysicalToolArticle();
                            // The first variant of a proposed article always gets Id 1.
                            lNewPhysicalArticle.Id = 1;

                            // Ajout dans la liste physique des articles 
                            lAddingToolArticle.Article.PhysicalToolArticles.Add(lNewPhysicalArticle);

                            // Positions is assigned after the variant was added to the list.
                            // Because it is the same instance, the article sees the new positions.
                            lNewPhysicalArticle.Positions = new ObservableTrackableCollection<Position>();

                            // Récupération des positions associées au support outil
                            foreach (ToolSupportPosition lToolSupportPosition in lToolSupport.ToolSupportPositions)
                            {
                                // Création d'une nouvelle instance pour la Position
                                Position lPosition = new Position();

                                // Récupération du niveau
                                lPosition.Level = lToolSupportPosition.Level;

                                // Création d'une nouvelle collection d'outils
                                lPosition.Tools = new ObservableTrackableCollection<Tool>();

                                // Récupération des outils par position
                                foreach (Package.Model.Tool lTool in lToolSupportPosition.Tools)
                                {
                                    // Each tool is copied field by field into a catalogue Tool, so
                                    // the catalogue does not share instances with the support
                                    // package.
                                    Tool lNewTool = new Tool();
                                    lNewTool.Id = lTool.Id;
                                    lNewTool.ToolType = (int)lTool.ToolType;
                                    lNewTool.CuttingLength = lTool.CuttingLength;

                                    // Copie de la géométrie de l'outil
                                    lNewTool.Geometry = new MachineToolSupportGeometry();
                                    lNewTool.Geometry.External = lTool.Geometry.External;
                                    lNewTool.Geometry.Internal = lTool.Geometry.Internal;
                                    lNewTool.Geometry.Tangent = lTool.Geometry.Tangent;
                                    lNewTool.Geometry.ToolSetter = lTool.Geometry.ToolSetter;

                                    // Ajout des outils par position
                                    lPosition.Tools.Add(lNewTool);
                                }

                                // Ajout de la position à l'article physique
                                lNewPhysicalArticle.Positions.Add(lPosition);
                            }

                            // Ajouter à la liste à renvoyer
                            lMachineAddingToolArticle.Add(lAddingToolArticle);
                        }
                    }
                }
            }

            // Renvoyer la nouvelle liste
            return lMachineAddingToolArticle;
        }

        /// <summary>
        /// Liste d'articles en cours d'édition
        /// </summary>
        public ObservableCollection<AddingToolArticle> AddingToolArticles
        {
            get { return fAddingToolArticles; }
            set
            {
                fAddingToolArticles = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Article sélectionnée 
        /// </summary>
        public GenericToolArticle SelectedToolArticle
        {
            get
            {
                return fSelectedToolArticle;
            }
            set
            {
                fSelectedToolArticle = value;
                // Changing the article always moves the variant selection to its first physical
                // article, or to null when the article is null or has no variants.
                SelectedPhysicalArticle = fSelectedToolArticle?.PhysicalToolArticles.FirstOrDefault();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Article physique sélectionné 
        /// </summary>
        public PhysicalToolArticle SelectedPhysicalArticle
        {
            get
            {
                return fSelectedPhysicalArticle;
            }
            set
            {
                fSelectedPhysicalArticle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Informations générales associées au catalogue d'articles
        /// - Information sur la machine
        /// - Information sur le catalogue d'outils
        /// </summary>
        public InfoPackage SelectedInfoPackage
        {
            get
            {
                return fSelectedInfoPackage;
            }
            set
            {
                fSelectedInfoPackage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Article en cours d'édition
        /// </summary>
        public AddingToolArticle SelectedAddingToolArticle
        {
            get
            {
                return fSelectedAddingToolArticle;
            }
            set
            {
                // Only one adding article carries IsSelected = true at a time. The previous one is
                // cleared before the new one is flagged.
                if (fSelectedAddingToolArticle != null)
                {
                    fSelectedAddingToolArticle.IsSelected = false;
                }

                fSelectedAddingToolArticle = value;

                if (fSelectedAddingToolArticle != null)
                {
                    fSelectedAddingToolArticle.IsSelected = true;
                }
                OnPropertyChanged();
            }
        }

        #endregion

        #endregion

        #region Evénements

        /// <summary>
        /// Ouverture de la fenêtre d'édition des positions de l'article sélectionné
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonMachineArticleEdit_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Instancier la fénetre d'édition des articles
            EditingToolArticlePositionsWindow lEditWindow = new EditingToolArticlePositionsWindow();
            lEditWindow.Owner = Application.Current.MainWindow;

            if (SelectedToolArticle != null && SelectedPhysicalArticle != null)
            {
                lEditWindow.SelectedToolArticle = SelectedToolArticle;
                lEditWindow.Position = SelectedPhysicalArticle.Positions.FirstOrDefault();
                lEditWindow.SelectedPhysicalArticle = SelectedPhysicalArticle;
                lEditWindow.MainViewModel = MainViewModel;
                lEditWindow.Initialize();

                // Affichage de la fenêtre
                lEditWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Mise à jour des informations du package selon l'onglet sélectionné
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void TabControl_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // Index 0 is the catalogue tab and index 1 is the adding tab. SelectionChanged bubbles
            // up from the inner ListBoxes too, so this handler also runs when a list selection
            // changes, and the info package then follows the selected item.
            switch ((_Sender as TabControl).SelectedIndex)
            {
                // Onglet du catalogue
                case 0:
                    // Mise à jour de la valeur pour déclencher l'affichage de l'arbre de supports outils
                    SelectedInfoPackage = GetInfoPackage(SelectedToolArticle);
                    break;
                // Onglet d'ajout d'articles
                case 1:
                    if (SelectedAddingToolArticle != null)
                    {
                        // Mise à jour de la valeur pour déclencher l'affichage de l'arbre de supports outils
                        SelectedInfoPackage = GetInfoPackage(SelectedAddingToolArticle.Article);
                    }
                    else
                    {
                        // With nothing selected in the adding tab, the support tree display is
                        // cleared.
                        SelectedInfoPackage = null;
                    }
                    break;
            }

        }

        /// <summary>
        /// Conversion des dimensions des outils de l'article selon l'unité de la machine
        /// </summary>
        /// <param name="_Article"></param>
        private void ConvertToMachineUnit(GenericToolArticle _Article)
        {
            if (MainViewModel.Project.InfoMachine.Unit == EnumUnit.Inch)
            {
                foreach (PhysicalToolArticle lPhysicalArticle in _Article.PhysicalToolArticles)
                {
                    foreach (Position lPosition in lPhysicalArticle.Positions)
                    {
                        foreach (Tool lTool in lPosition.Tools)
                        {
                            MachineToolSupportGeometry lGeometry = lTool.Geometry;
                            // Lengths are divided by 25.4 millimetres per inch. For example, 50.8
                            // becomes 2.0. The conversion runs only when the machine unit is Inch,
                            // and it runs before the article joins the catalogue.
                            lGeometry.External = lGeometry.External / 25.4;
                            lGeometry.Internal = lGeometry.Internal / 25.4;
                            lGeometry.Tangent = lGeometry.Tangent / 25.4;
                            lGeometry.ToolSetter = lGeometry.ToolSetter / 25.4;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ajout de l'article en cours d'édition dans le catalogue
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonAddNewArticle_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // vérifier la présence d'un article en cours d'édition
            if (SelectedAddingToolArticle != null)
            {
                // Récupérer le catalogue d'article
                List<GenericToolArticle> lArticleCatalog = new List<GenericToolArticle>(MainViewModel.Project.ArticleCatalog);

                // Conversion des dimensions selon l'unité de la machine
                ConvertToMachineUnit(SelectedAddingToolArticle.Article);

                // Insérer l'article à la fin de la liste provisoire
                lArticleCatalog.Add(SelectedAddingToolArticle.Article);

                // Traduction du nom de l'article
                SelectedAddingToolArticle.Article.Name = TranslationManager.Translate(SelectedAddingToolArticle.Article.Name, false);

                // Mise à jour du catalogue trié selon l'id du support outil
                MainViewModel.Project.ArticleCatalog = new ObservableTrackableCollection<GenericToolArticle>(lArticleCatalog.OrderBy(p => p.ToolSupportId));

                // Suppression de l'article de la liste provisoire
                AddingToolArticles.Remove(SelectedAddingToolArticle);
                // Clearing the selection also clears IsSelected on the item that was removed.
                SelectedAddingToolArticle = null;
            }
        }

        /// <summary>
        /// Abonnement aux événements undo/redo au chargement de la vue
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ArticleCatalogView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Enregistrement d'un événement pour le rafraîchissement général de l'article lors d'undo
            MainViewModel.Project.CommandManager.AfterUndoEvent += AfterUndoArticleCatalogEvent;

            // Enregistrement d'un événement pour le rafraîchissement général de l'article lors d'redo
            MainViewModel.Project.CommandManager.AfterRedoEvent += AfterRedoArticleCatalogEvent;
        }

        /// <summary>
        /// Action à réaliser quand une propriété des supports outils a changé
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void MachineToolSupports_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Test si le propriété associée aux supports outils
            if (string.Equals(_E.PropertyName, TisisResources.ArticleCatalogToolSupportsModelName))
            {
                // The old collections are unsubscribed before the new ones are subscribed, so each
                // handler stays attached only once.
                if (fToolSupports != null)
                {
                    // Soustraction de l'événement de la modification de la collection
                    fToolSupports.CollectionChanged -= MachineToolSupports_CollectionChanged;

                    if (fToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
                        fToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()].CollectionChanged -= ArticleCatalog_CollectionChanged;
                }

                // Récupération de la nouvelle collection
                fToolSupports = Document.MyMachineToolSupports;

                // Ajout de l'événement de la modification de la collection
                if (fToolSupports != null)
                {
                    Document.MyMachineToolSupports.CollectionChanged += MachineToolSupports_CollectionChanged;

                    if (fToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
                        Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()].CollectionChanged += ArticleCatalog_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Action à réaliser quand la collection des packages du type de machine a changé
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ArticleCatalog_CollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _E)
        {
            // The changes to RemovedToolSupports and the rebuild of the adding list are grouped
            // between StartTransaction and EndTransaction.
            MainViewModel.Project.CommandManager.StartTransaction();

            // Packages retirés
            if (_E.OldItems != null)
            {
                foreach (object lItem in _E.OldItems)
                {
                    // Récupération de la catégorie à supprimer
                    if (!(lItem is SupportPackage lCategorie)) continue;

                    // Récupération du support outil associé à la collection retirée
                    ToolSupport lToolSupport = lCategorie.ToolSupports.FirstOrDefault();

                    // Test s'il y un support outils à retirer
                    if (lToolSupport == null) continue;

                    // Récupération de l'id support outil
                    int lId = lToolSupport.Id;

                    // Mémorisation du support outil retiré
                    if (!ArticleCatalogHandling.RemovedToolSupports.ContainsKey(lId))
                    {
                        ArticleCatalogHandling.RemovedToolSupports.Add(lId, lCategorie.Name);
                    }
                }
            }

            // Mise à jour de la liste des articles en édition
            AddingToolArticles = new ObservableCollection<AddingToolArticle>(FillDeleteAddingToolArticles());

            MainViewModel.Project.CommandManager.EndTransaction();
        }

        /// <summary>
        /// Action à réaliser quand l'article a été modifié avec la fonction redo
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void AfterRedoArticleCatalogEvent(object _Sender, CommandManagerEventArgs _E)
        {
            // After redo, the catalogue may have gained or lost articles, so the list of supports
            // without an article is recomputed.
            AddingToolArticles = new ObservableCollection<AddingToolArticle>(FillDeleteAddingToolArticles());

            // Note : Ce code semble inutile, mais il est nécessaire pour
            // forcer le rafraîchissement de l'affichage de la liste provisoire
            SelectedAddingToolArticle = null;
        }

        /// <summary>
        /// Action à réaliser quand l'article a été modifié avec la fonction undo
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void AfterUndoArticleCatalogEvent(object _Sender, CommandManagerEventArgs _E)
        {
            // After undo, the list is recomputed for the same reason as after redo.
            AddingToolArticles = new ObservableCollection<AddingToolArticle>(FillDeleteAddingToolArticles());

            // Note : Ce code semble inutile, mais il est nécessaire pour
            // forcer le rafraîchissement de l'affichage de la liste provisoire
            SelectedAddingToolArticle = null;
        }

        /// <summary>
        /// Action à pour détruire l'objet
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ArticleCatalogView_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            // Désabonnement de l'événement undo
            MainViewModel.Project.CommandManager.AfterUndoEvent -= AfterUndoArticleCatalogEvent;

            // Désabonnement de l'événement redo
            MainViewModel.Project.CommandManager.AfterRedoEvent -= AfterRedoArticleCatalogEvent;

        }

        /// <summary>
        /// Action à exécuter quand une touche du clavier est pressée
        /// </summary>
        /// <param name="_EventArgs"></param>
        /// <returns></returns>
        public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs)
        {
            // The shortcut applies only while this view is the active one. F4 closes the main grid
            // view.
            if ((int)MainViewModel.ActiveViewIndex == (int)EnumViewIndex.ArticleCatalog)
                switch (_EventArgs.Key)
                {
                    case System.Windows.Input.Key.F4:
                        MainViewModel.CloseMainGridView();
                        break;
                }
        }

        #endregion

        #region Methodes
        /// <summary>
        /// Méthode pour supprimer l'article sélectionné du catalogue
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonMachineArticleDelete_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedToolArticle != null)
            {
                // Message d'avertissement pour confirmer la suppression
                MessageBoxResult lMessageBoxResult = MessageBox.Show(TranslationManager.Translate(TisisResources.ArticleCatalogDeleteToolArticleWarningText, false), "", MessageBoxButton.OKCancel, MessageBoxImage.Error);

                if (lMessageBoxResult == MessageBoxResult.Cancel)
                {
                    return;
                }

                // Suppression de l'article du catalogue
                MainViewModel.Project.ArticleCatalog.Remove(SelectedToolArticle);

                // Mettre à jour la valeur à null après suppression de l'article
                SelectedToolArticle = null;

                // Mise à jour de la liste des articles en édition
                AddingToolArticles = new ObservableCollection<AddingToolArticle>(FillDeleteAddingToolArticles());
            }
        }


        /// <summary>
        /// Méthode qui permet de rénitialiser l'article physique sélectionné à partir de son support outil :
        /// - Les positions du support outil
        /// - Les outils que contiennent les positions
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonMachineArticleReinitialize_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Test si un article est sélectionné
            if (SelectedToolArticle != null)
            {
                // Test si un article physique est sélectionné
                if (SelectedPhysicalArticle != null)
                {
                    if (Document.MyMachineToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
                    {
                        // Tester l'existance d'un package contenant le support outil de l'article
                        SupportPackage lSupportPackage = Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()]
                              .FirstOrDefault(p => p.ToolSupports.Any(t => t.Id == SelectedToolArticle.ToolSupportId
                                                                           && t.MachineType == MainViewModel.Project.InfoMachine.Machinetype));

                        if (lSupportPackage != null)
                        {
                            // Question de précaution car il n'y a plus de retour en arrière à partir du moment où les articles soient réinitialisés
                            MessageBoxResult lMessageBoxResult = MessageBox.Show(TranslationManager.Translate(TisisResources.ArticleCatalogReinitialize, false), "", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);

                            // Cancel returns before anything is modified.
                            if (lMessageBoxResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }

                            // Support outil correspondant à l'article
                            ToolSupport lToolSupport = lSupportPackage.ToolSupports
                                .FirstOrDefault(t => t.Id == SelectedToolArticle.ToolSupportId
                                                     && t.MachineType == MainViewModel.Project.InfoMachine.Machinetype);

                            // The article's positions are rebuilt from the support's current
                            // positions and tools, replacing any edits made to the selected
                            // variant.
                            if (lToolSupport != null)
                            {
                                // Construire une liste trackable pour les positions
                                ObservableTrackableCollection<Position> lEmptyPositions = new ObservableTrackableCollection<Position>();

                                // Itérarion par rapport aux positions qu'il y a sur le support outil
                                foreach (ToolSupportPosition lToolSupportPosition in lToolSupport.ToolSupportPositions)
                                {
                                    // Création d'une nouvelle instance pour la Position
                                    Position lIterationPositions = new Position();

                                    // Récupération du niveau
                                    lIterationPositions.Level = lToolSupportPosition.Level;

                                    // Création d'une nouvelle collection d'outils
                                    ObservableTrackableCollection<Tool> lEmptyTools = new ObservableTrackableCollection<Tool>();
                                    foreach (Package.Model.Tool lTool in lToolSupportPosition.Tools)
                                    {
                                        Tool lNewTool = new Tool();
                                        lNewTool.Geometry.External = lTool.Geometry.External;
                                        lNewTool.Geometry.Internal = lTool.Geometry.Internal;
                                        lNewTool.Geometry.Tangent = lTool.Geometry.Tangent;
                                        lNewTool.Geometry.ToolSetter = lTool.Geometry.ToolSetter;
                                        lNewTool.Id = lTool.Id;
                                        lNewTool.ToolType = (int)lTool.ToolType;
                                        // Inséret l'outil
                                        lEmptyTools.Add(lNewTool);
                                    }
                                    // Mettre à jour la liste des outils pour chaque position
                                    lIterationPositions.Tools = new ObservableTrackableCollection<Tool>(lEmptyTools);

                                    // Inserter la postion
                                    lEmptyPositions.Add(lIterationPositions);
                                }

                                // Nouvel article physique conservant l'identifiant de l'article remplacé
                                PhysicalToolArticle lNewPhysicalArticle = new PhysicalToolArticle();
                                // The replacement keeps the Id of the variant it replaces, so the
                                // variant keeps its identity while its positions and tools are
                                // rebuilt from the tool support.
                                lNewPhysicalArticle.Id = SelectedPhysicalArticle.Id;
                                lNewPhysicalArticle.Positions = new ObservableTrackableCollection<Position>(lEmptyPositions);

                                // Remplacer l'article physique sélectionné dans l'article
                                int lIndex = SelectedToolArticle.PhysicalToolArticles.IndexOf(SelectedPhysicalArticle);
                                // The variant is replaced in place by index, so its place in the
                                // list is kept. The index is taken while SelectedPhysicalArticle
                                // still points at the old instance.
                                SelectedToolArticle.PhysicalToolArticles[lIndex] = lNewPhysicalArticle;

                                // Mettre à jour la sélection
                                SelectedPhysicalArticle = lNewPhysicalArticle;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Evénement déclenché lors du changement d'une propriété
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Déclenchement de l'événement PropertyChanged
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local, so an unsubscription between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler lPropertyChanged = PropertyChanged;

            if (lPropertyChanged != null)
            {
                lPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region UI Validation

        /// <summary>
        /// Indique si la vue est une vue allégée
        /// </summary>
        public bool IsLiteView => false;


        /// <summary>
        /// Commandes de fenêtre à gauche
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands => new MahApps.Metro.Controls.WindowCommands();

        /// <summary>
        /// Commandes de fenêtre à droite
        /// </summary>
        public MahApps.Metro.Controls.WindowCommands RightWindowCommands => new MahApps.Metro.Controls.WindowCommands();

        /// <summary>
        /// Flyouts de la vue
        /// </summary>
        public MahApps.Metro.Controls.FlyoutsControl Flyouts => new MahApps.Metro.Controls.FlyoutsControl();

        /// <summary>
        /// Contexte de contrôle de la vue
        /// </summary>
        public UserControl ViewControlContext => null;

        #endregion


        /// <summary>
        /// Evénement qui permet d'ajouter un article physique à l'article du catalogue
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonAddPhysicalArticle_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The button sits inside the item template, so its DataContext is the row's article.
            // Clicking it also makes that row the selected article, which resets the variant
            // selection.
            SelectedToolArticle = (_Sender as FrameworkElement)?.DataContext as GenericToolArticle;

            if (SelectedToolArticle == null)
            {
                return;
            }

            // Si le type de machine n'a pas de supports outils, il n'y a rien à faire
            if (!Document.MyMachineToolSupports.ContainsKey(MainViewModel.Project.InfoMachine.Machinetype.ToString()))
            {
                return;
            }

            // Si aucun package ne contient le support outil de l'article, il n'y a rien à faire
            SupportPackage lSupportPackage = Document.MyMachineToolSupports[MainViewModel.Project.InfoMachine.Machinetype.ToString()]
                .FirstOrDefault(p => p.ToolSupports.Any(t => t.Id == SelectedToolArticle.ToolSupportId
                                                             && t.MachineType == MainViewModel.Project.InfoMachine.Machinetype));
            if (lSupportPackage == null)
            {
                return;
            }

            // Si l'article n'est pas associé à un support outil du package, il n'y a rien à faire
            ToolSupport lToolSupport = lSupportPackage.ToolSupports
                .FirstOrDefault(t => t.Id == SelectedToolArticle.ToolSupportId
                                     && t.MachineType == MainViewModel.Project.InfoMachine.Machinetype);
            if (lToolSupport == null)
            {
                return;
            }

            // Construire une liste trackable pour les positions
            ObservableTrackableCollection<Position> lPositions = new ObservableTrackableCollection<Position>();

            // Récupération des positions associées au support outil
            foreach (ToolSupportPosition lToolSupportPosition in lToolSupport.ToolSupportPositions)
            {
                // Création d'une nouvelle instance pour la Position
                Position lPosition = new Position();

                // Récupération du niveau
                lPosition.Level = lToolSupportPosition.Level;

                // Création d'une nouvelle collection d'outils
                ObservableTrackableCollection<Tool> lTools = new ObservableTrackableCollection<Tool>();
                foreach (Package.Model.Tool lTool in lToolSupportPosition.Tools)
                {
                    Tool lNewTool = new Tool();
                    lNewTool.Geometry.External = lTool.Geometry.External;
                    lNewTool.Geometry.Internal = lTool.Geometry.Internal;
                    lNewTool.Geometry.Tangent = lTool.Geometry.Tangent;
                    lNewTool.Geometry.ToolSetter = lTool.Geometry.ToolSetter;
                    lNewTool.Id = lTool.Id;
                    lNewTool.ToolType = (int)lTool.ToolType;

                    // Ajout à la position
                    lTools.Add(lNewTool);
                }

                // The position receives a copy of the temporary tool list.
                lPosition.Tools = new ObservableTrackableCollection<Tool>(lTools);

                // Ajout de la position
                lPositions.Add(lPosition);
            }

            // Création d'une nouvelle référence d'outil physique avec l'identifiant suivant
            PhysicalToolArticle lNewPhysicalArticle = new PhysicalToolArticle();
            // The new variant takes the highest existing Id plus one. For example, Ids 1 and 3
            // give 4, and an empty list gives 1. An Id that is not the current maximum is never
            // reused.
            int lId = SelectedToolArticle.PhysicalToolArticles.Any()
                ? SelectedToolArticle.PhysicalToolArticles.Max(p => p.Id) + 1
                : 1;
            lNewPhysicalArticle.Id = lId;
            lNewPhysicalArticle.Positions = new ObservableTrackableCollection<Position>(lPositions);

            // Ajout de l'article physique dans l'article sélectionné
            SelectedToolArticle.PhysicalToolArticles.Add(lNewPhysicalArticle);

            // Mettre à jour l'article physique sélectionné
            SelectedPhysicalArticle = lNewPhysicalArticle;
        }


        /// <summary>
        /// Evénement de suppression d'article physiques depuis le catalog
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonDeletePhysicalArticle_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Récupère le bouton associée à l'action (en l'occurence l'article physique sélectionné)
            PhysicalToolArticle lSelectedArticle = (_Sender as FrameworkElement)?.DataContext as PhysicalToolArticle;

            // The variant comes from the clicked row, not from SelectedPhysicalArticle.
            if (lSelectedArticle == null)
            {
                return;
            }

            // Test si un article du catalogue est sélectionné pour effacer l'article physique
            if (SelectedToolArticle != null)
            {
                bool lIsRemoved = SelectedToolArticle.PhysicalToolArticles.Remove(lSelectedArticle);

                // mettre à jour l'article physique sélectionné
                SelectedPhysicalArticle = SelectedToolArticle.PhysicalToolArticles.FirstOrDefault();
            }
        }
    }
}
