/*
 * Handles drag-and-drop of library tools onto the tool catalog and onto single tool articles, plus
 * clipboard copy and paste checks for tools in list views. A drop on a channel either offers to
 * overwrite a matching article's tools, adds a clone of the dropped article, or explains why it
 * cannot. A preview drop on an article element deals with drops whose article number matches and
 * marks them handled. Both drop paths replace tools through CopyToolsBetweenArticles. Exceptions
 * in the drop handlers are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Props;
using Obnotec.TISIS.ViewModels.Tools;
using Obnotec.TISIS.ViewModels.Tools.NCTools;
using Obnotec.TISIS.Views.Tools.Settings;
using Obnotec.TISIS.ViewModels.Settings;
using Obnotec.TISIS.Commands;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Interaction logic for ToolsMainView.xaml
  /// </summary>
  public
  partial
      class ToolsMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
  {
    #region Private methods

    private
    void
        ToolChannel_OnDrop(object _Sender, DragEventArgs _E)
    {
      var element = (FrameworkElement) _Sender;

      try
      {
        var catalog = element.DataContext as ToolCatalog;
        var item = _E.Data.GetData(typeof(LibraryItem)) as LibraryItem;

        if ((item != null) && (item.ContentType == LibraryContentType.Tool))
        {
          var tool = (LibraryTool) item.Data;

          // Article number 0 matches on synonym alone, otherwise both number and synonym must
          // match; a dropped article with number 0 and synonym S matches any catalog article with
          // synonym S.
          var article = tool.Article.ArticleNumber == 0
                            ? catalog.ToolArticles.FirstOrDefault(a => a.ArticleSynonym == tool.Article.ArticleSynonym)
                            : catalog.ToolArticles.FirstOrDefault(a => (a.ArticleNumber == tool.Article.ArticleNumber) &&
                                                                       (a.ArticleSynonym == tool.Article.ArticleSynonym));

          if (article != null)
          {
            // The message follows the matching rule above: synonym-only match versus full match.
            var message = tool.Article.ArticleNumber == 0
                              ? Strings.MachineToolCatalogReplaceCondition
                              : Strings.ToolArticleAllEqualReplaceCondition;

            var result = MessageBox.Show(message, string.Empty,
                                         MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only a Yes answer replaces the existing article's tools with clones of the dropped
            // ones; No leaves the catalog unchanged.
            if (result == MessageBoxResult.Yes)
              this.CopyToolsBetweenArticles(tool.Article, article);
          }
          else
          {
            // Articles numbered 0 skip FindToolPosition and are always treated as new.
            switch (tool.Article.ArticleNumber == 0
                        ? ArticleDropResult.New
                        : this.FindToolPosition(tool, catalog))
            {
              case ArticleDropResult.New:
                // A clone is added rather than the library's article instance, and the shell view
                // model is then notified.
                catalog.ToolArticles.Add((ToolArticle) tool.Article.Clone());
                this.Navigator.ShellViewModel.AcceptTool();
                break;

              case ArticleDropResult.InheritToolsParameters:
                MessageBox.Show(
                    Strings.ToolCatalogNewArticleInheritToolsParameters, string.Empty,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                break;

              case ArticleDropResult.CopyThisArticle:
                // Reuses the variable to find an article sharing the synonym, so the message can
                // name it.
                article = catalog.ToolArticles.FirstOrDefault(a => a.ArticleSynonym == tool.Article.ArticleSynonym);

                var message = new StringBuilder(Strings.ToolCatalogNewArticleCopyArticle + " " +
                                                tool.Article.ArticleSynonym.ToString());

                if (article != null)
                {
                  // The article's Description is used as a resource key for the localized text.
                  message.Append("\n" + article.ArticleNumber.ToString() + " " +
                                 Strings.ResourceManager.GetString(article.Description));
                }

                MessageBox.Show(message.ToString(), string.Empty, MessageBoxButton.OK,
                                MessageBoxImage.Information);
                break;
            }
          }
        }
      }
      catch (Exception exception)
      {
        EventLogger.Logger.LogError(Strings.SourceLogger, exception, LogConstants.NCTOOLSMAINVIEW_TOOLCHANNELONDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT,
                                    EventLogEntryType.Error, LogCategories.INPUT_TOOL);
      }
    }

    private
    void
        ToolArticleElement_OnPreviewDrop(object _Sender, DragEventArgs _E)
    {
      var element = (FrameworkElement) _Sender;

      try
      {
        var article = element.DataContext as ToolArticle;

        // Articles numbered 0 are not handled here.
        if (article.ArticleNumber != 0)
        {
          var item = _E.Data.GetData(typeof(LibraryItem)) as LibraryItem;

          if ((item != null) && (item.ContentType == LibraryContentType.Tool))
          {
            var tool = (LibraryTool) item.Data;

            // Only a matching article number is handled here; the synonym only chooses which
            // warning is shown.
            if (article.ArticleNumber == tool.Article.ArticleNumber)
            {
              var message = article.ArticleSynonym == tool.Article.ArticleSynonym
                                ? Strings.ToolArticleAllEqualReplaceCondition
                                : Strings.ToolArticleOnlyNumberEqualReplaceCondition;

              if (MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                  MessageBoxResult.Yes)
                this.CopyToolsBetweenArticles(tool.Article, article);

              // The event is marked handled whether or not the user agreed, so later drop handlers
              // in the route skip it.
              _E.Handled = true;
            }
          }
        }
      }
      catch (Exception exception)
      {
        EventLogger.Logger.LogError(Strings.SourceLogger, exception, LogConstants.NCTOOLSMAINVIEW_TOOLARTICLEELEMENTONPREVIEWDROPMETHODOBJECTSENDTOOLEVENTARGSEVENT,
                                    EventLogEntryType.Error, LogCategories.INPUT_TOOL);
      }
    }

    private
    void
        CopyToolsBetweenArticles(ToolArticle _Source, ToolArticle _Target)
    {
      // Locations are reset before the tools change and restored after; the two calls bracket the
      // whole swap.
      _Target.Catalog.ResetLocations();

      // Iterating a copy avoids modifying the collection while it is being enumerated.
      foreach (var tool in _Target.Tools.ToList())
      {
        // Remove existing tools
        _Target.Tools.Remove(tool);
      }

      // Each source tool is cloned, so the target receives its own tool objects.
      foreach (var articleTool in _Source.Tools)
      {
        // Add NC tools (definition)
        _Target.Tools.Add((Tool) articleTool.Clone());
      }

      _Target.Catalog.RestoreLocations();
    }

    private
    void
        ListView_LostFocus(object sender, RoutedEventArgs e)
    {
      var view = sender as ListView;
      if (view == null)
        return;
      // Clearing the selection on focus loss also makes PasteCommandCanExecute report false, since
      // paste needs a selected item.
      view.SelectedItem = null;
    }

   #region event handler code behind

    private
    void
        CopyCommandExecuted(object _Sender, ExecutedRoutedEventArgs _E)
    {
      var view = _Sender as ListView;

      if (view == null)
        return;

      var tool = view.SelectedItem as Tool;

      if (tool == null)
        return;

      // The tool is stored as an XML string so PasteCommandCanExecute can rebuild it with the same
      // serializer type.
      var serializer = new XmlSerializer(typeof(Tool));

      System.IO.StringWriter writer = new System.IO.StringWriter();
      serializer.Serialize(writer, tool);

      // Stored under the custom format name that PasteCommandCanExecute reads back.
      Clipboard.SetData("TISIS_Tool", writer.ToString());
    }

    private
    void
        PasteCommandCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
    {
      var view = _Sender as ListView;

      if (view == null)
      {
        _E.CanExecute = false;
        return;
      }

      var selectedLibraryTool = view.SelectedItem;

      var serializer = new XmlSerializer(typeof(Tool));

      // Anything other than a string under this format yields null and disables paste.
      var serializedData = Clipboard.GetData("TISIS_Tool") as string;

      if (string.IsNullOrWhiteSpace(serializedData))
      {
        _E.CanExecute = false;
        return;
      }

      // The clipboard content is deserialized on each query to confirm it really holds a Tool.
      var clipboardData = serializer.Deserialize(new System.IO.StringReader(serializedData)) as Tool;

      // Paste is enabled only when a list item is selected and the clipboard holds a Tool.
      _E.CanExecute = selectedLibraryTool != null && clipboardData != null;
    }

    #endregion

    #endregion
  }
}
