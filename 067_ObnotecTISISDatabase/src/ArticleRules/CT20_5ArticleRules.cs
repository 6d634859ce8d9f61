/*
 * Applies placement rules for one kind of article across the numbered positions of the tool system
 * displays: whether a display group offers any usable slot, which empty positions may take the
 * current article, when a fitted tool passes a removal test, and which fitted articles keep their
 * cross flag. Neighbouring positions are found by label through PositionArticle, limited to
 * displays of the catalog's system. A shared twin table maps keys to the positions where that key
 * may not stand. ListViewItemEnable and SetPossiblePosition combine the machine's pairwise
 * compatibility test with the private neighbour rule. UsablePosition and UsableToolArticle walk
 * the catalog from the highest position down, so each entry reads the cross flag already settled
 * for the entry above it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.Data;
using Obnotec.TISIS.Base;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Each override reads the inherited _ToolCatalog, _ToolArticle, _Articles and
    /// _ToolSystemDisplays and the Machine compatibility test; the rules mostly concern labels 38
    /// to 80 and neighbours one or two labels away.
    /// </summary>
    public class CT20_5ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps a key to the position labels where that key is refused. Lookups use both the text
        /// of an article's Groove and a position's Item as the key, and a key being present at all
        /// marks a neighbour as an acceptable twin partner.
        /// </summary>
        private Dictionary<string, List<int>> _PossibleNotAllowedTwins;

        #region Constructor

        public CT20_5ArticleRules()
            : base()
        {
            this._PossibleNotAllowedTwins = new Dictionary<string, List<int>>
            {
                {"CT20-1", new List<int> {5200}},
                {"CT20-2", new List<int> {5204}}
            };
        }

        /// <summary>
        /// Hands the machine, part file, catalog, current article, article list and displays to the
        /// base; only the forbidden positions in the twin table differ from the parameterless form.
        /// </summary>
        public CT20_5ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) :
            base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            this._PossibleNotAllowedTwins = new Dictionary<string, List<int>>
            {
                {"CT20-1", new List<int> {5208}},
                {"CT20-2", new List<int> {5212}}
            };
        }

        #endregion

        #region Methods


        /// <summary>
        /// Returns true as soon as one position in the given display group of the catalog's system
        /// is empty and has a candidate article that passes the machine test against every catalog
        /// article, is not already fully covered by the catalog, and passes the neighbour rule.
        /// Otherwise it returns false, including when no display or position matches.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
	        bool Return = false;

	        var ToolSystemDisplays = this._ToolSystemDisplays.Where(_ToolSystemDisplay => _ToolSystemDisplay.ToolSystem.System == this._ToolCatalog.System)
		        .Where(_ToolSystemDisplay => _ToolSystemDisplay.ToolSystem.DisplayGroup == _DisplayGroup);

	        foreach (ToolSystemDisplay ToolSystemDisplay in ToolSystemDisplays)
	        {
		        // Reset for each display, so a display with no positions leaves false.
		        Return = false;
		        foreach (PositionDisplay item in ToolSystemDisplay.Positions)
		        {
			        Return = true;

			        // Candidates for this slot have the current article's groove, the catalog's
			        // system, and a Position equal to the slot's label.
			        var Articles = this._Articles.Where(_Article => _Article.Groove == this._ToolArticle.Groove && _Article.System == this._ToolCatalog.System && item.Label == _Article.Position).ToList();

			        if (!Articles.Any())
			        {
				        Return = false;
			        }

			        foreach (ToolArticle Article in Articles)
			        {
				        Return = true;
				        // An occupied slot is never offered.
				        if (item.State == PositionState.Empty)
				        {
					        // Any catalog article that the machine reports as incompatible with
					        // the candidate rejects the slot; an empty catalog passes.
					        foreach (ToolArticle XArticle in this._ToolCatalog.ToolArticles)
					        {
						        if (!this.Machine.TestCompatItemToCompatItem(Article, XArticle))
						        {
							        Return = false;
							        break;
						        }
					        }

					        if (Return)
					        {
						        // Counts the candidates that already have a catalog article with
						        // the same groove and the same trimmed reference text after its
						        // sixth character; references of six characters or fewer never
						        // match. If two candidates are both found, the count 2 equals
						        // Count and the slot is rejected.
						        int ArticleCounter = 0;
						        foreach (ToolArticle XArticle in Articles)
						        {
							        foreach (ToolArticle InArticle in this._ToolCatalog.ToolArticles)
							        {
								        if (InArticle.Reference.Length > 6 && XArticle.Reference.Length > 6 && InArticle.Groove == XArticle.Groove &&
								            InArticle.Reference.Substring(6).Trim() == XArticle.Reference.Substring(6).Trim())
								        {
									        ArticleCounter += 1;
									        break;
								        }
							        }
						        }

						        if (ArticleCounter == Articles.Count())
						        {
							        Return = false;
						        }
					        }

					        if (Return)
					        {
						        Return = TestCompatItemToCompatItem(Article, item);
					        }
				        }
				        else
				        {
					        Return = false;
				        }

				        // Stops at the first accepted slot; each enclosing loop breaks in turn, so
				        // true is returned.
				        if (Return)
				        {
					        break;
				        }
			        }

			        if (Return)
			        {
				        break;
			        }
		        }

		        if (Return)
		        {
			        break;
		        }
	        }

	        return Return;
		}

		/// <summary>
		/// Retornar l'article en una posició
		/// </summary>
		/// <param name="_Position"></param>
		/// <returns></returns>
		private PositionDisplay PositionArticle(int _Position)
		{
			PositionDisplay PositionArticle = null;

            // Scans the displays in collection order and returns the first position carrying the
            // label, or null when none does.
            foreach (var ArticleSystemDisplay in this._ToolSystemDisplays.Where(_ToolSystemDisplay => _ToolSystemDisplay.ToolSystem.System == this._ToolCatalog.System))
            {
                PositionArticle = ArticleSystemDisplay.Positions.FirstOrDefault(_PositionDisplay => _PositionDisplay.Label == _Position);
                if (PositionArticle != null)
                {
	                break;
                }
            }

            return PositionArticle;
		}

		/// <summary>
		/// Starts true, and each failed check only lowers it, so every check that applies must
		/// pass. For a keyed groove, a listed label is refused. At 39 to 79 the position one above,
		/// and at 38 to 78 the position two above, must exist, be occupied, allow crossing and hold
		/// a keyed item; at 80 the same is asked of 79. For example, 50 checks 51 and 52, 79 checks
		/// only 80, and 38 checks only 40.
		/// </summary>
		private bool TestCompatItemToCompatItem(ToolArticle _ToolArticle, PositionDisplay _ArticlePosition)
		{
			bool Return = true;
			if (this._PossibleNotAllowedTwins.ContainsKey(Convert.ToString(_ToolArticle.Groove)))
			{
				// FirstOrDefault on a dictionary yields a default pair with a null Value when no
				// key matches, hence the null check.
				var PosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == Convert.ToString(_ToolArticle.Groove));
				if (PosibleTwins.Value != null && PosibleTwins.Value.Contains(_ArticlePosition.Label))
				{
					return false;
				}

				if (_ArticlePosition.Label < 80 && _ArticlePosition.Label >= 39)
				{
					PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label + 1);
					if (CompatItem != null && CompatItem.State != PositionState.Empty && CompatItem.EnableCross)
					{
						if (!this._PossibleNotAllowedTwins.ContainsKey(CompatItem.Item))
						{
							Return = false;
						}
					}
					else
					{
						Return = false;
					}
				}

				if (_ArticlePosition.Label < 79 && _ArticlePosition.Label >= 38)
				{
					PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label + 2);
					if (CompatItem != null && CompatItem.State != PositionState.Empty && CompatItem.EnableCross)
					{
						if (!this._PossibleNotAllowedTwins.ContainsKey(CompatItem.Item))
						{
							Return = false;
						}
					}
					else
					{
						Return = false;
					}
				}

				if (_ArticlePosition.Label == 80)
				{
					PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label - 1);
					if (CompatItem != null && CompatItem.State != PositionState.Empty && CompatItem.EnableCross)
					{
						if (!this._PossibleNotAllowedTwins.ContainsKey(CompatItem.Item))
						{
							Return = false;
						}
					}
					else
					{
						Return = false;
					}
				}
			}

			// Holds for any groove text: 5259 at 80 is refused when 78 exists and is either empty
			// or holds an item containing CTAP-1. A missing 78 leaves the result unchanged.
			if (_ArticlePosition.Label == 80 && _ToolArticle.Groove == 5259)
			{
				PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label - 2);
				if (CompatItem != null)
				{
					if (CompatItem.State == PositionState.Empty || CompatItem.Item.Contains("CTAP-1"))
					{
						Return = false;
					}
				}
			}

            return Return;
		}

		/// <summary>
		/// Recomputes IsPossible on every position of every display, not only those of the
		/// catalog's system; nothing changes when there is no current article.
		/// </summary>
		public override void SetPossiblePosition()
		{
			if (this._ToolArticle != null)
			{
                foreach (var ArticleSystemDisplay in this._ToolSystemDisplays)
                {
	                foreach (var ArticlePosition in ArticleSystemDisplay.Positions)
	                {
		                var item = ArticlePosition;
		                // A position qualifies only if it is empty and an article of the current
		                // groove and the catalog's system is defined for its label.
		                ToolArticle Article = this._Articles.FirstOrDefault(_Article => _Article.Groove == this._ToolArticle.Groove && item.Label == _Article.Position && item.State == PositionState.Empty && _Article.System == this._ToolCatalog.System);

		                if (Article != null)
		                {
			                // With an empty catalog the slot is possible without machine tests;
			                // otherwise it stays possible only if the machine accepts the
			                // candidate against every catalog article, stopping at the first
			                // refusal.
			                if (this._ToolCatalog.ToolArticles.Count == 0)
			                {
				                ArticlePosition.IsPossible = true;
			                }
			                else
			                {
				                foreach (ToolArticle _Article in this._ToolCatalog.ToolArticles)
				                {
					                if (!this.Machine.TestCompatItemToCompatItem(Article, _Article))
					                {
						                ArticlePosition.IsPossible = false;
						                break;
					                }

					                ArticlePosition.IsPossible = true;
				                }
			                }

			                // The neighbour rule runs only after the machine checks pass.
			                if (ArticlePosition.IsPossible)
			                {
				                ArticlePosition.IsPossible = TestCompatItemToCompatItem(Article, ArticlePosition);
			                }
		                }
		                else
		                {
			                ArticlePosition.IsPossible = false;
		                }
	                }
                }
			}
		}

		/// <summary>
		/// Returns true for three neighbour patterns and false otherwise, including when the
		/// position or its item is null.
		/// </summary>
		public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
		{
			if (_ArticlePosition != null)
			{
				if (_ArticlePosition.Item != null)
				{
                    // Matched on the position's Item text; an item that is not a key gives a null
                    // Value and skips both twin patterns.
                    var PosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == _ArticlePosition.Item);
                    if (PosibleTwins.Value != null)
                    {
	                    // The two range tests together cover labels 39 to 79. These labels, and
	                    // any labels listed for the key, pass when the position two below holds a
	                    // keyed item and is empty.
	                    if (PosibleTwins.Value.Contains(_ArticlePosition.Label) ||
	                        _ArticlePosition.Label < 79 && _ArticlePosition.Label > 38 ||
	                        _ArticlePosition.Label < 80 && _ArticlePosition.Label >= 39)
	                    {
		                    PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label - 2);
		                    if (CompatItem != null)
		                    {
			                    var xPosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == CompatItem.Item);

			                    if (xPosibleTwins.Value != null && CompatItem.State == PositionState.Empty)
			                    {
				                    return true;
			                    }
		                    }
	                    }

	                    // Listed labels and 78 pass when the position two above holds a keyed
	                    // item, whatever its state.
	                    if (PosibleTwins.Value.Contains(_ArticlePosition.Label) || _ArticlePosition.Label == 78)
	                    {
		                    PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label + 2);
		                    if (CompatItem != null)
		                    {
			                    var xPosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == CompatItem.Item);

			                    if (xPosibleTwins.Value != null)
			                    {
				                    return true;
			                    }
		                    }
	                    }
                    }

                    // Separate from the twin table: CTAP-1 at 78 with CTAP-2 at 80 passes.
                    if (_ArticlePosition.Label == 78)
                    {
	                    if (_ArticlePosition.Item == "CTAP-1")
	                    {
		                    PositionDisplay CompatItem = PositionArticle(_ArticlePosition.Label + 2);
		                    if (CompatItem != null)
		                    {
			                    if (CompatItem.Item == "CTAP-2")
			                    {
				                    return true;
			                    }
		                    }
	                    }
                    }
				}
			}

			return false;
		}

		/// <summary>
		/// Actualitzar els articles possibles a tota la cadena de definició
		/// </summary>
		/// <param name="_ToolCatalog"></param>
		public override void UsablePosition(ToolCatalog _ToolCatalog)
		{
			// Descending order lets each article read the flag already settled for the position
			// above it. For keyed articles at 51 and 50, 51 is decided first and 50 then reads its
			// result. This method writes the display's EnableCross and only ever clears it.
			var ToolArticles = _ToolCatalog.ToolArticles.OrderByDescending(_ToolArticle => _ToolArticle.Position);
			foreach (ToolArticle ToolArticle in ToolArticles)
			{
			    // A groove that is not a key has one rule: 5259 at 80 loses crossing when 78 holds
			    // an item containing CTAP-1.
			    if (!this._PossibleNotAllowedTwins.ContainsKey(Convert.ToString(ToolArticle.Groove)))
			    {
				    if (ToolArticle.Position == 80 && ToolArticle.Groove == 5259)
				    {
					    PositionDisplay ArticlePosition = PositionArticle(ToolArticle.Position - 2);
					    if (ArticlePosition != null)
					    {
						    // Skipped if position 78 exists but has no item.
						    if (ArticlePosition.Item != null && ArticlePosition.Item.Contains("CTAP-1"))
						    {
							    PositionArticle(ToolArticle.Position).EnableCross = false;
						    }
					    }
				    }
			    }
			    else
			    {
				    var PosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == Convert.ToString(ToolArticle.Groove));
				    // Positions listed for the key are left untouched.
				    if (PosibleTwins.Value == null || !PosibleTwins.Value.Contains(ToolArticle.Position))
				    {
					    // The two clauses together cover 38 to 79. The position keeps crossing
					    // only when the position one above holds a keyed item that still crosses;
					    // the continue also skips the rule for 80.
					    if (ToolArticle.Position < 80 && ToolArticle.Position >= 39 || ToolArticle.Position < 79 && ToolArticle.Position >= 38)
					    {
						    PositionDisplay CompatItemAtPlus1 = PositionArticle(ToolArticle.Position + 1);
						    if (CompatItemAtPlus1.Item != null && (this._PossibleNotAllowedTwins.ContainsKey(CompatItemAtPlus1.Item) && CompatItemAtPlus1.EnableCross))
						    {
							    continue;
						    }

						    PositionArticle(ToolArticle.Position).EnableCross = false;
					    }

					    // Label 80 has no position above it, so it depends on 79: a missing item,
					    // an item that is not a key, or a 79 that no longer crosses clears it.
					    if (ToolArticle.Position == 80)
					    {
						    PositionDisplay CompatItemAtMinus1 = PositionArticle(ToolArticle.Position - 1);
						    if (CompatItemAtMinus1.Item == null || (!this._PossibleNotAllowedTwins.ContainsKey(CompatItemAtMinus1.Item) || !CompatItemAtMinus1.EnableCross))
						    {
							    PositionArticle(ToolArticle.Position).EnableCross = false;
						    }
					    }
				    }
			    }
            }
        }

		/// <summary>
		/// Actualitzar els articles possibles a tota la cadena de definició
		/// </summary>
		/// <param name="_ToolCatalog"></param>
		public override void UsableToolArticle(ToolCatalog _ToolCatalog)
		{
			// Applies the same rules as UsablePosition to the catalog articles' own EnableCross,
			// and reads a neighbour's flag through that position's ToolArticle.
			var ToolArticles = _ToolCatalog.ToolArticles.OrderByDescending(_ToolArticle => _ToolArticle.Position);
			foreach (ToolArticle ToolArticle in ToolArticles)
			{
				bool IsTwin = this._PossibleNotAllowedTwins.ContainsKey(Convert.ToString(ToolArticle.Groove));
				// Reset before the rules, so each pass recomputes the flag instead of only
				// clearing it.
				ToolArticle.EnableCross = true;
				if (!IsTwin)
				{
					if (ToolArticle.Position == 80 && ToolArticle.Groove == 5259)
					{
						PositionDisplay ArticlePosition = this.PositionArticle(ToolArticle.Position - 2);
						if (ArticlePosition != null)
						{
							if (ArticlePosition.Item != null && ArticlePosition.Item.Contains("CTAP-1"))
							{
								ToolArticle.EnableCross = false;
							}
						}
					}
				}
				else
				{
					var PosibleTwins = this._PossibleNotAllowedTwins.FirstOrDefault(_PosibleNotAllowedTwins => _PosibleNotAllowedTwins.Key == Convert.ToString(ToolArticle.Groove));
					if (PosibleTwins.Value == null || !PosibleTwins.Value.Contains(ToolArticle.Position))
					{
						if (ToolArticle.Position < 80 && ToolArticle.Position >= 39 || ToolArticle.Position < 79 && ToolArticle.Position >= 38)
						{
							PositionDisplay CompatItemAtPlus1 = this.PositionArticle(ToolArticle.Position + 1);
							// Reads the neighbour article's flag, not the display flag that
							// UsablePosition uses.
							if (CompatItemAtPlus1.Item != null && (this._PossibleNotAllowedTwins.ContainsKey(CompatItemAtPlus1.Item) && CompatItemAtPlus1.ToolArticle.EnableCross))
							{
								continue;
							}

							ToolArticle.EnableCross = false;
						}

						if (ToolArticle.Position == 80)
						{
							PositionDisplay CompatItemAtMinus1 = this.PositionArticle(ToolArticle.Position - 1);
							// At 80, position 79 must hold a keyed item whose article still
							// crosses.
							if (CompatItemAtMinus1.Item == null || (!this._PossibleNotAllowedTwins.ContainsKey(CompatItemAtMinus1.Item) || !CompatItemAtMinus1.ToolArticle.EnableCross))
							{
								ToolArticle.EnableCross = false;
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
