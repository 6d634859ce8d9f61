/*
 * Reorders each tool catalog's articles so that placed articles follow the order of their
 * magazines and positions on the grid. Articles are moved one by one, in their old order, into a
 * new list. Articles without a placement are appended in place. Each placed article goes after the
 * last already-sorted placed article that comes before it: in a magazine with a lower display
 * position, or in the same magazine at a lower position number. The rebuilt list then replaces the
 * catalog's collection.
 */
namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Obnotec.DNCLib.Enum;
    using Obnotec.DNCLib.Part;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.CommandManager;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.Model;
    using Obnotec.TISIS.Localization.UI;

    public partial class DocumentToolManager
    {
        public void SortByArticlePosition()
        {
            // Each catalog is sorted on its own; articles never move between catalogs.
            foreach (ToolCatalog toolCatalog in this.GetToolCatalog())
            {
                ObservableTrackableCollection<ToolArticle> sortedToolCatalog = new ObservableTrackableCollection<ToolArticle>();

                //Falls ein Artikel keiner Position zugewießen ist, wird dieser gleich übernommen.
                foreach (ToolArticle firstToolArticle in toolCatalog.ToolArticleCollection)
                {
                    // A magazine number of zero, or one below the value read under key 23048,
                    // counts as unplaced. Such an article keeps its relative order at the current
                    // end of the list.
                    if (firstToolArticle.MagazineNumber == 0 || firstToolArticle.MagazineNumber < Singletons.ResourceReader.ReadInt32(23048))
                    {
                        sortedToolCatalog.Add(firstToolArticle);
                        continue;
                    }

                    // Both stay null if no grid tool system has a position numbered like the
                    // article's magazine position.
                    ToolSystemDisplay magazine = null;
                    PositionDisplay toolPosition = null;

                    // Erste passende SystemPosition bestimmen.
                    foreach (ToolSystemDisplay toolSystemDisplay in this.GridToolSystemStates.Where(toolSystem => toolSystem.PositionDisplayStates.FirstOrDefault(toolPos => toolPos.PositionNumber == firstToolArticle.MagazinePosition) != null))
                    {
                        // Only the position number is matched, so the first tool system in grid
                        // order that has that number wins.
                        PositionDisplay positionDisplay = toolSystemDisplay.PositionDisplayStates.FirstOrDefault(pd => pd.PositionNumber == firstToolArticle.MagazinePosition);
                        if (positionDisplay != null)
                        {
                            magazine = toolSystemDisplay;
                            toolPosition = positionDisplay;
                            break;
                        }
                    }

                    // Stays null when no sorted placed article comes before the current one.
                    ToolArticle lastTakenPosition = null;
                  
                    //Letzter Artikel, nach dem einsortiert wird, wird herausgesucht.
                    IEnumerable<ToolArticle> blockingArticles = sortedToolCatalog.Where(toolArticle => (toolArticle.MagazineNumber != 0 && toolArticle.MagazineNumber >= Singletons.ResourceReader.ReadInt32(23048)));
                    // The scan relies on earlier inserts having left the placed articles in order,
                    // so it can stop at the first one that does not come before the current
                    // article.
                    foreach (ToolArticle toolArticle in blockingArticles)
                    {
                        //SystemPosition und Magazin bestimmen.
                        ToolSystemDisplay secondMagazine = null;
                        PositionDisplay secondToolPosition = null;

                        foreach (ToolSystemDisplay toolSystemDisplay in this.GridToolSystemStates.Where(toolSystem => toolSystem.PositionDisplayStates.FirstOrDefault(toolPos => toolPos.PositionNumber == toolArticle.MagazinePosition) != null))
                        {
                            PositionDisplay positionDisplay = toolSystemDisplay.PositionDisplayStates.FirstOrDefault(pd => pd.PositionNumber == toolArticle.MagazinePosition);
                            if (positionDisplay != null)
                            {
                                secondMagazine = toolSystemDisplay;
                                secondToolPosition = positionDisplay;
                                break;
                            }
                        }

                        //Prüfung welche Magazin gefunden wurde, falls das zweite niedriger ist, wird die Stelle angenommen.
                        if (secondMagazine != null && toolPosition != null)
                        {
                            // Example: a sorted article in magazine display position 1, with the
                            // current article in display position 2, is passed over and becomes
                            // the candidate.
                            if (secondMagazine.DisplayPosition < magazine.DisplayPosition)
                            {
                                lastTakenPosition = toolArticle;
                                continue;
                            }
                        }

                        //Falls Artikel sich im gleichem Magazin befindet, die Positionen ermitteln und checken
                        if (secondMagazine == null || magazine == null || magazine.DisplayPosition != secondMagazine.DisplayPosition || secondToolPosition == null || secondToolPosition.PositionNumber >= toolPosition.PositionNumber)
                        {
                            // Stops at a different, higher magazine, at an unresolved magazine, or
                            // at an equal or higher position number in the same magazine.
                            break;
                        }

                        // Same magazine with a lower position number, e.g. position 3 before
                        // position 5, so the article belongs behind this one.
                        lastTakenPosition = toolArticle;
                    }

                    if (sortedToolCatalog.Count != 0)
                    {
                        if (lastTakenPosition == null)
                        {
                            // Nothing comes before it, so it goes to the index read under key
                            // 23052.
                            sortedToolCatalog.Insert(Singletons.ResourceReader.ReadInt32(23052), firstToolArticle);
                        }
                        else
                        {
                            int index = sortedToolCatalog.IndexOf(lastTakenPosition);
                            // Example: with the last preceding article at index 2, the insert
                            // index is 2 plus the value read under key 23056.
                            sortedToolCatalog.Insert(index + Singletons.ResourceReader.ReadInt32(23056), firstToolArticle);
                        }
                    }
                    else
                    {
                        // An empty list has only one place to put the article.
                        sortedToolCatalog.Add(firstToolArticle);
                    }
                }

                // Assigned only after the loop over the old collection ends, so that collection is
                // not changed while it is being enumerated.
                toolCatalog.ToolArticleCollection = new ObservableTrackableCollection<ToolArticle>(sortedToolCatalog);
            }
        }
    }
}
