/*
 * Applies the placement rules for one tool system's articles to the machine's position displays.
 * ListViewItemEnable and SetPossiblePosition first check each candidate article against every
 * catalog article through Machine.CoExistence, then pass it to PuedeConvivir, which looks at
 * neighbouring displays found through ObtenerDisplayConPosicion. UsablePosition and
 * UsableToolArticle walk the catalog's articles in position order and write Usable flags on
 * displays or IsSelectable flags on articles, so the order of the walk decides which neighbour
 * results are already known. All methods share the inherited ToolSystemDisplays, Articles,
 * ToolCatalog, Machine and mToolArticle state and the two code tables below, while
 * VisibleToolSystem only reads the display at position 109.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Rule set that overrides the ArticleRulesBase hooks; its decisions depend on the display
    /// states at the moment each method is called.
    /// </summary>
    public class DT_26_6TWArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps an article code text to the positions where PuedeConvivir accepts it straight away
        /// and where UsablePosition and UsableToolArticle skip it. Membership is checked by exact
        /// key, but the entry itself is fetched as the first key that starts with the code text.
        /// </summary>
        Dictionary<string, List<int>> mConExtPosibleConInitiPosible = new Dictionary<string, List<int>>
        {
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_CONTROL_DE_CALIDAD", new List<int>() {1}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_CONTROL_DE_CALIDAD2" ,new List<int>(){2, 3}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_DRILL_CID" ,new List<int>(){4}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_DRILL_ON_FRONT" ,new List<int>(){5}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_DT_CROSS_SAW" ,new List<int>(){6, 7}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_DT_RH_DRILL" ,new List<int>(){8}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_DT_SPLIT_AXIS_DRILL" ,new List<int>(){9}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_FINA_DRILL" ,new List<int>(){10}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_INDEXADOR_DCV" ,new List<int>(){1, 10}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_INDEXADOR_DCV_FINO" ,new List<int>(){2}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_LAMINA_DE_PORTAS" ,new List<int>(){3, 4}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_MACHINA_CROSS_DRILL" ,new List<int>(){5}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_MH_23" ,new List<int>(){6, 7}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_MH_3" ,new List<int>(){8, 9}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_RH_ZIG" ,new List<int>(){10}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_SAWTADA" ,new List<int>(){1, 2}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_X_SAW" ,new List<int>(){3}},
            {"26A_TOOLORIENT_EXT_DT_DESBASTE_ZIG_TAP_DRILL" ,new List<int>(){4}}
        };

        /// <summary>
        /// Second code table, checked against neighbouring displays' ArticleCode. Six codes here
        /// are also dictionary keys, so an article can set both flags in PuedeConvivir, while the
        /// three AUX codes appear only in this list.
        /// </summary>
        List<string> mConExtPosibleConInitiNoPosible = new List<string>
            {
                "26A_TOOLORIENT_EXT_DT_DESBASTE_AUX_1",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_DRILL_CID",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_DRILL_ON_FRONT",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_DT_CROSS_SAW",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_AUX_2",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_RH_ZIG",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_AUX_3",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_SAWTADA",
                "26A_TOOLORIENT_EXT_DT_DESBASTE_ZIG_TAP_DRILL"
            };

        /// <summary>
        /// Delegates to the base constructor; the rule methods read ToolSystemDisplays, Articles,
        /// ToolCatalog and Machine, so these must be available before any of them runs.
        /// </summary>
        public DT_26_6TWArticleRules() : base()
        {}

        /// <summary>
        /// Hands every collaborator to the base class; the methods below read them back through the
        /// inherited members.
        /// </summary>
        public DT_26_6TWArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        /// <summary>
        /// Activa os desactiva los elementos de la lista que son válidos configurar una tarea
        /// </summary>
        /// <param name="_DisplayGroup">Indica el grupo de displays de la posición</param>
        /// <returns>True si están activos</returns>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Only displays of the catalog's machining unit are inspected, matching the filter
            // used by ObtenerDisplayConPosicion.
            var Query = this.ToolSystemDisplays.Where(
                tssd => tssd.ToolSystem.MachiningUnit == ToolCatalog.MachiningUnit);

            // Starts true, so a display group with no matching display returns true.
            bool Enable = true;

            foreach (var ssd in Query.Where(tssd => tssd.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                Enable = true;

                // Enable is reset for each position, so when nothing qualifies the result reflects
                // the last position examined.
                foreach (var p in ssd.Positions)
                {
                    Enable = true;

                    // Candidates are articles with the same generic code as the article being
                    // placed, in the same machining unit, assigned to this position.
                    var Articulos = Articles.Where(a => a.CodeToolArticleGeneric == mToolArticle.CodeToolArticleGeneric &&
                                                        a.MachiningUnit == ToolCatalog.MachiningUnit &&
                                                        p.Position == a.PositionTool).ToList();

                    // With no candidates the inner loop does not run and this position stays
                    // disabled.
                    if (!Articulos.Any())
                        Enable = false;

                    foreach (var a in Articulos)
                    {
                        Enable = true;
                        // Only positions whose State is 0 are checked further; any other state
                        // disables the candidate.
                        if (p.State == 0)
                        {
                            // The candidate must coexist with every article already in the
                            // catalog; the first refused pair disables it.
                            foreach (var a2 in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.CoExistence(a, a2))
                                {
                                    Enable = false;

                                    break;
                                }
                            }

                            if (Enable)
                            {
                                // Counts candidates whose reference, after the first three
                                // characters and trimmed, matches a catalog article of the same
                                // generic code; for example "ABC123 " and "XYZ123" both compare as
                                // "123". References of three characters or fewer never count. The
                                // count covers all candidates, so it is the same for every a.
                                int c = 0;

                                foreach (var a2 in Articulos)
                                {
                                    foreach (var a3 in ToolCatalog.ToolArticles)
                                    {
                                        if (a3.Reference.Length > 3 && a2.Reference.Length > 3 &&
                                            a3.CodeToolArticleGeneric == a2.CodeToolArticleGeneric &&
                                            a3.Reference.Substring(3).Trim() == a2.Reference.Substring(3).Trim())
                                        {
                                            c++;

                                            break;
                                        }
                                    }
                                }

                                // If every candidate already has such a match in the catalog, the
                                // entry is disabled.
                                if (c == Articulos.Count())
                                    Enable = false;
                            }

                            if (Enable)
                            {
                                // The last gate is the neighbour rule in PuedeConvivir.
                                Enable = PuedeConvivir(a, p);
                            }
                        }
                        else
                        {
                            Enable = false;
                        }

                        // The first enabled candidate ends the search. The breaks at the position
                        // and display levels pass this true result outward.
                        if (Enable)
                            break;
                    }

                    if (Enable)
                        break;
                }

                if (Enable)
                    break;
            }

            return Enable;
        }

        /// <summary>
        /// Searches the displays of the catalog's machining unit in collection order and returns
        /// the first position display with the given number, or null when no display in that unit
        /// has it.
        /// </summary>
        private PositionDisplay ObtenerDisplayConPosicion(int Position)
        {
            PositionDisplay PositionDisplay = null;

            foreach (var ssd in this.ToolSystemDisplays.Where(tssd => tssd.ToolSystem.MachiningUnit == ToolCatalog.MachiningUnit))
            {
                PositionDisplay = ssd.Positions.FirstOrDefault(pd => pd.Position == Position);

                if (PositionDisplay != null)
                    break;
            }

            return PositionDisplay;
        }

        /// <summary>
        /// Decides whether an article may sit at a position given its neighbours. Enable starts
        /// false, so an article whose code is in neither table is refused. The checks run in order:
        /// the dictionary's listed positions, then the display three positions away, then the
        /// special case for 26504043, which overrides the earlier result.
        /// </summary>
        private bool PuedeConvivir(ToolArticle _ToolArticle, PositionDisplay _PositionDisplay)
        {
            bool Enable = false;

            // mOSIS requires an exact dictionary key and mITIS requires membership of the list,
            // both using the invariant-culture text of the generic code.
            bool mOSIS = mConExtPosibleConInitiPosible.ContainsKey(_ToolArticle.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));
            bool mITIS = mConExtPosibleConInitiNoPosible.Contains(_ToolArticle.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));

            if (mOSIS | mITIS)
            {
                // Takes the first dictionary entry whose key starts with the code text; when none
                // does, Par is the default pair and its Value is null.
                var Par = mConExtPosibleConInitiPosible.FirstOrDefault(key => key.Key.StartsWith(_ToolArticle.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture)));

                // At a listed position the article is accepted, unless it is in both tables and
                // the previous display holds a list code.
                if (Par.Value != null && Par.Value.Contains(_PositionDisplay.Position))
                {
                    var PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position - 1);

                    // Positions 0 and 1 look nine ahead instead, so position 1 checks display 10
                    // rather than display 0.
                    if (_PositionDisplay.Position <= 1 && _PositionDisplay.Position >= 0)
                        PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position + 9);

                    if (mOSIS & mITIS && mConExtPosibleConInitiNoPosible.Contains(PositionDisplay.ArticleCode))
                        return false;

                    return true;
                }

                // Positions 2–4 and 7–9 are paired with the display three positions away: 2→5,
                // 3→6, 4→7, 7→4, 8→5, 9→6.
                if ((_PositionDisplay.Position > 1 && _PositionDisplay.Position <= 4) || (_PositionDisplay.Position < 10 && _PositionDisplay.Position >= 7))
                {
                    var PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position + 3);

                    if (_PositionDisplay.Position > 6 && _PositionDisplay.Position <= 10)
                        PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position - 3);

                    // An occupied and usable neighbour decides the result by its code.
                    if (PositionDisplay != null && PositionDisplay.State != 0 && PositionDisplay.Usable)
                    {
                        // A neighbour whose code is not a dictionary key leaves the result false
                        // in both branches.
                        if (!mConExtPosibleConInitiPosible.ContainsKey(PositionDisplay.ArticleCode))
                        {
                            if (!mOSIS || !mConExtPosibleConInitiNoPosible.Contains(PositionDisplay.ArticleCode))
                            {
                                Enable = false;
                            }
                        }
                        else if (PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_DRILL_ON_FRONT") ||
                                 PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_MACHINA_CROSS_DRILL") ||
                                 PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_INDEXADOR_DCV") ||
                                 PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_CONTROL_DE_CALIDAD") ||
                                 PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_AUX_1") ||
                                 PositionDisplay.ArticleCode.StartsWith("26A_TOOLORIENT_EXT_DT_DESBASTE_AUX_3"))
                        {
                            Enable = true;
                        }
                        else if (mITIS && mConExtPosibleConInitiNoPosible.Contains(PositionDisplay.ArticleCode))
                        {
                            Enable = false;
                        }
                    }
                    else if (PositionDisplay != null && PositionDisplay.State == 0 &&
                             (_ToolArticle.CodeToolArticleGeneric == 26058045 || _ToolArticle.CodeToolArticleGeneric == 26058044 || _ToolArticle.CodeToolArticleGeneric == 26058083 || _ToolArticle.CodeToolArticleGeneric == 26058084))
                    {
                        PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position - 3);

                        if (_ToolArticle.CodeToolArticleGeneric == 26058083)
                            PositionDisplay = ObtenerDisplayConPosicion(_PositionDisplay.Position - 6);

                        // If that display is missing, none of these branches match and the result
                        // stays false.
                        if (PositionDisplay != null && PositionDisplay.State == 0)
                        {
                            Enable = true;
                        }
                        else if (PositionDisplay != null && !mConExtPosibleConInitiPosible.ContainsKey(PositionDisplay.ArticleCode))
                        {
                            Enable = false;
                        }
                        else if (PositionDisplay != null && PositionDisplay.ToolArticle != null &&
                                 (PositionDisplay.ToolArticle.CodeToolArticleGeneric == 3 ||
                                  PositionDisplay.ToolArticle.CodeToolArticleGeneric == 5 ||
                                  PositionDisplay.ToolArticle.CodeToolArticleGeneric == 7 ||
                                  PositionDisplay.ToolArticle.CodeToolArticleGeneric == 11 ||
                                  PositionDisplay.ToolArticle.CodeToolArticleGeneric == 13))
                        {
                            Enable = true;
                        }
                    }
                    else
                    {
                        Enable = false;
                    }
                }

                // For 26504043 the answer depends only on display 10. If it is free the article is
                // accepted; otherwise it is accepted only when the article there has one of the
                // seven listed generic codes. This block is reached only when the listed-position
                // branch did not return.
                if (_ToolArticle.CodeToolArticleGeneric == 26504043)
                {
                    var PositionDisplay = ObtenerDisplayConPosicion(10);

                    if (PositionDisplay.State != 0)
                    {
                        if (PositionDisplay.ToolArticle.CodeToolArticleGeneric == 3 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 5 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 7 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 11 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 13 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 15 ||
                            PositionDisplay.ToolArticle.CodeToolArticleGeneric == 17)
                        {
                            Enable = true;
                        }
                        else
                        {
                            Enable = false;
                        }
                    }
                    else
                    {
                        Enable = true;
                    }
                }
            }

            return Enable;
        }

        /// <summary>
        /// Establece todas las posiciones que se pueden asignar a las tareas
        /// </summary>
        public override void SetPossiblePosition()
        {
            // With no article being placed, the Possible flags are left as they were.
            if (mToolArticle != null)
            {
                // All displays are walked here; the machining-unit filter is applied through the
                // article query instead.
                foreach (ToolSystemDisplay ssd in ToolSystemDisplays)
                {
                    foreach (PositionDisplay p in ssd.Positions)
                    {
                        // Takes the first article of the placed generic code assigned to this
                        // position in the catalog's unit, and only if the position's State is 0.
                        ToolArticle ta = Articles.FirstOrDefault(a => a.CodeToolArticleGeneric == mToolArticle.CodeToolArticleGeneric &&
                                                                     p.Position == a.PositionTool &&
                                                                     p.State == 0 &&
                                                                     a.MachiningUnit == ToolCatalog.MachiningUnit);

                        if (ta != null)
                        {
                            // An empty catalog has nothing to conflict with, so the position is
                            // possible before the neighbour rule runs.
                            if (ToolCatalog.ToolArticles.Count == 0)
                            {
                                p.Possible = true;
                            }
                            else
                            {
                                // Possible is set true after each compatible article and set false
                                // at the first incompatible one, which ends the loop.
                                foreach (var a2 in ToolCatalog.ToolArticles)
                                {
                                    if (!Machine.CoExistence(ta, a2))
                                    {
                                        p.Possible = false;

                                        break;
                                    }

                                    p.Possible = true;
                                }
                            }

                            // Positions that pass coexistence still have to pass PuedeConvivir.
                            if (p.Possible)
                            {
                                p.Possible = PuedeConvivir(ta, p);
                            }
                        }
                        else
                        {
                            // No matching article, or a non-zero state, makes the position
                            // impossible.
                            p.Possible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Establece un útil como posible aunque no tenga suficientes posiciones libres
        /// </summary>
        /// <param name="_ToolCatalog">Coleccion de articulos</param>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Processes articles from the highest position down, or from the lowest up for
            // machining unit 2, so the Usable flags set on earlier displays can affect later
            // checks.
            IOrderedEnumerable<ToolArticle> sql = _ToolCatalog.ToolArticles.OrderByDescending(a => a.PositionTool);
            if (_ToolCatalog.MachiningUnit == 2) sql = _ToolCatalog.ToolArticles.OrderBy(a => a.PositionTool);
            foreach (ToolArticle taV in sql)
            {
                bool ArticuloModificativo = mConExtPosibleConInitiPosible.ContainsKey(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));
                bool ArticuloNoModificativo = mConExtPosibleConInitiNoPosible.Contains(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));

                if (ArticuloModificativo || ArticuloNoModificativo)
                {
                    var Par = mConExtPosibleConInitiPosible.FirstOrDefault(key => key.Key.StartsWith(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture)));

                    // Articles already at one of their entry's listed positions are skipped.
                    if (Par.Value == null || !Par.Value.Contains(taV.PositionTool))
                    {
                        // Only positions 97, 98, 99 and 100 are handled; all others are ignored.
                        if (taV.PositionTool <= 98 && taV.PositionTool > 96 || (taV.PositionTool < 100 && taV.PositionTool >= 99 || taV.PositionTool == 100))
                        {
                            if (taV.PositionTool != 100)
                            {
                                // 99 looks four ahead (103), while 97 and 98 look four back (93,
                                // 94). If that display's State is 1, the offset doubles: 99→107,
                                // 97→89, 98→90.
                                PositionDisplay pd = ObtenerDisplayConPosicion(taV.PositionTool + 4);

                                if (taV.PositionTool <= 98 && taV.PositionTool > 96)
                                    pd = ObtenerDisplayConPosicion(taV.PositionTool - 4);

                                if ((int)pd.State == 1)
                                {
                                    pd = ObtenerDisplayConPosicion(taV.PositionTool + 8);

                                    if (taV.PositionTool <= 98 && taV.PositionTool > 96)
                                        pd = ObtenerDisplayConPosicion(taV.PositionTool - 8);
                                }

                                // The article's own display becomes Usable when the neighbour has
                                // no code, holds a code in neither table, or is itself not usable.
                                // This method only ever sets Usable to true.
                                if (pd.ArticleCode == null ||
                                    (!mConExtPosibleConInitiPosible.ContainsKey(pd.ArticleCode) && !mConExtPosibleConInitiNoPosible.Contains(pd.ArticleCode)) ||
                                    !pd.Usable)
                                {
                                    ObtenerDisplayConPosicion(taV.PositionTool).Usable = true;
                                }
                            }
                            else
                            {
                                // Position 100 starts at display 96 and steps by four (100, 104,
                                // …) while the State is 1, stopping when no display exists at the
                                // next number.
                                int PosicionResto = 96;

                                PositionDisplay pd = ObtenerDisplayConPosicion(PosicionResto);

                                while ((int)pd.State == 1)
                                {
                                    pd = ObtenerDisplayConPosicion(PosicionResto = PosicionResto + 4);
                                    if (pd == null)
                                        break;
                                }

                                // Display 100 becomes Usable unless the display found holds an
                                // article whose generic code is 0, 3, 5, 7, 9, 11 or 13.
                                if (pd == null || pd.ToolArticle == null || !(pd.ToolArticle.CodeToolArticleGeneric == 0 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 3 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 5 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 7 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 9 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 11 ||
                                                                pd.ToolArticle.CodeToolArticleGeneric == 13))
                                {
                                    ObtenerDisplayConPosicion(taV.PositionTool).Usable = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Establece un útil como posible aunque no tenga suficientes posiciones libres
        /// </summary>
        /// <param name="_ToolCatalog">Coleccion de articulos</param>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Same ordering as UsablePosition, so neighbours visited earlier in the pass already
            // carry their IsSelectable result.
            IOrderedEnumerable<ToolArticle> sql = _ToolCatalog.ToolArticles.OrderByDescending(a => a.PositionTool);
            if (_ToolCatalog.MachiningUnit == 2) sql = _ToolCatalog.ToolArticles.OrderBy(a => a.PositionTool);
            foreach (ToolArticle taV in sql)
            {
                bool ArticuloModificativo = mConExtPosibleConInitiPosible.ContainsKey(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));
                bool ArticuloNoModificativo = mConExtPosibleConInitiNoPosible.Contains(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture));

                // Every article is reset to selectable first; the checks below can only clear it.
                taV.IsSelectable = true;

                if (ArticuloModificativo || ArticuloNoModificativo)
                {
                    var Par = mConExtPosibleConInitiPosible.FirstOrDefault(key => key.Key.StartsWith(taV.CodeToolArticleGeneric.ToString(CultureInfo.InvariantCulture)));

                    if (Par.Value == null || !Par.Value.Contains(taV.PositionTool))
                    {
                        // Handles positions 1–7 in pairs. Positions 1–4 look four ahead (1→5) and
                        // 5–7 look four back (5→1); when that display's State is 1, the offset
                        // becomes eight, so 1→9 and 5→−3.
                        if (taV.PositionTool <= 4 && taV.PositionTool > 0 || taV.PositionTool < 8 && taV.PositionTool >= 5)
                        {
                            PositionDisplay pd = ObtenerDisplayConPosicion(taV.PositionTool + 4);

                            if (taV.PositionTool <= 8 && taV.PositionTool > 4)
                                pd = ObtenerDisplayConPosicion(taV.PositionTool - 4);

                            if ((int)pd.State == 1)
                            {
                                pd = ObtenerDisplayConPosicion(taV.PositionTool + 8);

                                if (taV.PositionTool <= 8 && taV.PositionTool > 4)
                                    pd = ObtenerDisplayConPosicion(taV.PositionTool - 8);
                            }

                            // The article becomes unselectable if the neighbour is missing, has no
                            // code, holds a code in neither table, or its own article is not
                            // selectable.
                            if (pd == null || pd.ArticleCode == null ||
                                (!mConExtPosibleConInitiPosible.ContainsKey(pd.ArticleCode) && !mConExtPosibleConInitiNoPosible.Contains(pd.ArticleCode)) ||
                                !pd.ToolArticle.IsSelectable)
                            {
                                taV.IsSelectable = false;
                            }
                        }
                        else if (taV.PositionTool == 8)
                        {
                            // Position 8 starts at its own display and steps by four (12, 16, …)
                            // while the State is 1.
                            int PosicionResto = 8;

                            PositionDisplay pd = ObtenerDisplayConPosicion(PosicionResto);

                            while ((int)pd.State == 1)
                            {
                                pd = ObtenerDisplayConPosicion(PosicionResto = PosicionResto + 4);
                                if (pd == null)
                                    break;
                            }

                            // Unselectable unless the display found holds an article whose generic
                            // code is 0, 3, 5, 7, 9, 11 or 13. This set differs from the one in
                            // PuedeConvivir by including 0 and 9.
                            if (pd == null || pd.ToolArticle == null || (pd.ToolArticle.CodeToolArticleGeneric != 0 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 3 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 5 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 7 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 9 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 11 &&
                                                           pd.ToolArticle.CodeToolArticleGeneric != 13))
                            {
                                taV.IsSelectable = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Activa o desactiva los displays de las posiciones
        /// </summary>
        /// <param name="_ToolSystemDisplays">Coleccion de displays</param>
        /// <param name="_NexToolSystemDisplay">Display que se activara - desactivara</param>
        /// <returns>True si presenta el activo el display</returns>
        public override bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            // Missing arguments and always-visible tool systems are shown.
            if (_ToolSystemDisplays == null || _NexToolSystemDisplay == null) return true;
            if (_NexToolSystemDisplay.ToolSystem.AlwaysVisible) return true;

            // Finds position 109 in whichever display group contains it.
            PositionDisplay pd = _ToolSystemDisplays.FirstOrDefault(sg => sg.Positions.Any(p => p.Position == 109))?.Positions.FirstOrDefault(p => p.Position == 109);

            // When position 109's State is 1, the display is visible only if the article there has
            // generic code 12; in any other case it is visible.
            if (pd != null && (int)pd.State == 1) return pd.ToolArticle.CodeToolArticleGeneric == 12;

            return true;
        }
    }
}
