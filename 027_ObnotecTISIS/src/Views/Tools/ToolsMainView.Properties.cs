/*
 * Holds the bindable state and actions of the tool catalog view. Change notifications go through a
 * private handler. Picking a tool group also selects its catalog, and a new tool library on the
 * main view model selects that library's first catalog. The remaining actions reload the selected
 * physical support's items, open or close every article expander, and sort the selected catalog's
 * articles by tool code. Machine template, tool library, part and program all come from
 * MainViewModel, and CreateArticleRules passes them on together with the selected catalog.
 */
namespace Obnotec.TISIS.Views.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Configurator.Options;
    using Obnotec.TISIS.Database.ArticleRules;
    using Obnotec.TISIS.Document;
    using Obnotec.TISIS.Package.Model;
    using Obnotec.TISIS.Right;

    public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Public events

        /// <summary>
        /// Subscriptions are stored in the private propertyChangedHandler delegate, which
        /// OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => propertyChangedHandler += value;
            remove => propertyChangedHandler -= value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each read builds a new list of the integer values of Quadrant.I through Quadrant.X, in
        /// that order. LoadPhysicalSupports raises a change for it so that bindings read it again.
        /// </summary>
        public List<int> Quadrants => new List<int>
            {
                (int)Quadrant.I,
                (int)Quadrant.II,
                (int)Quadrant.III,
                (int)Quadrant.IV,
                (int)Quadrant.V,
                (int)Quadrant.VI,
                (int)Quadrant.VII,
                (int)Quadrant.VIII,
                (int)Quadrant.IX,
                (int)Quadrant.X
            };

        public EnumViewAlignment Alignment => EnumViewAlignment.Left;

        public ImageSource Image
        {
            get
            {
                // Each read creates a new bitmap. The URI must be set between BeginInit and
                // EndInit.
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(ViewIcon.ToolCatalogLeftOff);
                bitmap.EndInit();

                return bitmap;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(ViewIcon.ToolCatalogLeftOn);
                bitmap.EndInit();

                return bitmap;
            }
        }

        public ToolCatalog SelecteToolCatalog
        {
            get => catalog;

            // The setter notifies even when the same catalog is assigned again.
            set
            {
                catalog = value;
                OnPropertyChanged();
            }
        }

        public ToolGroup SelectedToolGroup
        {
            get => selectedToolGroup;

            set
            {
                selectedToolGroup = value;
                OnPropertyChanged();
                // A null group, or a group without a catalog, leaves the previously selected
                // catalog in place.
                if (value?.ToolCatalog != null)
                {
                    SelecteToolCatalog = value.ToolCatalog;
                }
            }
        }

        /// <summary>
        /// Each read returns a new empty collection, so items added to a returned instance are not
        /// kept.
        /// </summary>
        public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

        public bool IsChildExpanded
        {
            get => false;
        }

        /// <summary>
        /// The value is stored in the isRefreshing field, and the setter always raises a change.
        /// </summary>
        public bool IsSelected
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        private void m_MainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ToolLibrary changes matter here. A library with no catalogs makes
            // FirstOrDefault return null, which clears the selection, while a null library keeps
            // the current selection.
            if (e.PropertyName == nameof(ProgramDocumentBase.ToolLibrary))
            {
                if (MainViewModel.ToolLibrary != null)
                {
                    SelecteToolCatalog = MainViewModel.ToolLibrary.ToolCatalogs.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// When no name is passed, CallerMemberName supplies the name of the calling property.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null) => propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        public void AddTool(ToolCatalog _ToolCatalog) => MainViewModel.ToolManager.AddTool(_ToolCatalog);

        private ArticleRulesBase CreateArticleRules(ToolArticle newToolArticle)
        {
            // The machine template creates the rule object, and each context value is then set on
            // it. The catalog used is the one selected at the time of the call.
            var articleRules = MainViewModel.MachineTemplate.CreateArticleRule();
            articleRules.SetMachineTemplate(MainViewModel.MachineTemplate);
            articleRules.SetToolLibrary(MainViewModel.ToolLibrary);
            articleRules.SetPart(MainViewModel.Part);
            articleRules.SetProgram(MainViewModel.Program);
            articleRules.SetToolCatalog(SelecteToolCatalog);
            articleRules.SetToolArticle(newToolArticle);

            return articleRules;
        }

        private void ButtonAddArticle_OnClick(object _Sender, RoutedEventArgs _E) => AddNewToolArticle();

        private void ButtonAddTool_OnClick(object _Sender, RoutedEventArgs _E) => AddNewToolCatalog();

        /// <summary>
        /// Direct children of type T are added first, then each child's subtree in child order.
        /// Example: children A (an Expander containing Expander B) and C (an Expander) give [A, C,
        /// B]. A null object returns an empty list.
        /// </summary>
        public static List<T> FindDescendant<T>(DependencyObject obj) where T : DependencyObject
        {
            var resultList = new List<T>();
            if (null == obj)
            {
                return resultList;
            }

            var count = VisualTreeHelper.GetChildrenCount(obj);
            if (0 == count)
            {
                return resultList;
            }

            for (var i = 0; i < count; i += 1)
            {
                var v = VisualTreeHelper.GetChild(obj, i);
                if (v is T)
                {
                    resultList.Add(v as T);
                }
            }

            for (var i = 0; i < count; i += 1)
            {
                var allChildrenOf = FindDescendant<T>(VisualTreeHelper.GetChild(obj, i));
                resultList.AddRange(allChildrenOf);
            }

            return resultList;
        }

        /// <summary>
        /// SelectedPhysicalSupport must be set before this is called, since its Id and Name are
        /// read without a null check.
        /// </summary>
        public void LoadPhysicalSupports()
        {
            AllTools.Clear();
            StockTools.Clear();

            var physicaleSupportEnabled = ClientMachineOption.Instance.ProxyGetOptionStatus(EnumApplicationOption.EnablePhysicalSupports);
            var toolID = SelectedPhysicalSupport.Id;

            var AllItemsInPhysicaleSupport = PhysicalSupportHelper.GetPhysicalSupportFiles(document.MachineTemplate.PhysicalSupports, document.MachineTemplate, toolID, SelectedPhysicalSupport.Name, physicaleSupportEnabled);

            // The explicit type in foreach casts each item, so an item of another type throws
            // InvalidCastException.
            foreach (ArticlePhysicalSupportFile article in AllItemsInPhysicaleSupport)
            {
                AllTools.Add(article);
            }

            // This uses the machine template's option, while the file lookup above uses the client
            // machine option.
            var physicalSupportEnabledValue = MainViewModel.MachineTemplate.EnablePhysicalSupports == EnumOptionStatus.On;
            foreach (var catalog in MainViewModel.ToolLibrary.ToolCatalogs)
            {
                foreach (var articleI in catalog.ToolArticle)
                {
                    var stockI = articleI.Stock;
                    // With the option on, physical stock is counted instead of regular stock.
                    if (physicalSupportEnabledValue)
                    {
                        stockI = articleI.PhysicalStock;
                    }

                    // Articles with zero or negative stock are skipped. Only stocked articles
                    // missing from the selected support are passed to EnsurePhysicalSupport.
                    if (stockI > 0)
                    {
                        if (!PhysicalSupportHelper.ContainsArticle(articleI, SelectedPhysicalSupport.Name, physicalSupportEnabledValue))
                        {
                            EnsurePhysicalSupport(articleI);
                        }
                    }
                }
            }

            OnPropertyChanged(nameof(Quadrants));
            OnPropertyChanged(nameof(AllTools));
        }

        public void CollapseAllArticles()
        {
            // The warning does not stop the method, so the expanders are still collapsed
            // afterwards.
            if (!ClientMachineOption.Instance.ProxyGetOptionStatus(EnumApplicationOption.EnableExtendedArticleLegends))
            {
                MessageBoxManager.Instance.Show(Application.Current.MainWindow, TemplateTranslation.MachineOptionsTitle, MessageKeys.OptionActivationRequired, "", "", EnumMessageBoxType.Warning);
            }

            // Only expanders currently in the visual tree under mainTabControl are found.
            foreach (var expander in FindDescendant<Expander>(mainTabControl))
            {
                expander.IsExpanded = false;
            }
        }

        public void ExpandAllArticles()
        {
            // As in CollapseAllArticles, the expanders are still opened after the warning.
            if (!ClientMachineOption.Instance.ProxyGetOptionStatus(EnumApplicationOption.EnableExtendedArticleLegends))
            {
                MessageBoxManager.Instance.Show(Application.Current.MainWindow, TemplateTranslation.MachineOptionsTitle, MessageKeys.OptionActivationRequired, "", "", EnumMessageBoxType.Warning);
            }

            foreach (var expander in FindDescendant<Expander>(mainTabControl))
            {
                expander.IsExpanded = true;
            }
        }

        public void SortByArticleNumber()
        {
            // The query runs only when the new collection enumerates it. LINQ ordering is stable,
            // so articles with equal tool codes keep their relative order.
            var sortedToolArticle = (from s in SelecteToolCatalog.ToolArticle
                                     orderby s.ToolCode
                                     select s);

            // The catalog's collection is replaced by a new instance rather than reordered in
            // place.
            SelecteToolCatalog.ToolArticle = new ObservableCollection<ToolArticle>(sortedToolArticle);
        }
    }
    #endregion
}
