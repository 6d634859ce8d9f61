/*
 * Encodes the placement rules for one tool-system type: which catalog articles may sit at which
 * position indexes, and which neighbouring positions they depend on. Two lookup tables built in
 * the constructors are keyed by article numbers formatted as invariant strings, and are also
 * probed with position names. The public overrides (ListViewItemEnable, SetPossiblePosition,
 * UsablePosition, UsableToolArticle, VisibleToolSystem) walk the inherited display, article and
 * catalog collections. They share the private ListViewItemEnable overload and GetMovePositionTool,
 * which resolves a position index to a PositionDisplay. Every threshold, offset, flag and special
 * number comes from EmbeddedBlob and EmbeddedStrings reads, so the decisions below are described
 * by their structure rather than by their values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Reglas específicas del portaherramientas DT 32-5
    /// </summary>
    public class DT_32_5ArticleRules : ArticleRulesBase
    {
        #region Variables
        /// <summary>
        /// Maps an article number, as an invariant-culture string, to the position indexes where
        /// that article is accepted directly. It is also queried with PositionDisplay.Name, so
        /// position names and article-number strings share one key space.
        /// </summary>
        private Dictionary<string, List<int>> haPossiblePositionTools;

        /// <summary>
        /// Second key set, checked with both article numbers and position names. All but one of its
        /// entries are also keys of haPossiblePositionTools. An article found only here makes the
        /// dictionary's FirstOrDefault return a default pair with a null Value, which is why
        /// callers test Value for null.
        /// </summary>
        private List<string> pCPharsePositionTools;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
		public DT_32_5ArticleRules() : base() 
		{
            // Dictionary collection initializers call Add, so two reads that returned the same
            // string would throw ArgumentException here. Both constructors must yield distinct
            // keys. The key read at 26366 appears only in this constructor's table.
            this.haPossiblePositionTools = new Dictionary<string, List<int>>
            {
                { EmbeddedStrings.ReadString(26405), new List<int> { EmbeddedBlob.ReadInt32(10484), EmbeddedBlob.ReadInt32(10488) } },
                { EmbeddedStrings.ReadString(26509), new List<int> { EmbeddedBlob.ReadInt32(10492) } },
                { EmbeddedStrings.ReadString(26353), new List<int> { EmbeddedBlob.ReadInt32(10496) } },
                { EmbeddedStrings.ReadString(26496), new List<int> { EmbeddedBlob.ReadInt32(10500), EmbeddedBlob.ReadInt32(10504) } },
                { EmbeddedStrings.ReadString(26522), new List<int> { EmbeddedBlob.ReadInt32(10508) } },
                { EmbeddedStrings.ReadString(26550), new List<int> { EmbeddedBlob.ReadInt32(10512) } },
                { EmbeddedStrings.ReadString(26366), new List<int> { EmbeddedBlob.ReadInt32(10516) } },
                { EmbeddedStrings.ReadString(26535), new List<int> { EmbeddedBlob.ReadInt32(10520) } },
                { EmbeddedStrings.ReadString(26632), new List<int> { EmbeddedBlob.ReadInt32(10524) } },
                { EmbeddedStrings.ReadString(26563), new List<int> { EmbeddedBlob.ReadInt32(10528), EmbeddedBlob.ReadInt32(10532) } },
                { EmbeddedStrings.ReadString(26301), new List<int> { EmbeddedBlob.ReadInt32(10536), EmbeddedBlob.ReadInt32(10540) } },
                { EmbeddedStrings.ReadString(26470), new List<int> { EmbeddedBlob.ReadInt32(10544) } },
                { EmbeddedStrings.ReadString(26576), new List<int> { EmbeddedBlob.ReadInt32(10548), EmbeddedBlob.ReadInt32(10552) } },
                { EmbeddedStrings.ReadString(26589), new List<int> { EmbeddedBlob.ReadInt32(10556) } },
                { EmbeddedStrings.ReadString(26314), new List<int> { EmbeddedBlob.ReadInt32(10560), EmbeddedBlob.ReadInt32(10564) } },
                { EmbeddedStrings.ReadString(26602), new List<int> { EmbeddedBlob.ReadInt32(10568) } },
                { EmbeddedStrings.ReadString(26703), new List<int> { EmbeddedBlob.ReadInt32(10572) } },
                { EmbeddedStrings.ReadString(26688), new List<int> { EmbeddedBlob.ReadInt32(10576) } },
                { EmbeddedStrings.ReadString(26379), new List<int> { EmbeddedBlob.ReadInt32(10580) } },
                { EmbeddedStrings.ReadString(26662), new List<int> { EmbeddedBlob.ReadInt32(10584) } },
                { EmbeddedStrings.ReadString(26327), new List<int> { EmbeddedBlob.ReadInt32(10588) } },
                { EmbeddedStrings.ReadString(26483), new List<int> { EmbeddedBlob.ReadInt32(10592) } },
                { EmbeddedStrings.ReadString(26392), new List<int> { EmbeddedBlob.ReadInt32(10596) } }
            };

            // Same nine entries as the list in the other constructor. Lookups use List.Contains,
            // so order does not affect results.
            this.pCPharsePositionTools = new List<string>
            {
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26675),
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26589),
                EmbeddedStrings.ReadString(26392),
                EmbeddedStrings.ReadString(26314)
            };
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public DT_32_5ArticleRules(
            MachineBase _Machine, 
            PartFile _File, 
            ToolCatalog _ToolCatalog, 
            ToolArticle _ToolArticle, 
            ObservableCollection<ToolArticle> _Articles, 
            ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) 
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
		{
            // Same shape as the parameterless constructor's table, but the index lists come from
            // different EmbeddedBlob offsets, so allowed positions may differ between the two
            // constructors. This table has one key fewer.
            this.haPossiblePositionTools = new Dictionary<string, List<int>>
            {
                { EmbeddedStrings.ReadString(26405), new List<int> { EmbeddedBlob.ReadInt32(10600), EmbeddedBlob.ReadInt32(10604) } },
                { EmbeddedStrings.ReadString(26509), new List<int> { EmbeddedBlob.ReadInt32(10608) } },
                { EmbeddedStrings.ReadString(26353), new List<int> { EmbeddedBlob.ReadInt32(10612) } },
                { EmbeddedStrings.ReadString(26496), new List<int> { EmbeddedBlob.ReadInt32(10616), EmbeddedBlob.ReadInt32(10620) } },
                { EmbeddedStrings.ReadString(26522), new List<int> { EmbeddedBlob.ReadInt32(10624) } },
                { EmbeddedStrings.ReadString(26550), new List<int> { EmbeddedBlob.ReadInt32(10628) } },
                { EmbeddedStrings.ReadString(26535), new List<int> { EmbeddedBlob.ReadInt32(10632) } },
                { EmbeddedStrings.ReadString(26632), new List<int> { EmbeddedBlob.ReadInt32(10636) } },
                { EmbeddedStrings.ReadString(26563), new List<int> { EmbeddedBlob.ReadInt32(10640), EmbeddedBlob.ReadInt32(10644) } },
                { EmbeddedStrings.ReadString(26301), new List<int> { EmbeddedBlob.ReadInt32(10648), EmbeddedBlob.ReadInt32(10652) } },
                { EmbeddedStrings.ReadString(26470), new List<int> { EmbeddedBlob.ReadInt32(10656) } },
                { EmbeddedStrings.ReadString(26576), new List<int> { EmbeddedBlob.ReadInt32(10660), EmbeddedBlob.ReadInt32(10664) } },
                { EmbeddedStrings.ReadString(26589), new List<int> { EmbeddedBlob.ReadInt32(10668) } },
                { EmbeddedStrings.ReadString(26314), new List<int> { EmbeddedBlob.ReadInt32(10672), EmbeddedBlob.ReadInt32(10676) } },
                { EmbeddedStrings.ReadString(26602), new List<int> { EmbeddedBlob.ReadInt32(10680) } },
                { EmbeddedStrings.ReadString(26703), new List<int> { EmbeddedBlob.ReadInt32(10684) } },
                { EmbeddedStrings.ReadString(26688), new List<int> { EmbeddedBlob.ReadInt32(10688) } },
                { EmbeddedStrings.ReadString(26379), new List<int> { EmbeddedBlob.ReadInt32(10692) } },
                { EmbeddedStrings.ReadString(26662), new List<int> { EmbeddedBlob.ReadInt32(10696) } },
                { EmbeddedStrings.ReadString(26327), new List<int> { EmbeddedBlob.ReadInt32(10700) } },
                { EmbeddedStrings.ReadString(26483), new List<int> { EmbeddedBlob.ReadInt32(10704) } },
                { EmbeddedStrings.ReadString(26392), new List<int> { EmbeddedBlob.ReadInt32(10708) } }
            };

            // Filled after the base constructor has run with the supplied machine, file, catalog
            // and collections, which the rule methods later read.
            this.pCPharsePositionTools = new List<string>
            {
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26675),
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26589),
                EmbeddedStrings.ReadString(26392),
                EmbeddedStrings.ReadString(26314)
            };
		}
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Habilita y desabilita la visualizacion de las columnas del listview
        /// </summary>
        /// <param name="_DisplayGroup">Fuciones principales de la herramienta</param>
        /// <returns>Returns true if the _DisplayGroup are visualizable, otherwise false.</returns>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Only displays whose tool system matches the selected catalog's type are considered,
            // the same filter GetMovePositionTool applies.
            IEnumerable<ToolSystemDisplay> iToolSystemDisplays = this.aToolSystemDisplays.Where(c => c.ToolSystem.Type == this.ToolCatalog.Type);

            // Returned unchanged if no display in the requested group matches the catalog type,
            // since every other assignment happens inside the loops.
            bool bContinue = EmbeddedBlob.ReadInt32(9920) != 0;

            // Each nesting level resets bContinue on entry and breaks as soon as it is true. The
            // first position that leaves bContinue true stops all three loops and yields true.
            // Otherwise the result is whatever the last iteration assigned.
            foreach (ToolSystemDisplay iToolSystemDisplay in iToolSystemDisplays.Where(c => c.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                bContinue = EmbeddedBlob.ReadInt32(9924) != 0;

                foreach (PositionDisplay iPosition in iToolSystemDisplay.Positions)
                {
                    bContinue = EmbeddedBlob.ReadInt32(9928) != 0;

                    // Articles with the selected number and catalog type are kept only when they
                    // sit at this position. Every other article gets the same EmbeddedBlob flag,
                    // so that flag alone decides whether unrelated articles are included.
                    IEnumerable<ToolArticle> iFoundArticles = this.Articles.Where(c =>
                    {
                        if (c.Number == this.ToolArticle.Number && c.Type == this.ToolCatalog.Type)
                        {
                            return iPosition.Index == c.Position;
                        }
                        return EmbeddedBlob.ReadInt32(15524) != 0;
                    });
                    // Materialised once so that Any, both foreach loops and Count below see one
                    // list instead of rerunning the predicate each time.
                    IEnumerable<ToolArticle> iPositionArticles = iFoundArticles as IList<ToolArticle> ?? iFoundArticles.ToList();

                    // A position with no matching article gets its own flag, and the article loop
                    // below does not run.
                    if (!iPositionArticles.Any())
                    {
                        bContinue = EmbeddedBlob.ReadInt32(9932) != 0;
                    }

                    foreach (ToolArticle iArticle in iPositionArticles)
                    {
                        bContinue = EmbeddedBlob.ReadInt32(9928) != 0;
                        // Only empty positions (State None) go through compatibility checks.
                        // Occupied positions take the flag in the else branch.
                        if (iPosition.State == PositionState.None)
                        {
                            // Every catalog article must pass Machine.IsExistUToolArticle against
                            // the candidate. The first failure sets the flag and stops the scan.
                            foreach (ToolArticle iCatalogArticle in this.ToolCatalog.Articles)
                            {
                                if (!this.Machine.IsExistUToolArticle(iArticle, iCatalogArticle))
                                {
                                    bContinue = EmbeddedBlob.ReadInt32(9936) != 0;
                                    break;
                                }
                            }

                            if (bContinue)
                            {
                                // iInUse counts how many articles at this position correspond to
                                // some catalog article with the same Number and the same trimmed
                                // name tail. Each article adds at most one step because of the
                                // inner break.
                                int iInUse = EmbeddedBlob.ReadInt32(9940);

                                foreach (ToolArticle iOtherArticle in iPositionArticles)
                                {
                                    foreach (ToolArticle article in this.ToolCatalog.Articles)
                                    {
                                        // && short-circuits, so both Length guards are evaluated
                                        // before either Substring. Substring throws
                                        // ArgumentOutOfRangeException when its start index exceeds
                                        // the string length.
                                        if (article.Name.Length > EmbeddedBlob.ReadInt32(9944)
                                            && iOtherArticle.Name.Length > EmbeddedBlob.ReadInt32(9948)
                                            && article.Number == iOtherArticle.Number
                                            && article.Name.Substring(EmbeddedBlob.ReadInt32(9952)).Trim() == iOtherArticle.Name.Substring(EmbeddedBlob.ReadInt32(9956)).Trim())
                                        {
                                            iInUse += EmbeddedBlob.ReadInt32(9960);
                                            break;
                                        }
                                    }
                                }

                                // Applies only when the count matches the full number of articles
                                // at the position. Count() on the materialised list does not
                                // re-evaluate the filter.
                                if (iInUse == iPositionArticles.Count())
                                {
                                    bContinue = EmbeddedBlob.ReadInt32(9964) != 0;
                                }
                            }

                            if (bContinue)
                            {
                                // Defers the final decision to the per-article neighbour rules,
                                // and only when the earlier checks left bContinue true.
                                bContinue = this.ListViewItemEnable(iArticle, iPosition);
                            }
                        }
                        else
                        {
                            bContinue = EmbeddedBlob.ReadInt32(9968) != 0;
                        }

                        if (bContinue) { break; }
                    }

                    if (bContinue) { break; }
                }

                if (bContinue) { break; }
            }

            return bContinue;
        }

        /// <summary>
        /// Obtiene el puesto del sistema de herramientas con el índice indicado
        /// </summary>
        /// <param name="_Position">Índice del puesto</param>
        /// <returns></returns>
        private PositionDisplay GetMovePositionTool(int _Position)
        {
            // Returns null when no display of the catalog's type has a position with this index.
            // Callers passing shifted indexes must handle that.
            PositionDisplay oPosition = null;
            // Displays are searched in collection order, and the first one holding the index wins.
            foreach (ToolSystemDisplay iToolSystemDisplay in aToolSystemDisplays.Where(c => c.ToolSystem.Type == this.ToolCatalog.Type))
            {
                oPosition = iToolSystemDisplay.Positions.FirstOrDefault(c => c.Index == _Position);
                if (oPosition != null) { break; }
            }
            return oPosition;
        }

        /// <summary>
        /// Comprueba si el puesto es visualizable o activo
        /// </summary>
        /// <param name="_ToolArticle">Herramienta que se comprueba</param>
        /// <param name="_OtherPositionDisplays">Posicion de la herremienta</param>
        /// <returns></returns>
        private bool ListViewItemEnable(ToolArticle _ToolArticle, PositionDisplay _OtherPositionDisplays)
        {
            // Returned when the article number is in neither table, because then no branch below
            // reassigns it.
            bool bContinue = EmbeddedBlob.ReadInt32(9972) != 0;

            // Numbers are formatted with InvariantCulture so they match the string keys regardless
            // of the thread's current culture.
            bool bHaPossiblePositionTools = this.haPossiblePositionTools.ContainsKey(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture));
            bool bPCPharse = this.pCPharsePositionTools.Contains(_ToolArticle.Number.ToString(CultureInfo.InvariantCulture));

            // Non-short-circuit | on two bools already computed. The rules below apply only to
            // articles known to at least one table.
            if (bHaPossiblePositionTools | bPCPharse)
            {
                // Returns default(KeyValuePair) with a null Value when the number is only in
                // pCPharsePositionTools. The next line guards against that.
                KeyValuePair<string, List<int>> oPossiblePosition = this.haPossiblePositionTools.FirstOrDefault(c => c.Key == _ToolArticle.Number.ToString(CultureInfo.InvariantCulture));
                // The article is at one of its directly allowed indexes. The outcome depends only
                // on a single neighbour, and the method returns here without reaching the
                // special-number check further down.
                if ((oPossiblePosition.Value != null) && oPossiblePosition.Value.Contains(_OtherPositionDisplays.Index))
                {
                    // The neighbour is normally Index minus one offset. Inside the window tested
                    // next it is Index plus another offset, so with index i in that window the
                    // lookup moves to i + offset instead.
                    PositionDisplay oPosition = this.GetMovePositionTool(_OtherPositionDisplays.Index - EmbeddedBlob.ReadInt32(9976));
                    if (_OtherPositionDisplays.Index <= EmbeddedBlob.ReadInt32(9980) && _OtherPositionDisplays.Index >= EmbeddedBlob.ReadInt32(9984))
                    {
                        oPosition = this.GetMovePositionTool(_OtherPositionDisplays.Index + EmbeddedBlob.ReadInt32(9988));
                    }

                    // Takes the first flag only when the article is in both tables and the
                    // neighbour's name is in the list. Otherwise the second flag is returned.
                    if ((bHaPossiblePositionTools & bPCPharse) && this.pCPharsePositionTools.Contains(oPosition.Name))
                    {
                        return EmbeddedBlob.ReadInt32(9992) != 0;
                    }
                    return EmbeddedBlob.ReadInt32(9996) != 0;
                }

                // Not at an allowed index. Only indexes inside one of two windows (one bounded
                // with > and <=, the other with < and >=) are judged by their neighbour. Others
                // keep bContinue for the special-number check below.
                if (_OtherPositionDisplays.Index > EmbeddedBlob.ReadInt32(10000) && _OtherPositionDisplays.Index <= EmbeddedBlob.ReadInt32(10004)
                    || _OtherPositionDisplays.Index < EmbeddedBlob.ReadInt32(10008) && _OtherPositionDisplays.Index >= EmbeddedBlob.ReadInt32(10012))
                {
                    // Same neighbour pattern as above with a separate pair of offsets: plus one
                    // offset by default, minus another inside the sub-window tested next.
                    PositionDisplay oPositionTemp = this.GetMovePositionTool(_OtherPositionDisplays.Index + EmbeddedBlob.ReadInt32(10016));
                    if (_OtherPositionDisplays.Index > EmbeddedBlob.ReadInt32(10020) && _OtherPositionDisplays.Index <= EmbeddedBlob.ReadInt32(10024))
                    {
                        oPositionTemp = this.GetMovePositionTool(_OtherPositionDisplays.Index - EmbeddedBlob.ReadInt32(10028));
                    }

                    // The neighbour counts only if it exists, is occupied and is marked Usable.
                    if (oPositionTemp != null && oPositionTemp.State != PositionState.None && oPositionTemp.Usable)
                    {
                        // The neighbour's name is not a dictionary key. Articles outside the
                        // dictionary get one flag, and dictionary articles get another unless the
                        // neighbour's name is in the list, in which case bContinue stays as it
                        // was.
                        if (!this.haPossiblePositionTools.ContainsKey(oPositionTemp.Name))
                        {
                            if (!bHaPossiblePositionTools) { bContinue = EmbeddedBlob.ReadInt32(10036) != 0; }
                            else if (!this.pCPharsePositionTools.Contains(oPositionTemp.Name)) { bContinue = EmbeddedBlob.ReadInt32(10032) != 0; }
                        }
                        else if (oPositionTemp.Name == EmbeddedStrings.ReadString(26353)
                            || oPositionTemp.Name == EmbeddedStrings.ReadString(26327)
                            || oPositionTemp.Name == EmbeddedStrings.ReadString(26688)
                            || oPositionTemp.Name == EmbeddedStrings.ReadString(26535)
                            || oPositionTemp.Name == EmbeddedStrings.ReadString(26379)
                            || oPositionTemp.Name == EmbeddedStrings.ReadString(26392))
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10040) != 0;
                        }
                        else if (bPCPharse && this.pCPharsePositionTools.Contains(oPositionTemp.Name))
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10044) != 0;
                        }
                    }
                    else if (oPositionTemp != null && oPositionTemp.State == PositionState.None
                        && (_ToolArticle.Number == EmbeddedBlob.ReadInt32(10048)
                            || _ToolArticle.Number == EmbeddedBlob.ReadInt32(10052)
                            || _ToolArticle.Number == EmbeddedBlob.ReadInt32(10056)
                            || _ToolArticle.Number == EmbeddedBlob.ReadInt32(10060)
                            || _ToolArticle.Number == EmbeddedBlob.ReadInt32(10064)))
                    {
                        oPositionTemp = this.GetMovePositionTool(_OtherPositionDisplays.Index - EmbeddedBlob.ReadInt32(10068));
                        // Two of the five numbers use a different offset for that second
                        // neighbour.
                        if (_ToolArticle.Number == EmbeddedBlob.ReadInt32(10072) || _ToolArticle.Number == EmbeddedBlob.ReadInt32(10076))
                        {
                            oPositionTemp = this.GetMovePositionTool(_OtherPositionDisplays.Index - EmbeddedBlob.ReadInt32(10080));
                        }

                        // Both neighbours are empty.
                        if (oPositionTemp != null && oPositionTemp.State == PositionState.None)
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10084) != 0;
                        }
                        else if (oPositionTemp != null && !this.haPossiblePositionTools.ContainsKey(oPositionTemp.Name))
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10088) != 0;
                        }
                        else if (oPositionTemp != null && oPositionTemp.ToolArticle != null
                            && (oPositionTemp.ToolArticle.Number == EmbeddedBlob.ReadInt32(10092)
                                || oPositionTemp.Name == EmbeddedStrings.ReadString(26688)
                                || oPositionTemp.ToolArticle.Number == EmbeddedBlob.ReadInt32(10096)
                                || oPositionTemp.ToolArticle.Number == EmbeddedBlob.ReadInt32(10100)))
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10104) != 0;
                        }
                    }
                    else
                    {
                        // Covers a missing neighbour, an occupied but unusable one, and an empty
                        // one when the article is not among the five numbers.
                        bContinue = EmbeddedBlob.ReadInt32(10108) != 0;
                    }
                }

                // Runs after the window checks and can overwrite their result. This one article
                // number is judged by the occupant of a single fixed position, whatever its own
                // index.
                if (_ToolArticle.Number == EmbeddedBlob.ReadInt32(10112))
                {
                    PositionDisplay oPositionNext = this.GetMovePositionTool(EmbeddedBlob.ReadInt32(10116));
                    // An occupied fixed position whose article is one of seven numbers gives one
                    // flag, any other article gives another, and an empty position gives a third.
                    if (oPositionNext.State != PositionState.None)
                    {
                        if (oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10120)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10124)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10128)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10132)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10136)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10140)
                            || oPositionNext.ToolArticle.Number == EmbeddedBlob.ReadInt32(10144))
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10148) != 0;
                        }
                        else
                        {
                            bContinue = EmbeddedBlob.ReadInt32(10152) != 0;
                        }
                    }
                    else
                    {
                        bContinue = EmbeddedBlob.ReadInt32(10156) != 0;
                    }
                }
            }

            return bContinue;
        }

        /// <summary>
        /// Establece las posiciones posibles de los puestos
        /// </summary>
        public override void SetPossiblePosition()
        {
            // Does nothing without a selected article, so Possible flags from an earlier selection
            // stay as they were.
            if (this.ToolArticle != null)
            {
                // Unlike GetMovePositionTool, all displays are visited here, whatever their
                // tool-system type.
                foreach (ToolSystemDisplay iToolSystemDisplay in this.aToolSystemDisplays)
                {
                    foreach (PositionDisplay iPositionDisplay in iToolSystemDisplay.Positions)
                    {
                        // Finds an article with the selected number placed at this index, but only
                        // while the position is empty and the article's type matches the catalog.
                        // Any other article gets the embedded flag.
                        ToolArticle iToolArticle = this.Articles.FirstOrDefault(c =>
                        {
                            if (c.Number == this.ToolArticle.Number && iPositionDisplay.Index == c.Position && iPositionDisplay.State == PositionState.None)
                            {
                                return c.Type == this.ToolCatalog.Type;
                            }
                            return EmbeddedBlob.ReadInt32(15528) != 0;
                        });

                        if (iToolArticle != null)
                        {
                            // An empty catalog short-circuits the compatibility loop with its own
                            // flag.
                            if (this.ToolCatalog.Articles.Count == 0) { iPositionDisplay.Possible = EmbeddedBlob.ReadInt32(10160) != 0; }
                            else
                            {
                                // Each compatible catalog article writes one flag, and the first
                                // incompatible one writes another and stops. The final value
                                // reflects whether any article failed.
                                foreach (ToolArticle iCatalogArticle in this.ToolCatalog.Articles)
                                {
                                    if (!this.Machine.IsExistUToolArticle(iToolArticle, iCatalogArticle))
                                    {
                                        iPositionDisplay.Possible = EmbeddedBlob.ReadInt32(10164) != 0;
                                        break;
                                    }
                                    iPositionDisplay.Possible = EmbeddedBlob.ReadInt32(10168) != 0;
                                }
                            }

                            // The neighbour rules run only for positions still marked Possible,
                            // and can only refine that result.
                            if (iPositionDisplay.Possible)
                            {
                                iPositionDisplay.Possible = this.ListViewItemEnable(iToolArticle, iPositionDisplay);
                            }
                        }
                        else { iPositionDisplay.Possible = EmbeddedBlob.ReadInt32(10172) != 0; }
                    }
                }
            }
        }

        /// <summary>
        /// Establece cuales son las posiciones usables por nueva herremienta seleccionada, si estas son posibles se habilitaran.
        /// </summary>
        /// <param name="_ToolCatalog">Herremienta seleccionada en el programa</param>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            ObservableTrackableCollection<ToolArticle> articles = _ToolCatalog.Articles;
            // Descending by position, except for one catalog type, which is processed ascending.
            // Order matters because this loop writes Usable on positions and later iterations read
            // a neighbour's Usable.
            IOrderedEnumerable<ToolArticle> order = articles.OrderByDescending(c => c.Position);
            if (_ToolCatalog.Type == EmbeddedBlob.ReadInt32(10248)) { order = _ToolCatalog.Articles.OrderBy(c => c.Position); }

            foreach (ToolArticle iArticle in order)
            {
                // Only articles listed in either table are considered. Others leave their
                // position's Usable untouched.
                Boolean bHaPossiblePositionTools = this.haPossiblePositionTools.ContainsKey(iArticle.Number.ToString(CultureInfo.InvariantCulture));
                Boolean bPCPharse = this.pCPharsePositionTools.Contains(iArticle.Number.ToString(CultureInfo.InvariantCulture));
                if (bHaPossiblePositionTools || bPCPharse)
                {
                    var aPossiblePositionTemp = this.haPossiblePositionTools.FirstOrDefault(c => c.Key == iArticle.Number.ToString(CultureInfo.InvariantCulture));

                    // Articles already at an allowed index are skipped and their position is not
                    // changed.
                    if (aPossiblePositionTemp.Value != null && aPossiblePositionTemp.Value.Contains(iArticle.Position)) { continue; }

                    // Skips positions outside both windows, except one special index, which always
                    // proceeds. The conditions mirror the windows tested in the private
                    // ListViewItemEnable.
                    if ((iArticle.Position > EmbeddedBlob.ReadInt32(10252) || iArticle.Position <= EmbeddedBlob.ReadInt32(10256))
                        && (iArticle.Position >= EmbeddedBlob.ReadInt32(10260) || iArticle.Position < EmbeddedBlob.ReadInt32(10264))
                        && iArticle.Position != EmbeddedBlob.ReadInt32(10268))
                    {
                        continue;
                    }

                    // Ordinary window positions are judged by one neighbour. The special index is
                    // judged by a forward scan in the else branch.
                    if (iArticle.Position != EmbeddedBlob.ReadInt32(10272))
                    {
                        // Default neighbour is Position plus an offset. Inside the nested bounds
                        // below it is Position minus another offset instead.
                        PositionDisplay oPosition = this.GetMovePositionTool(iArticle.Position + EmbeddedBlob.ReadInt32(10276));
                        if (iArticle.Position <= EmbeddedBlob.ReadInt32(10280))
                        {
                            if (iArticle.Position > EmbeddedBlob.ReadInt32(10284))
                            {
                                oPosition = this.GetMovePositionTool(iArticle.Position - EmbeddedBlob.ReadInt32(10288));
                            }
                        }

                        // If the neighbour's state, compared as an int, equals a given value, a
                        // second neighbour is picked with a new pair of offsets.
                        if ((int)oPosition.State == EmbeddedBlob.ReadInt32(10292))
                        {
                            oPosition = this.GetMovePositionTool(iArticle.Position + EmbeddedBlob.ReadInt32(10296));
                            if (iArticle.Position <= EmbeddedBlob.ReadInt32(10300))
                            {
                                if (iArticle.Position > EmbeddedBlob.ReadInt32(10304))
                                {
                                    oPosition = this.GetMovePositionTool(iArticle.Position - EmbeddedBlob.ReadInt32(10308));
                                }
                            }
                        }

                        // A named neighbour that is listed in either table and already Usable lets
                        // this article's position keep its current Usable value.
                        if (oPosition.Name != null
                            && (this.haPossiblePositionTools.ContainsKey(oPosition.Name) || this.pCPharsePositionTools.Contains(oPosition.Name))
                            && oPosition.Usable) { continue; }
                    }
                    else
                    {
                        // Starts at a fixed index and steps forward while each position's state
                        // equals a given value. The scan ends when GetMovePositionTool returns
                        // null.
                        Int32 iNumber = EmbeddedBlob.ReadInt32(10312);
                        PositionDisplay oPosition = this.GetMovePositionTool(iNumber);
                        while ((int)oPosition.State == EmbeddedBlob.ReadInt32(10320))
                        {
                            oPosition = this.GetMovePositionTool(iNumber = iNumber + EmbeddedBlob.ReadInt32(10316));
                            if (oPosition == null) { break; }
                        }

                        // The first position reached that holds one of seven article numbers
                        // leaves this article's position unchanged.
                        if (oPosition != null && oPosition.ToolArticle != null)
                        {
                            if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10324)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10328)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10332)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10336)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10340)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10344)) { continue; }
                            else if (oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10348)) { continue; }
                        }
                    }

                    // Reached only when none of the skip conditions matched. The article's own
                    // position gets this flag, which later iterations may read as a neighbour's
                    // Usable.
                    this.GetMovePositionTool(iArticle.Position).Usable = EmbeddedBlob.ReadInt32(10352) != 0;
                }
            }
        }

        /// <summary>
        /// Establece cuales son las herramientas usables del catálogo seleccionado.
        /// </summary>
        /// <param name="_ToolCatalog">Herremienta seleccionada en el programa</param>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            ObservableTrackableCollection<ToolArticle> articles = _ToolCatalog.Articles;
            // Same ordering rule as UsablePosition. Here it matters because the neighbour test
            // reads ToolArticle.Usable, which an earlier iteration of this loop may already have
            // reset.
            IOrderedEnumerable<ToolArticle> order = articles.OrderByDescending(c => c.Position);
            if (_ToolCatalog.Type == EmbeddedBlob.ReadInt32(10356)) { order = _ToolCatalog.Articles.OrderBy(c => c.Position); }

            foreach (ToolArticle iArticle in order)
            {
                Boolean bHaPossiblePositionTools = this.haPossiblePositionTools.ContainsKey(iArticle.Number.ToString(CultureInfo.InvariantCulture));
                Boolean bPCPharse = this.pCPharsePositionTools.Contains(iArticle.Number.ToString(CultureInfo.InvariantCulture));
                // Every article is reset first. Articles in neither table, or at an allowed index,
                // keep this value.
                iArticle.Usable = EmbeddedBlob.ReadInt32(10360) != 0;
                if (bHaPossiblePositionTools || bPCPharse)
                {
                    var aPossiblePositionTemp = this.haPossiblePositionTools.FirstOrDefault(c => c.Key == iArticle.Number.ToString(CultureInfo.InvariantCulture));

                    if (aPossiblePositionTemp.Value == null || !aPossiblePositionTemp.Value.Contains(iArticle.Position))
                    {
                        // && binds tighter than ||, so this is (first window) || (second window),
                        // the same pair of ranges as in the private ListViewItemEnable.
                        if (iArticle.Position <= EmbeddedBlob.ReadInt32(10364) && iArticle.Position > EmbeddedBlob.ReadInt32(10368)
                            || iArticle.Position < EmbeddedBlob.ReadInt32(10372) && iArticle.Position >= EmbeddedBlob.ReadInt32(10376))
                        {
                            // Neighbour chosen with plus and minus offsets, then re-chosen when
                            // its state equals a given value, as in UsablePosition.
                            PositionDisplay oPosition = this.GetMovePositionTool(iArticle.Position + EmbeddedBlob.ReadInt32(10380));
                            if (iArticle.Position <= EmbeddedBlob.ReadInt32(10384))
                            {
                                if (iArticle.Position > EmbeddedBlob.ReadInt32(10388))
                                {
                                    oPosition = this.GetMovePositionTool(iArticle.Position - EmbeddedBlob.ReadInt32(10392));
                                }
                            }

                            if ((int)oPosition.State == EmbeddedBlob.ReadInt32(10396))
                            {
                                oPosition = this.GetMovePositionTool(iArticle.Position + EmbeddedBlob.ReadInt32(10400));
                                if (iArticle.Position <= EmbeddedBlob.ReadInt32(10404) && iArticle.Position > EmbeddedBlob.ReadInt32(10408))
                                {
                                    oPosition = this.GetMovePositionTool(iArticle.Position - EmbeddedBlob.ReadInt32(10412));
                                }
                            }

                            // Precedence groups this as a missing name, or a name in neither
                            // table, or a neighbour article that is not Usable. Any of these
                            // overwrites the reset value.
                            if (oPosition.Name == null
                                || (!this.haPossiblePositionTools.ContainsKey(oPosition.Name) && !this.pCPharsePositionTools.Contains(oPosition.Name)
                                    || !oPosition.ToolArticle.Usable))
                            {
                                iArticle.Usable = EmbeddedBlob.ReadInt32(10416) != 0;
                            }
                        }
                        else if (iArticle.Position == EmbeddedBlob.ReadInt32(10420))
                        {
                            Int32 iNumber = EmbeddedBlob.ReadInt32(10424);
                            PositionDisplay oPosition = this.GetMovePositionTool(iNumber);
                            while ((int)oPosition.State == EmbeddedBlob.ReadInt32(10432))
                            {
                                oPosition = this.GetMovePositionTool(iNumber = iNumber + EmbeddedBlob.ReadInt32(10428));
                                if (oPosition == null) { break; }
                            }

                            // Fails when the scan ran off the end, reached an empty article slot,
                            // or found an article outside the seven accepted numbers.
                            if (oPosition == null || oPosition.ToolArticle == null
                                || oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10436)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10440)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10444)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10448)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10452)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10456)
                                    && oPosition.ToolArticle.Number != EmbeddedBlob.ReadInt32(10460))
                            {
                                iArticle.Usable = EmbeddedBlob.ReadInt32(10464) != 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comprueba si el sistema de herramientas es visualizable
        /// </summary>
        /// <param name="_ToolSystemDisplays">Sistemas de herramientas</param>
        /// <param name="_NexToolSystemDisplay">Sistema de herramientas que se comprueba</param>
        /// <returns></returns>
        public override bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            // Null arguments or a hidden tool system return the last flag. Apart from these
            // checks, _NexToolSystemDisplay does not affect the result.
            if (_ToolSystemDisplays != null && _NexToolSystemDisplay != null && !_NexToolSystemDisplay.ToolSystem.IsHidden)
            {
                // Searches all supplied displays, not only those of the catalog type. The display
                // and the position inside it are located with two separate EmbeddedBlob reads.
                ToolSystemDisplay oToolSystemDisplay = _ToolSystemDisplays.FirstOrDefault(c => c.Positions.Any(p => p.Index == EmbeddedBlob.ReadInt32(15516)));
                PositionDisplay oPosition = oToolSystemDisplay == null ? null : oToolSystemDisplay.Positions.FirstOrDefault(p => p.Index == EmbeddedBlob.ReadInt32(15520));

                // Only when that position exists and its state equals a given value does the
                // answer depend on the article it holds. Otherwise a fixed flag is returned.
                if (oPosition != null && (int)oPosition.State == EmbeddedBlob.ReadInt32(10468))
                {
                    return oPosition.ToolArticle.Number == EmbeddedBlob.ReadInt32(10472);
                }
                return EmbeddedBlob.ReadInt32(10476) != 0;
            }

            return EmbeddedBlob.ReadInt32(10480) != 0;
        }
        #endregion Functions
    }
}
