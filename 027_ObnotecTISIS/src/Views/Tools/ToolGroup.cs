using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Class representing a group of tool articles.
  /// </summary>
  public partial class ToolGroup : INotifyPropertyChanged, IDisposable
  {
    #region Private members
    private ProgramDocumentBase document;

    private Predicate<ToolArticle> filter;
    private string groupName;
    private bool isPathGroup;
    private ToolCatalog toolCatalog;
    private bool isWithoutToolArticle;
    private bool suspendArticleRefreshment = false;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ToolGroup"/> class.
    /// </summary>
    /// <param name="_GroupName">Name of the group.</param>
    /// <param name="_Filter">The filter.</param>
    /// <param name="_Document">The document.</param>
    /// <param name="_ToolCatalog">The tool catalog</param>
    /// <param name="_IsPathGroup">If set to <c>true</c> this group represents a path group.</param>
    /// <param name="_IsWithoutToolArticle">if set to <c>true</c> this group represents the "without tool article"</param>
    public ToolGroup(string _GroupName, Predicate<ToolArticle> _Filter, ProgramDocumentBase _Document, ToolCatalog _ToolCatalog, bool _IsPathGroup = true, bool _IsWithoutToolArticle = false)
    {
      document = _Document;
      Filter = _Filter;
      GroupName = _GroupName;
      IsPathGroup = _IsPathGroup;
      IsWithoutToolArticle = _IsWithoutToolArticle;

      ToolCatalog = _ToolCatalog;

      // Handlers are attached to the catalogs of the current path at construction time; Dispose
      // detaches from the catalogs of whatever path is current then.
      foreach (ToolCatalog toolCatalogItem in document.File.ToolCatalogs)
      {
        toolCatalogItem.PropertyChanged += ToolCatalogItemPropertyChanged;
        toolCatalogItem.ToolArticles.CollectionChanged += ToolArticlesCollectionChanged;
      }
    }

    /// <summary>
    /// Handles the PropertyChanged event of the toolCatalogItem control.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_EvtArgs">The <see cref="PropertyChangedEventArgs"/>
    /// instance containing the event data.</param>
    private void ToolCatalogItemPropertyChanged(object _Sender, PropertyChangedEventArgs _EvtArgs)
    {
      // A catalog that swaps in a new ToolArticles collection raises this; the new collection must
      // be hooked, or its changes would never reach the group.
      if (_EvtArgs.PropertyName.Equals("ToolArticles"))
      {
        // Add new event handler on the new collection
        ((ToolCatalog)_Sender).ToolArticles.CollectionChanged += ToolArticlesCollectionChanged;

        // Notify that the content has changed
        OnPropertyChanged("ToolArticles");
      }
    }

    /// <summary>
    /// Handles the collection changed event in orde ro notify that tool articles have changed
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_EvtArgs">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/>
    /// instance containing the event data.</param>
    private void ToolArticlesCollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _EvtArgs)
    {
      // While suspended, collection changes are dropped rather than queued;
      // ResumeArticleRefreshment raises one notification covering them all.
      if (!suspendArticleRefreshment)
      {
        OnPropertyChanged("ToolArticles");
      }
    }

    /// <summary>
    /// Suspend the article refreesment mechanism in order to mass adding items to a collection
    /// </summary>
    public void SuspendArticleRefreshment()
    {
      // Every call to this must be paired with ResumeArticleRefreshment, or the group stops
      // reporting article changes.
      suspendArticleRefreshment = true;
    }

    /// <summary>
    /// Resumes the article refreshment mechanism in order to mass adding items to a collection
    /// </summary>
    public void ResumeArticleRefreshment()
    {
      suspendArticleRefreshment = false;
      OnPropertyChanged("ToolArticles");
    }

    /// <summary>
    /// Gets or sets the filter.
    /// </summary>
    /// <value>
    /// The filter.
    /// </value>
    public Predicate<ToolArticle> Filter
    {
      get
      {
        return filter;
      }

      set
      {
        filter = value;
        // ToolArticles is computed from the filter, so changing the filter is announced as a
        // change of ToolArticles.
        OnPropertyChanged("ToolArticles");
      }
    }

    /// <summary>
    /// Gets or sets the tool articles.
    /// </summary>
    /// <value>
    /// The tool articles.
    /// </value>
    public List<ToolArticle> ToolArticles
    {
      get
      {
        // A new list is built on every read, so callers get a snapshot; edits to it do not affect
        // the catalogs.
        List<ToolArticle> toolArticleList = new List<ToolArticle>();
        foreach (ToolCatalog toolCatalogItem in document.File.ToolCatalogs)
        {
          foreach (ToolArticle toolArticleItem in toolCatalogItem.ToolArticles)
          {
            // Filter is called without a null check, so a group must always be given a filter.
            if (Filter(toolArticleItem))
            {
              toolArticleList.Add(toolArticleItem);
            }
          }
        }

        return toolArticleList;
      }
    }

    /// <summary>
    /// Gets or sets the name of the group.
    /// </summary>
    /// <value>
    /// The name of the group.
    /// </value>
    public string GroupName
    {
      get
      {
        return groupName;
      }

      set
      {
        groupName = value;
        OnPropertyChanged("GroupName");
      }
    }

    /// <summary>
    /// Gets or sets the tool catalog of the group
    /// </summary>
    public ToolCatalog ToolCatalog
    {
      get
      {
        return toolCatalog;
      }

      set
      {
        toolCatalog = value;
        OnPropertyChanged("ToolCatalog");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is path group.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is path group; otherwise, <c>false</c>.
    /// </value>
    public bool IsPathGroup
    {
      get
      {
        return isPathGroup;
      }

      set
      {
        isPathGroup = value;
        OnPropertyChanged("IsPathGroup");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is for spindles with no tool article.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is no path group; otherwise, <c>false</c>.
    /// </value>
    public bool IsWithoutToolArticle
    {
      get
      {
        return isWithoutToolArticle;
      }

      set
      {
        isWithoutToolArticle = value;
        OnPropertyChanged("IsWithoutToolArticle");
      }
    }


    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, 
    /// or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      // Only CollectionChanged handlers are removed here; the PropertyChanged handlers on the
      // catalogs stay attached.
      foreach (ObservableTrackableCollection<ToolArticle> toolArticles in document.File.ToolCatalogs.Select(_C => _C.ToolArticles))
      {
        toolArticles.CollectionChanged -= ToolArticlesCollectionChanged;
      }
    }

    #region INotifyPropertyChanged Impl

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Performs the notify property changed logic.
    /// </summary>
    /// <param name="_PropertyName">Name of the _ property.</param>
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
    #endregion
  }
}
