/*
 * Holds bindable view state for the catalog comparison and computes row geometry for its
 * tool-article associations. Each setter stores a backing field and raises PropertyChanged through
 * the explicit event accessors. UpdateHeight derives HeightView from one association's rectangles.
 * ComputeRowBounds walks the associations that follow a given one in display-index order. It
 * stretches that one's rectangle over later rows that have no system on the chosen side and flags
 * each merged row as associated.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Singletons;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
	public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
	{
		#region Internal

        public int DisplayGroup
        {
            get => displayGroup;
			set {
				displayGroup = value;
				// Selection is updated before the notification, so handlers run after
				// UpdateSystemSelection has finished.
				UpdateSystemSelection();
				OnPropertyChanged("DisplayGroup");
			}
        }

        public bool NextSystemExist
		{
            get => isLoaded;
			set {
                isLoaded = value;
				OnPropertyChanged("NextSystemExist");
			}
        }

        public bool PreviousSystemExist
        {
            get => isBusy;
			set {
                isBusy = value;
				OnPropertyChanged("PreviousSystemExist");
			}
        }

        public string FileName
        {
            get => fileName;
			set {
                fileName = value;
				OnPropertyChanged();
			}
        }

        public int HeightView
		{
            get => activeIndex;
			set {
				activeIndex = value;
				OnPropertyChanged();
			}
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null invocation.
            var handler = propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        private void UpdateHeight()
        {
            // Ordering by total units and taking the last yields the filtered association with the
            // most units; if none pass the filter the result is null and HeightView is left
            // unchanged.
            var maxUnit = ArticlesAssociation.Where(MatchesSystemFilter).OrderBy(a => a.GetTotalUnits()).LastOrDefault();
            if (maxUnit != null)
            {
                var top = maxUnit.PreviousRectangle.Y;
                var height = maxUnit.PreviousRectangle.Height;
                // Expanded rows add the expanded rectangle's height plus one resource margin,
                // while collapsed rows add a different resource value alone.
                var extraHeight = maxUnit.IsExpanded
                    ? maxUnit.ExpandedRectangle.Height + ResourceReader.ReadInt32(49468)
                    : ResourceReader.ReadInt32(49464);

                // Compares bottoms so the lower-ending rectangle wins: previous Y 10, Height 20
                // (bottom 30) against next Y 5, Height 40 (bottom 45) gives top 5 and height 40.
                if (maxUnit.PreviousRectangle.Y + maxUnit.PreviousRectangle.Height < maxUnit.NextRectangle.Y + maxUnit.NextRectangle.Height)
                {
                    top = maxUnit.NextRectangle.Y;
                    height = maxUnit.NextRectangle.Height;
                }

                HeightView = top + height + extraHeight;
            }
        }

        private ToolArticleSynchronizer GetSynchronizerAt(int unitAssociated)
        {
            // The index is zero-based in AssociationDisplayIndex order, and past the end returns
            // null, which is what ends the walk in ComputeRowBounds.
            var groupedTool = ArticlesAssociation.OrderBy(a => a.AssociationDisplayIndex).ToList();
            if (unitAssociated >= groupedTool.Count)
                return null;

            return groupedTool.ToList()[unitAssociated];
        }

        private Rectangle ComputeRowBounds(ToolArticleSynchronizer associationGroup, bool usePreviousSystem)
        {
            var groupedCells = ArticlesAssociation.OrderBy(a => a.AssociationDisplayIndex);
            // An association missing from the list gives -1 here, so the walk would start at index
            // 0.
            var unitIndex = groupedCells.ToList().IndexOf(associationGroup);
            var currentCamPosition = (usePreviousSystem ? associationGroup.PreviousSystem : associationGroup.NextSystem);
            var criterion = unitIndex + 1;

            var unitAssociatedIndex = GetSynchronizerAt(criterion);
            // Rectangle is a struct, so this is a copy; growing it leaves the association's stored
            // rectangle untouched and the caller gets the result only from the return value.
            var rectangle = (usePreviousSystem ? associationGroup.PreviousRectangle : associationGroup.NextRectangle);
            while (unitAssociatedIndex != null)
            {
                // Only rows empty on the chosen side can be merged, and the first row with a
                // system there stops the walk.
                if ((usePreviousSystem ? unitAssociatedIndex.PreviousSystem : unitAssociatedIndex.NextSystem) == null)
                {
                    var articleItem = unitAssociatedIndex.PreviousSystem ?? unitAssociatedIndex.NextSystem;
                    var destinationToolSystems =
                        CamProject.CamSystems.Where(system =>
                        {
                            // Without a current position no system matches, so the row is left
                            // unmerged and the walk moves on.
                            if (currentCamPosition == null)
                                return false;

                            return system.SystemId == currentCamPosition.PjId;
                        });

                    foreach (var destinationToolSystem in destinationToolSystems)
                    {
                        // The range is inclusive and order-independent: current article 12 and row
                        // article 8 accept positions 8 through 12.
                        var destinationPosition =
                            destinationToolSystem.CamPositions.FirstOrDefault(
                                position => position.Article >= Math.Min(currentCamPosition.Article, articleItem.Article) && position.Article <= Math.Max(currentCamPosition.Article, articleItem.Article));
                        if (destinationPosition == null)
                            continue;

                        var destinationToolArticle =
                            CamProject.ToolArticles.FirstOrDefault(article => article.Position == articleItem.Article);
                        // An existing tool article at the row's article keeps that row unmerged
                        // and moves on to the next row.
                        if (destinationToolArticle != null)
                        {
                            break;
                        }

                        var article = (usePreviousSystem ? unitAssociatedIndex.PreviousRectangle : unitAssociatedIndex.NextRectangle);
                        // The vertical spans are joined while X and Width are kept: a rectangle
                        // spanning 100–130 and a row spanning 140–160 give Y 100 and Height 60.
                        var top = Math.Min(article.Top, rectangle.Top);
                        var bottom = Math.Max(article.Bottom, rectangle.Bottom);

                        rectangle.Y = top;
                        rectangle.Height = bottom - top;
                        // The merged row's own rectangle is reset to a fixed resource height
                        // before it is stored back on the chosen side.
                        article.Height = ResourceReader.ReadInt32(49476);
                        if (usePreviousSystem)
                        {
                            unitAssociatedIndex.SetPreviousSystemRectangle(article);
                            unitAssociatedIndex.SetAsAssociated(true);
                        }
                        else
                        {
                            unitAssociatedIndex.SetNextSystemRectangle(article);
                            unitAssociatedIndex.SetNextAsAssociated(true);
                        }
                        // Only the first qualifying destination system merges a row.
                        break;
                    }
                }
                else
                    break;
                criterion += 1;
                unitAssociatedIndex = GetSynchronizerAt(criterion);
            }

            return rectangle;
        }
    }
}
