/*
 * Marks machine tool positions that the import catalog will fill, then applies the import to a
 * program document. SynchronizeToolArticles reads the toolArticles synchronizer list, the
 * ToolSystems displays and CatalogData. It first tags positions whose set matches an Update or
 * Move article. It then checks each remaining Empty position for differing synchronized articles.
 * After a Yes confirmation, the import button runs SyncArticlesWithTools on the host or local
 * document and refreshes its machine while article changes are held back; SilentMergeToolArticle
 * does the same for the host document without asking.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Extensions.Translations;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.DatabaseQuery;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization.Extensions;
using TISIS;
using Obnotec.TISIS.Machine.Backend;
using System.ComponentModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
	public partial class ImportCatalogCompareView : UserControl, INotifyPropertyChanged
	{
		#region Private functions
		/// <summary>
		/// Display state is written in two passes, and the second only looks at positions the first
		/// left in Empty state, so their order matters.
		/// </summary>
		private void SynchronizeToolArticles()
		{
			// Mode decides which article counts: Update for Update, Move for Move. Any other mode
			// yields null, and that synchronizer is skipped.
			foreach (ToolArticleSynchronizer toolArticleSynchronizer in toolArticles)
			{
				ToolArticle toolArticleRight = null;

				if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Update)
				{
					toolArticleRight = toolArticleSynchronizer.Update;
				}
				else if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Move)
				{
					toolArticleRight = toolArticleSynchronizer.Move;
				}

				if (toolArticleRight != null)
				{
					// A Set of zero or less means no set is assigned, so the article can't be
					// matched to a position.
					if (toolArticleRight.Set > 0)
					{
						foreach (ToolSystemDisplay toolSystemDisplay in ToolSystems)
						{
							foreach (PositionDisplay position in toolSystemDisplay.Positions)
							{
								if (toolArticleRight.Set == position.Set)
								{
									position.State = EnumPositionState.ImportCatalog;
									// Left shows the set number in invariant culture; for example,
									// set 12 becomes "12" whatever the UI locale.
									position.Left = toolArticleRight.Set.ToString(CultureInfo.InvariantCulture);

									position.SyncDatabaseState(toolArticleRight);
								}
							}
						}
					}
				}
			}
			foreach (ToolSystemDisplay toolSystemDisplay in ToolSystems)
			{
				foreach (PositionDisplay position in toolSystemDisplay.Positions)
				{
					if (position.State == EnumPositionState.Empty)
					{
						// isEmpty stays true only when each path below finds a set, and then the
						// position is marked as imported.
						bool isEmpty = true;

						// This local list shadows the field, which is why the synchronizers below
						// are read through this.toolArticles.
						List<ToolArticle> toolArticles = new List<ToolArticle>();

						IEnumerable<ToolArticle> toolArticlesRight = CatalogData.ToolArticleGroups.Where(x => x.Number == position.ToolArticleNumber);

						foreach (ToolArticle toolArticleRight in toolArticlesRight)
						{
							// There is one holder per catalog article. If several synchronizers
							// differ, the same object is added once per hit and keeps the last
							// Set: sets 3 then 5 leave two entries that both read 5.
							ToolArticle toolArticleFound = new ToolArticle();

							// Matching is by article number on either Update or Move, whatever the
							// Mode; Mode then picks which of the two is compared.
							IEnumerable<ToolArticleSynchronizer> toolArticleSynchronizers = this.toolArticles.Where(x => (x.Update != null && x.Update.Number == toolArticleRight.Number) || (x.Move != null && x.Move.Number == toolArticleRight.Number));

							foreach (ToolArticleSynchronizer toolArticleSynchronizer in toolArticleSynchronizers)
							{
								ToolArticle toolArticleLeft = null;

								if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Update)
								{
									toolArticleLeft = toolArticleSynchronizer.Update;
								}
								else if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Move)
								{
									toolArticleLeft = toolArticleSynchronizer.Move;
								}
								if (toolArticleLeft != null)
								{
									if (toolArticleLeft.Set > 0)
									{
										if (!CatalogData.Machine.CompareToolArticles(toolArticleRight, toolArticleLeft))
										{
											toolArticleFound.Set = toolArticleLeft.Set;
											toolArticles.Add(toolArticleFound);
										}
									}
								}
							}

							// When no synchronized article differs from this catalog article, the
							// position is flagged IsEmpty and the remaining catalog articles are
							// not checked.
							if (toolArticleFound.Set == 0)
							{
								isEmpty = false;

								position.IsEmpty = true;
								break;
							}
						}

						// When no catalog article has the position's number, synchronizers of the
						// same tool system are compared against the position itself.
						if (!toolArticlesRight.Any())
						{
							ToolArticle toolArticleFound = new ToolArticle();

							IEnumerable<ToolArticleSynchronizer> toolArticleSynchronizers = this.toolArticles.Where(x => x.ToolSystem == toolSystemDisplay.ToolSystem);

							foreach (ToolArticleSynchronizer toolArticleSynchronizer in toolArticleSynchronizers)
							{
								ToolArticle toolArticleLeft = null;

								if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Update)
								{
									toolArticleLeft = toolArticleSynchronizer.Update;
								}
								else if (toolArticleSynchronizer.Mode == EnumToolArticleSynchronizerMode.Move)
								{
									toolArticleLeft = toolArticleSynchronizer.Move;
								}
								if (toolArticleLeft != null && toolArticleLeft.Set > 0)
								{
									if (!CatalogData.Machine.ComparePosition(toolArticleLeft, position))
									{
										toolArticleFound.Set = toolArticleLeft.Set;
										toolArticles.Add(toolArticleFound);
									}
								}
							}

							if (toolArticleFound.Set == 0)
							{
								isEmpty = false;

								position.IsEmpty = true;
							}
						}

						if (isEmpty)
						{
							position.State = EnumPositionState.ImportCatalog;

							// The first entry supplies the set number that is displayed and
							// synced.
							ToolArticle toolArticlePosition = toolArticles.FirstOrDefault();

							if (toolArticlePosition != null)
							{
								position.Left = toolArticlePosition.Set.ToString(CultureInfo.InvariantCulture);

								position.SyncDatabaseState(toolArticlePosition);
							}
						}
					}
				}
			}
		}

		private void ButtonImportCatalog_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// Nothing happens unless the user answers Yes to the translated confirmation.
			if (MessageBox.Show("Â¿EstÃ¡ seguro que desea continuar con la operaciÃ³n?".Translate(false), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				if (Mode == EnumImportCatalogMode.Database)
				{
					if (HostProgramDocument != null)
					{
						// Notifications are held during the bulk sync and machine refresh and
						// resumed afterwards.
						HostProgramDocument.Part.ToolArticles.SuspendNotifications();

						SyncArticlesWithTools(HostProgramDocument);

						HostProgramDocument.Machine.Refresh();

						HostProgramDocument.Part.ToolArticles.ResumeNotifications();
					}
				}
				else
				{
					// For the local document, BeginUpdate and EndUpdate bracket the same steps.
					programDocument.Part.ToolArticles.BeginUpdate();

					SyncArticlesWithTools(programDocument);

					programDocument.Machine.Refresh();

					programDocument.Part.ToolArticles.EndUpdate();
				}
				// This is set after either branch, including when HostProgramDocument is null in
				// Database mode.
				catalogWindow.DialogResult = true;
			}
		}

		/// <summary>
		/// Requires HostProgramDocument to be set. Unlike the button handler, it skips the
		/// confirmation, the notification suspension and DialogResult.
		/// </summary>
		public void SilentMergeToolArticle()
		{
			SyncArticlesWithTools(HostProgramDocument);

			HostProgramDocument.Machine.Refresh();
		}
		#endregion
	}
}
