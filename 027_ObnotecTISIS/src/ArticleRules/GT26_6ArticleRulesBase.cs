/*
 * Applies the placement rules for spindle units (turning tools) on tool-system positions. It
 * decides which catalog entries are enabled, which positions are possible, whether removal is
 * allowed, and which positions and articles stay usable. Articles are sorted by their
 * invariant-culture number string into masters and slaves. Outside a master's own positions, a
 * unit in 21–27 or 55–57 depends on the following slot holding a master. Position lookups cover
 * only the tool systems on the used program's path. The two tables must be set before any rule
 * method runs, since none checks them for null.
 */
#region Usings

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

#endregion

namespace Obnotec.TISIS.ArticleRules
{
	public abstract class GT26_6ArticleRulesBase : ArticleRulesBase
	{
		/// <summary>
		/// Master article numbers mapped to the positions where that master is valid on its own; a
		/// missing key in FirstOrDefault yields a default pair whose Value is null, which the null
		/// checks below rely on.
		/// </summary>
		protected Dictionary<string, List<int>> m_MasterTurningTool;
		/// <summary>
		/// Slave article numbers; in the checked ranges a slave may not sit directly next to
		/// another slave.
		/// </summary>
		protected List<string> m_SlaveTurningTool;

		#region Constructors and Destructor

		protected GT26_6ArticleRulesBase()
		{
		}

		protected GT26_6ArticleRulesBase(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
			: base(_Document, _Program, _ToolArticle)
		{
		}

		#endregion

		/// <summary>
		/// Liste eines Artikels im Katalog freigeben
		/// </summary>
		/// <param name="_DisplayGroup">Anzeigegruppe</param>
		/// <returns>Artikelposition ist nutzbar</returns>
		public override bool ListViewItemEnable(int _DisplayGroup)
		{
			// Stays true when no tool system matches the path and display group, so an empty group
			// enables the entry.
			bool ArticleEnable = true;
			foreach (ToolSystem Item in Document.ToolSystems.Where(t => t.PathNumber == UsedProgram.Path).Where(t => t.DisplayGroup == _DisplayGroup))
			{
				ArticleEnable = true;
				foreach (ArticlePosition itemArticlePosition in Item.ArticlePositions)
				{
					ArticleEnable = true;
					// Catalog entries for this same article offered at this position on the
					// program's path.
					var ToolArticles = Document.MachineArticles.Where(tooArticle =>
						tooArticle.Number == this.UsedToolArticle.Number && tooArticle.PathNumber == UsedProgram.Path &&
						itemArticlePosition.Position == tooArticle.Position);
					var ToolArticlesList = ToolArticles as IList<ToolArticle> ?? ToolArticles.ToList();
					// No entry here rejects this position, but the loop still goes on to the next
					// one.
					if (!ToolArticlesList.Any()) { ArticleEnable = false; }
					foreach (ToolArticle itemToolArticle in ToolArticlesList)
					{
						ArticleEnable = true;
						// Only an empty position can take the article; an occupied one rejects at
						// once.
						if (itemArticlePosition.PositionState == EnumPositionState.Empty)
						{
							// Every article already in the program must be compatible; the first
							// conflict rejects.
							foreach (ToolArticle usedToolArticles in UsedProgram.ToolArticles)
							{
								if (!Document.DBMachineAdapter.IsCompatibleArticles(itemToolArticle, usedToolArticles))
								{
									ArticleEnable = false;
									break;
								}
							}

							if (ArticleEnable)
							{
								// Counts entries whose number and first tool number already appear
								// in the program; e.g. two entries, both already used, give ipp 2,
								// equal to the count, so the entry is disabled.
								var ipp = 0;
								foreach (ToolArticle itemToolArticles in ToolArticlesList)
								{
									foreach (ToolArticle toolArticle in UsedProgram.ToolArticles)
									{
										if (toolArticle.Tools.Count > 0 && itemToolArticles.Tools.Count > 0)
										{
											if (toolArticle.Number == itemToolArticles.Number)
											{
												if (toolArticle.Tools[0].ToolNumber == itemToolArticles.Tools[0].ToolNumber)
												{
													ipp++;
													break;
												}
											}
										}
									}
								}

								if (ipp == ToolArticlesList.Count())
								{
									ArticleEnable = false;
								}
							}


							if (ArticleEnable)
							{
								// Last gate: the spindle neighbour rules.
								ArticleEnable = UsableTurningTool(itemToolArticle, itemArticlePosition);
							}
						}
						else
						{
							ArticleEnable = false;
						}

						// The first accepting position ends all three loops, so the result is true
						// if any position in the path and group accepts.
						if (ArticleEnable)
						{
							break;
						}
					}

					if (ArticleEnable)
					{
						break;
					}
				}

				if (ArticleEnable)
				{
					break;
				}
			}

			return ArticleEnable;
		}

		/// <summary>
		/// Returns the first position with this number among the tool systems on the program's
		/// path, in their order, or null if none has it.
		/// </summary>
		private ArticlePosition GetArticlePositionByPosition(int _Position)
		{
			ArticlePosition ArticlePosit = null;
			foreach (ToolSystem t in Document.ToolSystems.Where(t => t.PathNumber == UsedProgram.Path))
			{
				ArticlePosit = t.ArticlePositions.FirstOrDefault(ap => ap.Position == _Position);
				if (ArticlePosit != null)
				{
					break;
				}
			}

			return ArticlePosit;
		}

		/// <summary>
		/// Articles that are neither master nor slave pass. Otherwise, at 21–27 or 55–57 and not at
		/// a master position, the following slot must be occupied, usable and hold a master other
		/// than three special articles. A slave also may not follow or precede a slave. Example: a
		/// slave at 23 with a usable master at 24 passes unless 22 holds a slave. Other positions
		/// pass.
		/// </summary>
		private bool UsableTurningTool(ToolArticle _ToolArticle, ArticlePosition _ArticlePosition)
		{
			bool localSetPossibleState = true;
			// ist das zu positionierende Spindelaggregat ein Master oder Slave
			if (m_MasterTurningTool.ContainsKey(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture)) ||
			    m_SlaveTurningTool.Contains(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture)))
			{
				var Key =
					m_MasterTurningTool.FirstOrDefault(t => t.Key == _ToolArticle.Number.ToString(CultureInfo.InvariantCulture));
				if (Key.Value != null)
				{
					// Ist die Position im Master schon aktiv, dann dort 100% gültig
					if (Key.Value.Contains(_ArticlePosition.Position))
					{
						return true;
					}
				}

				if ((_ArticlePosition.Position <= 27 && _ArticlePosition.Position >= 21) ||
				    (_ArticlePosition.Position < 58 && _ArticlePosition.Position >= 55))
				{
					// Zum Nachfolgenden Spindelagregt prüfen

					ArticlePosition posToSet = GetArticlePositionByPosition(_ArticlePosition.Position + 1);
					// Article 388720 is checked against the slot two ahead instead.
					if (_ToolArticle.Number == 388720)
					{
						posToSet = GetArticlePositionByPosition(_ArticlePosition.Position + 2);
					}

					if (posToSet != null)
					{
						if (posToSet.PositionState != EnumPositionState.Empty && posToSet.UsablePosition)
						{
							if (!(m_MasterTurningTool.ContainsKey(posToSet.ArticleNumber)))
							{
								localSetPossibleState = false;
							}
							else
							{
								// These three special articles are refused as the following unit
								// even though they are masters.
								if (posToSet.ArticleNumber == GlobalDatabase.DbConvertNumber(SpecialToolNumbers.eID04_03_00000_06_protection) ||
								    (posToSet.ArticleNumber == GlobalDatabase.DbConvertNumber(SpecialToolNumbers.eID04_03_00065_07) ||
								     posToSet.ArticleNumber == GlobalDatabase.DbConvertNumber(SpecialToolNumbers.eID04_03_00014_05_protection)))
								{
									localSetPossibleState = false;
								}
								else
								{
									if (m_SlaveTurningTool.Contains(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture)))
									{
										if (m_SlaveTurningTool.Contains(posToSet.ArticleNumber))
										{
											localSetPossibleState = false;
										}
									}
								}
							}
						}
						else
						{
							localSetPossibleState = false;
						}
					}
					else
					{
						localSetPossibleState = false;
					}

					// The preceding slot can only turn the result false, never restore it.
					posToSet = GetArticlePositionByPosition(_ArticlePosition.Position - 1);
					if (posToSet != null)
					{
						if (posToSet.PositionState != EnumPositionState.Empty)
						{
							if (m_SlaveTurningTool.Contains(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture)))
							{
								if (m_SlaveTurningTool.Contains(posToSet.ArticleNumber))
								{
									localSetPossibleState = false;
								}
							}
						}
					}
				}
			}

			return localSetPossibleState;
		}

		/// <summary>
		/// Recomputes PossiblePosition on every position of every tool system; positions on other
		/// paths or without a matching catalog entry become false. With an empty program any
		/// matching position is possible; otherwise all program articles must be compatible, then
		/// the spindle rules narrow the result. Does nothing if no article is selected.
		/// </summary>
		public override void SetPossiblePosition()
		{
			if (UsedToolArticle != null)
			{
				foreach (ToolSystem t in Document.ToolSystems)
				{
					foreach (ArticlePosition articlePosition in t.ArticlePositions)
					{
						ToolArticle tooArticle = Document.MachineArticles.FirstOrDefault(toolArticle =>
							toolArticle.Number == this.UsedToolArticle.Number && toolArticle.PathNumber == UsedProgram.Path &&
							t.PathNumber == UsedProgram.Path && articlePosition.Position == toolArticle.Position);
						if (tooArticle != null)
						{
							if (UsedProgram.ToolArticles.Count == 0)
							{
								articlePosition.PossiblePosition = true;
							}
							else
							{
								foreach (ToolArticle toolArticle in UsedProgram.ToolArticles)
								{
									if (!Document.DBMachineAdapter.IsCompatibleArticles(tooArticle, toolArticle))
									{
										articlePosition.PossiblePosition = false;
										break;
									}
									else
									{
										articlePosition.PossiblePosition = true;
									}
								}
							}

							if (articlePosition.PossiblePosition)
							{
								articlePosition.PossiblePosition = UsableTurningTool(tooArticle, articlePosition);
							}
						}
						else
						{
							articlePosition.PossiblePosition = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// For a master at one of its positions or at 22–27 or 56–57, walks back past slots in
		/// state Artikel to the first other slot. Removal is refused if that slot holds a master or
		/// slave. Running off the start of the path, or any other case, allows removal.
		/// </summary>
		public override bool TestRemoveTurningTool(ArticlePosition _ArticlePosition)
		{
			if (_ArticlePosition != null)
			{
				if (_ArticlePosition.ArticleNumber != null)
				{
					var Key = m_MasterTurningTool.FirstOrDefault(t => t.Key == _ArticlePosition.ArticleNumber);
					if (Key.Value != null)
					{
						// Ist die Position im Master schon aktiv, dann dort 100% gültig
						if (Key.Value.Contains(_ArticlePosition.Position) ||
						    (_ArticlePosition.Position <= 27 && _ArticlePosition.Position > 21) ||
						    (_ArticlePosition.Position <= 57 && _ArticlePosition.Position > 55))
						{
							// Zum Nachfolgenden Spindelagregt prüfen
							var posToSet = GetArticlePositionByPosition(_ArticlePosition.Position - 1);
							if (posToSet != null)
							{
								// Reaching a missing position while walking back allows removal.
								while (posToSet.PositionState == EnumPositionState.Artikel)
								{
									posToSet = GetArticlePositionByPosition(posToSet.Position - 1);
									if (posToSet == null)
									{
										return true;
									}
								}

								if (m_MasterTurningTool.FirstOrDefault(t => t.Key == posToSet.ArticleNumber).Value != null)
								{
									return false;
								}
								else
								{
									if (m_SlaveTurningTool.Contains(posToSet.ArticleNumber))
									{
										return false;
									}
								}
							}
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Articles are processed from highest to lowest position, so the following slot's
		/// UsablePosition has already been updated in this pass when it is read. A unit outside its
		/// master positions in 21–27 or 55–57 loses usability if the next slot holds no master or
		/// is unusable. The flag is only cleared here, never set.
		/// </summary>
		public override void UsablePosition(Program _Program)
		{
			foreach (ToolArticle item in _Program.ToolArticles.OrderByDescending(r => r.Position))
			{
				var Key = m_MasterTurningTool.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture));
				var isSlave = m_SlaveTurningTool.Contains(item.Number.ToString(CultureInfo.InvariantCulture));
				if (Key || isSlave)
				{
					var SpConeSetFalse = m_MasterTurningTool.FirstOrDefault(t =>
						t.Key == item.Number.ToString(CultureInfo.InvariantCulture));
					if (SpConeSetFalse.Value == null || !SpConeSetFalse.Value.Contains(item.Position))
					{
						if ((item.Position >= 21 && item.Position < 28) || (item.Position < 58 && item.Position >= 55))
						{
							ArticlePosition posToSet = GetArticlePositionByPosition(item.Position + 1);
							// A following slot in state Artikel is skipped and the one after it is
							// checked.
							if (posToSet.PositionState == EnumPositionState.Artikel)
							{
								posToSet = GetArticlePositionByPosition(item.Position + 2);
							}

							if (posToSet.ArticleNumber == null || !m_MasterTurningTool.ContainsKey(posToSet.ArticleNumber) ||
							    !posToSet.UsablePosition)
							{
								GetArticlePositionByPosition(item.Position).UsablePosition = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same chain rule as UsablePosition, applied to each article's UsableToolArticle flag,
		/// which is first reset to true. Thanks to the descending order, a following article from
		/// this program has already been recomputed when it is read.
		/// </summary>
		public override void UsableToolArticle(Program _Program)
		{
			foreach (ToolArticle item in _Program.ToolArticles.OrderByDescending(r => r.Position))
			{
				bool Key = m_MasterTurningTool.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture));
				bool Value = m_SlaveTurningTool.Contains(item.Number.ToString(CultureInfo.InvariantCulture));
				item.UsableToolArticle = true;
				if (Key || Value)
				{
					var Spindel = m_MasterTurningTool.FirstOrDefault(t => t.Key == item.Number.ToString(CultureInfo.InvariantCulture));
					{
						if (Spindel.Value == null || !Spindel.Value.Contains(item.Position))
						{
							if ((item.Position >= 21 && item.Position < 28) || (item.Position < 58 && item.Position >= 55))
							{
								ArticlePosition gfgf = GetArticlePositionByPosition(item.Position + 1);
								if (gfgf.PositionState == EnumPositionState.Artikel)
								{
									gfgf = GetArticlePositionByPosition(item.Position + 2);
								}

								if (gfgf.ArticleNumber == null || !m_MasterTurningTool.ContainsKey(gfgf.ArticleNumber) ||
								    !gfgf.ToolArticle.UsableToolArticle)
								{
									item.UsableToolArticle = false;
								}
							}
						}
					}
				}
			}
		}
	}
}
