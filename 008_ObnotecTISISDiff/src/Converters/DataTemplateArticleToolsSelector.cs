/*
 * Picks the template for an item in the article view. A CompareArticle whose article is not empty
 * gets ArticleTemplate, and a CompareArticle with an empty article gets ToolsTemplate. Any other
 * item falls back to the base selector. Both templates are plain properties, so if one is left
 * unset, null is returned for its case.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.Article.Container;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Views.ArticleView;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Converters
{
    public class DataTemplateArticleToolsSelector : DataTemplateSelector
    {
        public DataTemplate ArticleTemplate
        {
            get { return this.m_ArticleTemplate; }
            set { this.m_ArticleTemplate = value; }
        }

        public DataTemplate ToolsTemplate
        {
            get { return this.m_ToolsTemplate; }
            set { this.m_ToolsTemplate = value; }
        }
        
        public override DataTemplate SelectTemplate(object _Item, DependencyObject _Container)
        {
            CompareArticle compareArticle = _Item as CompareArticle;
            if (compareArticle != null)
            {
                if (compareArticle.IsArticleEmpty == false)
                {
                    return this.ArticleTemplate;
                }
                else
                {
                    return this.ToolsTemplate;
                }
            }
            return base.SelectTemplate(_Item, _Container);
        }

        private DataTemplate m_ArticleTemplate;
        private DataTemplate m_ToolsTemplate;
    }
}
