using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Decides whether a tool article row can be chosen for the current program by running the tool
    /// article rules against it.
    /// </summary>
    public class ListViewItemEnabledConverter : IMultiValueConverter
    {
        public ListViewItemEnabledConverter() { }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With nothing in the first slot the row is disabled.
            if (values[0] != null)
            {
                // If any of the article, catalog or program slots is null, or holds the wrong
                // type, the row stays enabled without a rule check.
                if (values[1] != null && values[2] != null && values[3] != null)
                {
                    ToolArticle _ToolArticle = values[1] as ToolArticle;
                    ToolCatalog _ToolCatalog = values[2] as ToolCatalog;
                    ProgramDocumentBase _ProgramDocumentBase = values[3] as ProgramDocumentBase;
                    // The fifth value must be a boxed int; it is cast before the type checks, so a
                    // wrong type throws.
                    int _ProgramNumeration = (int)values[4];

                    if ((_ToolArticle != null) && (_ToolCatalog != null) && (_ProgramDocumentBase != null))
                    {
                        // A new rules object is built on each conversion, so no state carries
                        // between rows.
                        ArticleRulesBase _ArticleKeyValueProvider = new ToolArticleRules();

                        // Tool type of the tool article and tool type of the program must match
                        (_ArticleKeyValueProvider as ToolArticleRules).ToolType = _ProgramDocumentBase.ToolType;

                        // Tool Catalog and Tool Type of the catalog of the article must match
                        _ArticleKeyValueProvider.TypeOfTool = _ProgramDocumentBase.ToolType;

                        // Tool Catalog must contain the article
                        _ArticleKeyValueProvider.ToolCatalogNumber = _ProgramDocumentBase.ToolCatalogNumber;

                        // Numeration of the articles and the program must match
                        _ArticleKeyValueProvider.NumerationMode = _ProgramDocumentBase.NumerationMode;

                        // Current article does not count
                        (_ArticleKeyValueProvider as ToolArticleRules).ArticleNumber = _ToolArticle.ArticleNumber;

                        // Current Numeration does not count
                        (_ArticleKeyValueProvider as ToolArticleRules).CurrentProgramNumber = _ProgramNumeration;

                        // Shall not be in use in other programs
                        (_ArticleKeyValueProvider as ToolArticleRules).InUseOnOtherProgram = true;

                        // The result of the rule check against the program's catalog number
                        // decides the enabled state.
                        return _ArticleKeyValueProvider.CheckProperty(_ProgramDocumentBase.CatalogNumber, _ToolArticle);
                    }
                }

                return true;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
