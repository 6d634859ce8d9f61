/*
 * Chooses between two data templates for a catalog synchronizer entry. It uses the
 * article-synchronizer template when the entry's external article or external tool is present and
 * has its reference in use, and the tool-synchronizer template otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.ImportCatalog;

namespace Obnotec.TISIS.Converters
{
    public class ToolArticleSynchronizerDataTemplateSelector : DataTemplateSelector
    {
        #region Private Fields

        private DataTemplate _activeToolArticleSynchronizerTemplate;
        private DataTemplate _activeToolSynchronizerTemplate;

        #endregion Private Fields

        #region Public Properties

        public DataTemplate ActiveToolArticleSynchronizerTemplate
        {
            get { return _activeToolArticleSynchronizerTemplate; }
            set { _activeToolArticleSynchronizerTemplate = value; }
        }

        public DataTemplate ActiveToolSynchronizerTemplate
        {
            get { return _activeToolSynchronizerTemplate; }
            set { _activeToolSynchronizerTemplate = value; }
        }

        #endregion Public Properties
        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ToolArticleSynchronizer toolArtSynchronizer)
            {
                // The null checks come first, so a missing external article or tool falls through
                // to the next test instead of throwing; the article is tested before the tool, but
                // both lead to the same template.
                if ((toolArtSynchronizer.ExternalToolArticle != null) && (toolArtSynchronizer.ExternalToolArticle.ReferenceIsUsed))
                    return _activeToolArticleSynchronizerTemplate;
                else if ((toolArtSynchronizer.ExternalTool != null) && (toolArtSynchronizer.ExternalTool.ReferenceIsUsed))
                    return _activeToolArticleSynchronizerTemplate;
                else
                    return ActiveToolSynchronizerTemplate;
            }

            // Other item types get null.
            return null;
        }

        #endregion Public Methods
    }
}
