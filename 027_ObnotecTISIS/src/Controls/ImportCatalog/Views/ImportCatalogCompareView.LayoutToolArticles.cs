/*
 * Positions tool article synchronizer rows in the compare view, updates whether the current tool
 * system can move up or down, and handles the back button. Layout runs in three passes: rows are
 * stacked vertically within each Order group, rows whose articles have many components get
 * recomputed bounds, and then rows lacking an actual article set a state on themselves or a
 * neighbor. Spacings, thresholds, flags and states all come from ResourceReader integers.
 */
using Singletons;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database.Model;
namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
	public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
	{
		private void LayoutToolArticles()
		{
			int top = ResourceReader.ReadInt32(49492);
			int order = ResourceReader.ReadInt32(49496);
			int rowHeight = ResourceReader.ReadInt32(49500);
			// Sorting by sort key, row key, actual position and new position keeps rows of one
			// Order next to each other, which the stacking loop below relies on.
			List<ToolArticleSynchronizer> synchronizers = this.ToolArticleSynchronizers
				.OrderBy(CompareViewDelegates.Instance.GetNewSortKey)
				.ThenBy(CompareViewDelegates.Instance.GetNewRowKey)
				.ThenBy(CompareViewDelegates.Instance.GetActualPosition)
				.ThenBy(CompareViewDelegates.Instance.GetNewPosition)
				.ToList<ToolArticleSynchronizer>();
			foreach (ToolArticleSynchronizer current in synchronizers)
			{
				// Within an Order, top advances by a spacing plus the previous row's height. A new
				// Order restarts top at rowHeight, which still holds the previous row's height, or
				// the initial value for the first row.
				if (order == current.Order)
				{
					top += ResourceReader.ReadInt32(49504) + rowHeight;
				}
				else
				{
					order = current.Order;
					top = rowHeight;
				}
				// Set after top so that the next row's advance uses this row's expanded or
				// collapsed height.
				rowHeight = (current.IsExpanded ? ResourceReader.ReadInt32(49512) : ResourceReader.ReadInt32(49508));
				// Rectangle is a struct, so the copies get the new Y and are assigned back.
				Rectangle actualBounds = current.ActualBounds;
				Rectangle newBounds = current.NewBounds;
				actualBounds.Y = top;
				newBounds.Y = top;
				current.ActualBounds = actualBounds;
				current.NewBounds = newBounds;
				current.ConnectorY = top + ResourceReader.ReadInt32(49516);
			}
			// Runs only after every Y is set, because ComputeRowBounds is handed the whole
			// synchronizer.
			foreach (ToolArticleSynchronizer current2 in synchronizers)
			{
				if (current2.NewToolArticle != null)
				{
					if (current2.NewToolArticle.ComponentCount > ResourceReader.ReadInt32(49520))
					{
						current2.NewBounds = this.ComputeRowBounds(current2, ResourceReader.ReadInt32(49524) != 0);
					}
				}
				if (current2.ActualToolArticle != null)
				{
					if (current2.ActualToolArticle.ComponentCount > ResourceReader.ReadInt32(49528))
					{
						current2.ActualBounds = this.ComputeRowBounds(current2, ResourceReader.ReadInt32(49532) != 0);
					}
				}
			}
			IOrderedEnumerable<ToolArticleSynchronizer> byActualIndex = this.ToolArticleSynchronizers.OrderBy(CompareViewDelegates.Instance.GetActualIndex);
			foreach (ToolArticleSynchronizer current3 in byActualIndex)
			{
				if (current3.ActualToolArticle == null && !current3.AddToolType)
				{
					// Neighbor index is this row's place in actual-index order plus a resource
					// offset.
					int index = byActualIndex.ToList<ToolArticleSynchronizer>().IndexOf(current3) + ResourceReader.ReadInt32(49536);
					ToolArticleSynchronizer toolArticleSynchronizer = this.GetSynchronizerAt(index);
					// Only under one window status: a changed neighbor that has an actual article
					// takes one state; otherwise this row takes another.
					if ((int)this.WindowStatus == ResourceReader.ReadInt32(49540))
					{
						if (toolArticleSynchronizer != null && toolArticleSynchronizer.ActualToolArticle != null && toolArticleSynchronizer.HasChanged)
						{
							toolArticleSynchronizer.State = (EnumToolSynchronizerState)ResourceReader.ReadInt32(49544);
						}
						else
						{
							current3.State = (EnumToolSynchronizerState)ResourceReader.ReadInt32(49548);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each flag is true only if some display satisfies the matching before-current or
		/// after-current test.
		/// </summary>
		private void UpdateSystemSelection()
		{
			ToolSystemDisplay toolSystemDisplay = this.CurrentToolSystem.Displays.LastOrDefault<ToolSystemDisplay>(this.IsRowBeforeCurrent);
			this.CanMoveUp = toolSystemDisplay != null;
			toolSystemDisplay = this.CurrentToolSystem.Displays.FirstOrDefault<ToolSystemDisplay>(this.IsRowAfterCurrent);
			this.CanMoveDown = toolSystemDisplay != null;
		}

		private void ButtonBack_OnClick(object sender, RoutedEventArgs e)
		{
			// The wait cursor is not reset in this handler.
			this.Cursor = Cursors.Wait;
			if (this.catalogWindow.PreviousView != null)
			{
				this.catalogWindow.GoBack();
				return;
			}
			// Without a previous view, the compare view is cleared and the imported catalog is
			// handed back to a choose-file owner, which is shown again and reloads it.
			this.catalogWindow.ClearCompareView();
			ImportCatalogChooseFileView importCatalogChooseFileView = this.catalogWindow.Owner as ImportCatalogChooseFileView;
			if (importCatalogChooseFileView != null)
			{
				importCatalogChooseFileView.ImportedCatalog = this.ImportedCatalog;
				importCatalogChooseFileView.IsEnabled = ResourceReader.ReadInt32(49552) != 0;
				importCatalogChooseFileView.Visibility = (Visibility)ResourceReader.ReadInt32(49556);
				importCatalogChooseFileView.LoadCatalog(this.ImportedCatalog);
			}
		}
	}
}
