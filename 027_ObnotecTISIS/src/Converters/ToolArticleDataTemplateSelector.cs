/*
 * Picks one of two data templates for a tool article row, according to whether its reference is in
 * use; both templates are supplied through the public properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Converters
{
    public class ToolArticleDataTemplateSelector : DataTemplateSelector
    {
        #region Private Fields

        /// <summary>
        /// Backing fields for the two templates; nothing here checks that they have been set.
        /// </summary>
        private DataTemplate _activeToolArticleTemplate;
        private DataTemplate _inactiveToolArticleTemplate;

        #endregion Private Fields

        #region Public Properties

        public DataTemplate ActiveToolArticleTemplate
        {
            get { return _activeToolArticleTemplate; }
            set { _activeToolArticleTemplate = value; }
        }

        public DataTemplate InactiveToolArticleTemplate
        {
            get { return _inactiveToolArticleTemplate; }
            set { _inactiveToolArticleTemplate = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that are not ToolArticle get null, so this selector supplies no template for
            // them.
            if (item is DNCLib.Part.Data.ToolArticle toolPart)
            {
                // A template property left unset returns null here as well.
                if (toolPart.ReferenceIsUsed)
                    return ActiveToolArticleTemplate;
                else
                    return InactiveToolArticleTemplate;
            }
            return null;
        }

        #endregion Public Methods
    }
}
