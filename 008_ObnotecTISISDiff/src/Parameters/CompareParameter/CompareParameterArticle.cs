/*
 * Pairs two article catalog parameters and loads the tool articles from each side. Here the
 * machine types are compared before anything is loaded, so both items must know their type once
 * they are constructed. If either item has failed, or the types differ, IsError is set and both
 * article lists stay null.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{

    public class CompareParameterArticle : CompareParameterBase
    {

        public CompareParameterArticle(CompareArticlesParameter _LeftItem, CompareArticlesParameter _RightItem)
        {
            this.LeftItem = _LeftItem;
            this.RightItem = _RightItem;
            this.Initialize();
        }

        public List<GenericToolArticle> LeftToolArticles { get; set; }

        public List<GenericToolArticle> RightToolArticles { get; set; }


        protected sealed override void Initialize()
        {
            // Each item has already reported its own failure, so no message is shown here.
            if (this.LeftItem.IsError || this.RightItem.IsError)
            {
                this.IsError = true;
                return;
            }

            if (this.LeftItem.PathIsExist)
            {
                if (this.RightItem.PathIsExist)
                {
                    // Only matching machine types load articles; the left list is loaded before
                    // the right one.
                    if (this.LeftItem.MachineType == this.RightItem.MachineType)
                    {

                        // The constructor only accepts CompareArticlesParameter, so these casts
                        // read the base-typed properties back as that type.
                        var _LeftParam = this.LeftItem as CompareArticlesParameter;

                        this.LeftToolArticles = _LeftParam.GetToolArticles();

                        var _RightParam = this.RightItem as CompareArticlesParameter;

                        this.RightToolArticles = _RightParam.GetToolArticles();
                    }
                    else
                    {
                        this.IsError = true;

                        var _Title = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_ERROR_TITLE");
                        var _Message = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_MACHINE_TYPE_MESSAGE");
                        // The message names both types in the form "message:LEFT #RIGHT".
                        var _Result =
                            MessageBox.Show(_Message + ":" + LeftItem.MachineType.ToString() + " #" +
                                            RightItem.MachineType.ToString(), _Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }
    }
}
