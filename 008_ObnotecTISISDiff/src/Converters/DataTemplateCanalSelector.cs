/*
 * Chooses a template for a Canal by its diff type: IsoDiff gets IsoDiffTemplate and ToolsDiff gets
 * ToolsDiffTemplate. Canals of type PartInfosDiff, and items that are not a Canal, go to the base
 * selector. The two templates are plain properties, so an unset one yields null for its case.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Views.ArticleView;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Converters
{
    public class DataTemplateCanalSelector : DataTemplateSelector
    {
        public DataTemplate IsoDiffTemplate
        {
            get { return this.m_IsoDiffTemplate; }
            set { this.m_IsoDiffTemplate = value; }
        }

        public DataTemplate ToolsDiffTemplate
        {
            get { return this.m_ToolsDiffTemplate; }
            set { this.m_ToolsDiffTemplate = value; }
        }
        
        public override DataTemplate SelectTemplate(object _Item, DependencyObject _Container)
        {
            Canal canal = _Item as Canal;
            if (canal != null)
            {
                if (canal.Type == EnumTypeDiff.IsoDiff)
                {
                    return this.IsoDiffTemplate;
                }
                else if (canal.Type == EnumTypeDiff.ToolsDiff)
                {
                    return this.ToolsDiffTemplate;
                }
            }
            return base.SelectTemplate(_Item, _Container);
        }

        private DataTemplate m_IsoDiffTemplate;
        private DataTemplate m_ToolsDiffTemplate;
    }
}
