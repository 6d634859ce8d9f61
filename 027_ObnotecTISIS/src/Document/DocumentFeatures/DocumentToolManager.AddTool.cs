/*
 * Builds new tools for a tool catalog and finds catalog articles the part does not yet have.
 * AddTool creates an enabled tool tied to a new article that takes the catalog's type of use. It
 * picks the tool's D number and, outside multi-article mode, a free position. It then registers
 * the tool with the part and the catalog. SearchNewArticleInPart compares catalog articles with
 * the part's articles by index and asks the user about the missing ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        /// <summary>
        /// Creates a new tool with a new article and adds them to the given tool catalog.
        /// </summary>
        /// <param name="_ToolCatalog">The tool catalog where the tool will be added</param>
        /// <returns>The new tool</returns>
        public Tool AddTool(ToolCatalog _ToolCatalog)
        {
            // A null catalog returns null and nothing is created.
            if (_ToolCatalog != null)
            {
                ToolArticle NewToolArticle = new ToolArticle();
                Tool NewTool = new Tool();

                NewTool.Enabled = true;
                NewTool.ToolArticle = NewToolArticle;
                NewToolArticle.TypeOfUse = _ToolCatalog.TypeOfUse;

                // The default D number is the largest DMin over all catalogs in the part's
                // container; LINQ Max throws if that container holds no catalog.
                NewTool.Dnumber = TISISPart.GetOrAddToolCatalogContainer().ToolCatalog.Max(c => c.DMin);

                if (TISISPart.DataInterFace.IsMultiArticleToTool)
                {
                    // In multi-article mode an empty catalog gives its DMin; otherwise the value
                    // is one plateau distance above the largest article diameter, e.g. diameters
                    // 20 and 24 with distance 2 give 26.
                    NewTool.Dnumber = (_ToolCatalog.ToolArticles.Count == 0)
                        ? _ToolCatalog.DMin
                        : (_ToolCatalog.ToolArticles.Max(t => t.Diameter) + Parameters.MachineInformation.PlateauDistanceD);
                }

                if ((!TISISPart.DataInterFace.IsMultiArticleToTool))
                {
                    // The catalog is matched by name in the part's container, not taken from the
                    // passed instance; only its articles whose type of use has ID 2 are checked
                    // for occupied positions.
                    ToolCatalog SameCatalog = TISISPart.GetOrAddToolCatalogContainer().ToolCatalog.FirstOrDefault(c => c.Name == _ToolCatalog.Name);
                    IEnumerable<ToolArticle> NotAttachedArticles = (SameCatalog == null)
                        ? null
                        : SameCatalog.ToolArticles.Where(t => t.TypeOfUse.ID == 2);
                    if (NotAttachedArticles != null)
                    {
                        // Positions are tried downward from DMax in plateau steps, and the first
                        // one no checked tool occupies is taken. DMin itself is never tried: with
                        // DMax 10, DMin 2 and step 2 the candidates are 10, 8, 6, 4. If all are
                        // occupied, Position keeps its default.
                        int d = _ToolCatalog.DMax;
                        while (d > _ToolCatalog.DMin)
                        {
                            bool Used = false;
                            foreach (ToolArticle Article in NotAttachedArticles)
                            {
                                if (Article.Tools.Any(t => t.Position == d))
                                {
                                    Used = true;
                                    break;
                                }
                            }

                            if (!Used)
                            {
                                NewTool.Position = d;
                                break;
                            }

                            d -= Parameters.MachineInformation.PlateauDistanceD;
                        }
                    }
                }

                // Each new tool starts with one corrector. It is registered with the part under
                // its mounting unit number, then linked to its article, and both are added to the
                // catalog.
                NewTool.Correctors.Add(new ToolCorrector());
                ToolCatalog_TISISPart.AddTool(TISISPart, NewTool.MountingUnit.MUNumber, NewTool);
                NewToolArticle.Tools.Add(NewTool);
                _ToolCatalog.ToolArticles.Add(NewToolArticle);
                _ToolCatalog.AddTool(NewTool);

                return NewTool;
            }
            return null;
        }
        /// <summary>
        /// Search the new articles in part and propose to add them to the tool catalog
        /// </summary>
        public void SearchNewArticleInPart()
        {
            List<ToolArticle> NewToolArticles = new List<ToolArticle>();
            foreach (ToolCatalog ToolCatalog in TISISPart.GetOrAddToolCatalogContainer().ToolCatalog)
                foreach (ToolArticle ToolArticle in ToolCatalog.ToolArticles)
                {
                    // Only articles with a positive index count. An article is new when no part
                    // article has the same index; one found in several catalogs is listed once per
                    // catalog.
                    if (ToolArticle.Index > 0)
                        if (TISISPart.ToolArticles.All(t => t.Index != ToolArticle.Index))
                            NewToolArticles.Add(ToolArticle);
                }
            if (NewToolArticles.Count > 0)
            {
                // Each new article is added as its index and localized name, preceded by the
                // question text.
                string Message = Utility.Helpers.LocalizationHelper.GetString("StrNewArticleIdentified", false) + Environment.NewLine;

                foreach (ToolArticle ToolArticle in NewToolArticles)
                {
                    string ArticleName = Utility.Helpers.LocalizationHelper.GetString(ToolArticle.Name, false);
                    Message = Message
                        + Utility.Helpers.LocalizationHelper.GetString("DoYouWantToAddThemToTheToolCatalog", false)
                        + string.Format("{0} ({1})", ToolArticle.Index, ArticleName)
                        + Environment.NewLine;
                }
                Message += Utility.Helpers.LocalizationHelper.GetString("WhichMeansTheDefaultMachineIdIndexAssociation", false);

                // The user gets a Yes/No question with No as the default.
                MessageBoxResult result = MessageBox.Show(Message, "", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No, MessageBoxOptions.None);
            }
        }
    }
}
