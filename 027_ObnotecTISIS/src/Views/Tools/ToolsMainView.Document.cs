/*
 * Keeps the tool view in step with the program document it shows. Assigning a document detaches
 * handlers from the old document's catalogs, articles and tools, rebuilds the tool groups and
 * attaches the same handlers to the new document. The catalog filter used for the groups depends
 * on whether the document has a part, and catalogs for which HasActiveChannel is true get no
 * group. After that, tool, article and collection changes refresh the document's catalog tree,
 * article changes reload tool positions, and command manager changes refresh the multi-catalog
 * view while the control is loaded.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using DNCLib.Module;
using Singletons;
using Obnotec.DNCLib.Machine.Backend;
using Obnotec.DNCLib.MachineParts;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Interaction logic for ToolsMainView.xaml
    /// </summary>
    public partial class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Definition

        #region Properties

        /// <summary>
        /// Setting this replaces the whole view state: old handlers are removed first so the
        /// previous document's objects no longer call into this view, then the groups are rebuilt
        /// and handlers are attached to the new document's objects.
        /// </summary>
        public ProgramDocumentBase Document
        {
            get { return document; }
            set
            {
                if (document != null)
                {
                    document.PropertyChanged -= m_MainViewModel_PropertyChanged;
                    // The Document getter still returns the old document here, because the field
                    // is only replaced further down.
                    foreach (ToolCatalog _Catalog in Document.Machine.Catalogs)
                    {
                        foreach (ToolArticle _ToolArticle in _Catalog.Articles)
                        {
                            _ToolArticle.PropertyChanged -= ToolArticleOnPropertyChanged;
                            foreach (Tool _Tool in _ToolArticle.Tools)
                            {
                                _Tool.PropertyChanged -= Tool_PropertyChanged;
                            }
                            _ToolArticle.Tools.CollectionChanged -= Tools_CollectionChanged;
                        }
                        _Catalog.Articles.CollectionChanged -= ToolArticles_CollectionChanged;
                    }
                    document.Machine.CommandManager.PropertyChanged -= CommandManagerOnPropertyChanged;
                }
                document = value;
                // The library flyout is given the same document, so both parts of the view work on
                // one document.
                libraryFlyout.Document = value;
                document.Machine.CommandManager.PropertyChanged += CommandManagerOnPropertyChanged;
                // Each group is cleared before the list itself, so discarded groups release their
                // contents rather than only being dropped from the list.
                foreach (ToolGroup toolGroup in ToolGroups)
                {
                    toolGroup.Clear();
                }
                ToolGroups.Clear();
                // With a part, groups use IsArticleMatch and an extra group is added; without one,
                // groups use IsArticleInCatalog and there is no extra group.
                if (!DocumentBase.IsNullableArgument(document.Part))
                {
                    foreach (ToolCatalog m_Catalog in Document.Machine.Catalogs)
                    {
                        CatalogArticleFilter _ArticleFilter = new CatalogArticleFilter();
                        // Each catalog gets its own filter instance, so the predicate passed to
                        // its group is bound to that catalog alone.
                        _ArticleFilter.catalog = m_Catalog;
                        if (!HasActiveChannel(_ArticleFilter.catalog))
                        {
                            int iMachineToolCount = _ArticleFilter.catalog.MachineToolCount;
                            // The group label is the catalog's machine tool count as text, so a
                            // count of 12 gives the label "12".
                            ToolGroups.Add(new ToolGroup(iMachineToolCount.ToString(), _ArticleFilter.IsArticleMatch, Document, _ArticleFilter.catalog, ResourceReader.ReadInt32(6268) != 0, ResourceReader.ReadInt32(6272) != 0));
                        }
                    }
                    // This extra group is not tied to a catalog (null) and filters with
                    // HasMatchingCode from the shared DelegateCache.
                    ToolGroups.Add(new ToolGroup(StringResources.ReadInternedString(20200), DelegateCache.Instance.HasMatchingCode, Document, null, ResourceReader.ReadInt32(6276) != 0, ResourceReader.ReadInt32(6280) != 0));
                }
                else
                {
                    foreach (ToolCatalog m_Catalog in Document.Machine.Catalogs)
                    {
                        CatalogArticleFilter2 _ArticleFilter = new CatalogArticleFilter2();
                        _ArticleFilter.catalog = m_Catalog;
                        if (!HasActiveChannel(_ArticleFilter.catalog))
                        {
                            int iMachineToolCount = _ArticleFilter.catalog.MachineToolCount;
                            ToolGroups.Add(new ToolGroup(iMachineToolCount.ToString(), _ArticleFilter.IsArticleInCatalog, Document, _ArticleFilter.catalog, ResourceReader.ReadInt32(6284) != 0, ResourceReader.ReadInt32(6288) != 0));
                        }
                    }
                }
                // Subscriptions mirror the removals at the top of the setter, so a later document
                // change can detach exactly the handlers added here.
                if (document != null)
                {
                    foreach (ToolCatalog m_Catalog in Document.Machine.Catalogs)
                    {
                        foreach (ToolArticle _ToolArticle in m_Catalog.Articles)
                        {
                            _ToolArticle.PropertyChanged += ToolArticleOnPropertyChanged;
                            foreach (Tool _Tool in _ToolArticle.Tools)
                            {
                                _Tool.PropertyChanged += Tool_PropertyChanged;
                            }
                            _ToolArticle.Tools.CollectionChanged += Tools_CollectionChanged;
                        }
                        m_Catalog.Articles.CollectionChanged += ToolArticles_CollectionChanged;
                    }
                    document.PropertyChanged += m_MainViewModel_PropertyChanged;
                }
                // Bound views re-read the property once the rebuild and subscriptions are
                // complete.
                OnPropertyChanged(StringResources.ReadInternedString(7878));
            }
        }

        /// <summary>
        /// Looks up the controller at a resource-defined index, but only when the machine has more
        /// controllers than a resource-defined count. It takes that controller's first program
        /// channel that the filter matches for this catalog. A turning channel gives one resource
        /// flag. No controller, no matching channel or a non-turning channel gives the fallback
        /// flag.
        /// </summary>
        private bool HasActiveChannel(ToolCatalog _ToolCatalog)
        {
            ProgramChannelFilter _ChannelFilter = new ProgramChannelFilter();
            _ChannelFilter.catalog = _ToolCatalog;
            if (Document.Machine.Controllers.Count > ResourceReader.ReadInt32(6292))
            {
                ProgramChannel _ProgramChannel = Document.Machine.Controllers[ResourceReader.ReadInt32(6296)].ProgramChannels.FirstOrDefault(_ChannelFilter.IsChannelInCatalog);
                if (_ProgramChannel != null)
                {
                    if (_ProgramChannel.IsTurningChannel)
                    {
                        return ResourceReader.ReadInt32(6300) != 0;
                    }
                }
            }
            return ResourceReader.ReadInt32(6304) != 0;
        }

        /// <summary>
        /// Only one property name of the machine's command manager triggers the refresh.
        /// </summary>
        private void CommandManagerOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == StringResources.ReadInternedString(20235))
            {
                // Refreshing is skipped while the control is not loaded.
                if (IsLoaded)
                {
                    Document.MultiCatalogView.Refresh(ResourceReader.ReadInt32(6308) != 0);
                }
            }
        }

        /// <summary>
        /// Only additions refresh the catalog tree: a change that carries no new items, such as a
        /// pure removal, does nothing here, and added tools get no PropertyChanged handler from
        /// this method.
        /// </summary>
        private void Tools_CollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            if (_E.NewItems != null)
            {
                Document.CatalogTree.Refresh(Document.Machine);
            }
        }

        /// <summary>
        /// Keeps article and tool handlers in step with the catalog's article list, subscribing
        /// added articles and unsubscribing removed ones. The catalog tree is refreshed for every
        /// change, including ones that carry neither new nor old items.
        /// </summary>
        private void ToolArticles_CollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            if (_E.NewItems != null)
            {
                foreach (object _Object in _E.NewItems)
                {
                    if (_Object is ToolArticle _ToolArticle)
                    {
                        _ToolArticle.PropertyChanged += ToolArticleOnPropertyChanged;
                        foreach (Tool _Tool in _ToolArticle.Tools)
                        {
                            _Tool.PropertyChanged += Tool_PropertyChanged;
                        }
                    }
                }
            }
            if (_E.OldItems != null)
            {
                foreach (object _Object in _E.OldItems)
                {
                    if (_Object is ToolArticle _ToolArticle)
                    {
                        _ToolArticle.PropertyChanged -= ToolArticleOnPropertyChanged;
                        foreach (Tool _Tool in _ToolArticle.Tools)
                        {
                            _Tool.PropertyChanged -= Tool_PropertyChanged;
                        }
                    }
                }
            }
            Document.CatalogTree.Refresh(Document.Machine);
        }

        private void ToolArticleOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // The sender is passed through an as-cast, so a sender that is not a ToolArticle
            // reaches LoadToolPositions as null.
            if (_E.PropertyName == StringResources.ReadInternedString(20256))
            {
                LoadToolPositions(_Sender as ToolArticle);
            }
        }

        public string ToolTipText
        {
            // The tooltip text is a localized resource string, looked up on every read.
            get { return LocalizationManager.Translate(StringResources.ReadInternedString(20307), ResourceReader.ReadInt32(6312) != 0); }
        }

        private void Tool_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only the two property names checked here refresh the catalog tree; other tool
            // property changes are ignored.
            if (_E.PropertyName == StringResources.ReadInternedString(20366) || _E.PropertyName == StringResources.ReadInternedString(20387))
            {
                Document.CatalogTree.Refresh(Document.Machine);
            }
        }

        #endregion

        /// <summary>
        /// Setting this raises a change notification so bindings pick up the new view model.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return mainViewModel; }
            set
            {
                mainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }
        #endregion
    }
}
