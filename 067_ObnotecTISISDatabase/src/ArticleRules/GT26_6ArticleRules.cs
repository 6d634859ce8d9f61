/*
 * Applies placement rules for tool articles across the position displays of a tool system, using
 * two tables built in the constructors: a map from pocket string to position ids, and a list of
 * pocket strings. ListViewItemEnable and SetPossiblePosition filter articles by pocket, system and
 * position, check machine compatibility against the catalog's articles, and pass the survivors to
 * TestTurningTool. TestTurningTool and TestRemoveTurningTool judge a position by the pockets of
 * neighbours found at fixed id offsets through GetPositionDisplayById. UsablePosition and
 * UsableToolArticle visit catalog articles from the highest position id down and clear IsEnable
 * where a neighbour fails the table checks. Every boolean outcome, bound and offset is read from
 * EmbeddedBlob, and all context comes from base-class accessors.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
  public class GT26_6ArticleRules : ArticleRulesBase
  {
    #region Properties

    /// <summary>
    /// Maps a pocket string to the position ids listed for it. Lookups compare keys with
    /// PocketSystemIso.ToString(CultureInfo.InvariantCulture) or with PositionDisplay.Pocket, so
    /// keys must match those string forms exactly.
    /// </summary>
    protected Dictionary<string, List<int>> m_MasterTurningTool = null;
    /// <summary>
    /// Each entry is read with a string id that also produces a key of m_MasterTurningTool, so a
    /// pocket found here is also a master key.
    /// </summary>
    protected List<string> m_SlaveTurningTool = null;

    #endregion

    #region Constructors

    /// <summary>
    /// Builds the same eighteen master keys and ten list entries as the other constructor, but
    /// reads the position ids from a different range of blob offsets.
    /// </summary>
    public GT26_6ArticleRules()
    {
      m_MasterTurningTool = new Dictionary<string, List<int>>()
      {
        { EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(13512), EmbeddedBlob.ReadInt32(13516) } },
        { EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(13520) } },
        { EmbeddedStrings.ReadString(26379), new List<int>() { EmbeddedBlob.ReadInt32(13524) } },
        { EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(13528) } },
        { EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(13532) } },
        { EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(13536), EmbeddedBlob.ReadInt32(13540) } },
        { EmbeddedStrings.ReadString(26418), new List<int>() { EmbeddedBlob.ReadInt32(13544), EmbeddedBlob.ReadInt32(13548) } },
        { EmbeddedStrings.ReadString(26431), new List<int>() { EmbeddedBlob.ReadInt32(13552), EmbeddedBlob.ReadInt32(13556) } },
        { EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(13560) } },
        { EmbeddedStrings.ReadString(26444), new List<int>() { EmbeddedBlob.ReadInt32(13564) } },
        { EmbeddedStrings.ReadString(26457), new List<int>() { EmbeddedBlob.ReadInt32(13568) } },
        { EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(13572) } },
        { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(13576) } },
        { EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(13580) } },
        { EmbeddedStrings.ReadString(26392), new List<int>() { EmbeddedBlob.ReadInt32(13584) } },
        { EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(13588) } },
        { EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(13592), EmbeddedBlob.ReadInt32(13596) } },
        { EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(13600), EmbeddedBlob.ReadInt32(13604) } }
      };

      m_SlaveTurningTool = new List<string>()
      {
        EmbeddedStrings.ReadString(26470),
        EmbeddedStrings.ReadString(26379),
        EmbeddedStrings.ReadString(26314),
        EmbeddedStrings.ReadString(26522),
        EmbeddedStrings.ReadString(26444),
        EmbeddedStrings.ReadString(26457),
        EmbeddedStrings.ReadString(26392),
        EmbeddedStrings.ReadString(26509),
        EmbeddedStrings.ReadString(26353),
        EmbeddedStrings.ReadString(26496)
      };
    }

    /// <summary>
    /// Passes the machine, file, catalog, article and collections to the base class, whose
    /// accessors the methods below use, then builds this instance's own copies of both tables.
    /// </summary>
    public GT26_6ArticleRules(
      MachineBase _Machine, 
      DNCLib.Part.Data.PartFile _File, 
      DNCLib.Part.Data.ToolCatalog _ToolCatalog, 
      DNCLib.Part.Data.ToolArticle _ToolArticle, 
      System.Collections.ObjectModel.ObservableCollection<DNCLib.Part.Data.ToolArticle> _Articles, 
      System.Collections.ObjectModel.ObservableCollection<Model.ToolSystemDisplay> _ToolSystemDisplays)
      : base(
        _Machine, 
        _File, 
        _ToolCatalog, 
        _ToolArticle, 
        _Articles, 
        _ToolSystemDisplays)
    {
      m_MasterTurningTool = new Dictionary<string, List<int>>()
      {
        { EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(13608), EmbeddedBlob.ReadInt32(13612) } },
        { EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(13616) } },
        { EmbeddedStrings.ReadString(26379), new List<int>() { EmbeddedBlob.ReadInt32(13620) } },
        { EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(13624) } },
        { EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(13628) } },
        { EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(13632), EmbeddedBlob.ReadInt32(13636) } },
        { EmbeddedStrings.ReadString(26418), new List<int>() { EmbeddedBlob.ReadInt32(13640), EmbeddedBlob.ReadInt32(13644) } },
        { EmbeddedStrings.ReadString(26431), new List<int>() { EmbeddedBlob.ReadInt32(13648), EmbeddedBlob.ReadInt32(13652) } },
        { EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(13656) } },
        { EmbeddedStrings.ReadString(26444), new List<int>() { EmbeddedBlob.ReadInt32(13660) } },
        { EmbeddedStrings.ReadString(26457), new List<int>() { EmbeddedBlob.ReadInt32(13664) } },
        { EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(13668) } },
        { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(13672) } },
        { EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(13676) } },
        { EmbeddedStrings.ReadString(26392), new List<int>() { EmbeddedBlob.ReadInt32(13680) } },
        { EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(13684) } },
        { EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(13688), EmbeddedBlob.ReadInt32(13692) } },
        { EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(13696), EmbeddedBlob.ReadInt32(13700) } }
      };

      m_SlaveTurningTool = new List<string>()
      {
        EmbeddedStrings.ReadString(26470),
        EmbeddedStrings.ReadString(26379),
        EmbeddedStrings.ReadString(26314),
        EmbeddedStrings.ReadString(26522),
        EmbeddedStrings.ReadString(26444),
        EmbeddedStrings.ReadString(26457),
        EmbeddedStrings.ReadString(26392),
        EmbeddedStrings.ReadString(26509),
        EmbeddedStrings.ReadString(26353),
        EmbeddedStrings.ReadString(26496)
      };
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Returns whether any position in the given display group of the catalog's system can take the
    /// current article. The flag is reset at each loop level; the first true value breaks out of
    /// every loop. With no matching display the initial blob value is returned.
    /// </summary>
    public override bool ListViewItemEnable(int _DisplayGroup)
    {
      bool found = EmbeddedBlob.ReadInt32(13244) != 0;

      foreach (var curToolSystemDisplay in GetToolSystemDisplays().Where(o => o.ToolSystem.SystemId == GetToolCatalog().SystemId).Where(o => o.ToolSystem.DisplayGroup == _DisplayGroup))//each pocket
      {
        found = EmbeddedBlob.ReadInt32(13248) != 0;
        foreach (var curArticlePosition in curToolSystemDisplay.PositionsDisplay)//each Position define in the pocket
        {
          found = EmbeddedBlob.ReadInt32(13252) != 0;
          #region Get valide toolArticle

          // Candidates share the current article's pocket and the catalog's system, and their
          // PositionToolIsoRepresentation equals this position's id.
          var articles = GetToolArticles().Where(ctrl => ctrl.PocketSystemIso == GetToolArticle().PocketSystemIso && ctrl.SystemId == GetToolCatalog().SystemId && curArticlePosition.Id == ctrl.PositionToolIsoRepresentation);
          // Materialised once because the sequence is enumerated again below, including a Count()
          // call.
          var articlesMatching = articles as IList<ToolArticle> ?? articles.ToList();

          // With no candidates the inner loop does not run, so this value alone decides whether
          // the position loop breaks.
          if (!articlesMatching.Any())
          {
            found = EmbeddedBlob.ReadInt32(13256) != 0;
          }

          foreach (var curArticle in articlesMatching)
          {
            found = EmbeddedBlob.ReadInt32(13252) != 0;
            // Only unused positions go through the compatibility and turning checks; a used
            // position takes the fixed value in the else branch.
            if (!curArticlePosition.IsUsed)
            {
              // The first catalog article the machine reports incompatible sets the flag and stops
              // the scan; with an empty catalog the flag keeps the value set above.
              foreach (var curArticle2 in GetToolCatalog().ToolArticles)
              {
                if (!GetMachine().IsCompatible(curArticle, curArticle2))
                {
                  found = EmbeddedBlob.ReadInt32(13260) != 0;
                  break;
                }
              }

              if (found)
              {
                // Counts candidates that share a pocket with some catalog article and match it on
                // one case-insensitive name character. The inner break counts each candidate at
                // most once, so the total can reach articlesMatching.Count() only when every
                // candidate has such a partner.
                int count = EmbeddedBlob.ReadInt32(13264);
                foreach (var curArticle2 in articlesMatching)
                {
                  foreach (var curArticle3 in GetToolCatalog().ToolArticles)
                  {
                    // The length tests come first in the && chain, so the name indexing runs only
                    // when both pass.
                    if (curArticle3.Name.Length > EmbeddedBlob.ReadInt32(13268)
                      && curArticle2.Name.Length > EmbeddedBlob.ReadInt32(13272)
                      && curArticle3.PocketSystemIso == curArticle2.PocketSystemIso
                      && char.ToUpperInvariant(curArticle3.Name[EmbeddedBlob.ReadInt32(13276)]) == char.ToUpperInvariant(curArticle2.Name[EmbeddedBlob.ReadInt32(13280)]))
                    {
                      count = count + EmbeddedBlob.ReadInt32(13284);
                      break;
                    }
                  }
                }

                if (count == articlesMatching.Count())
                {
                  found = EmbeddedBlob.ReadInt32(13288) != 0;
                }
              }

              // TestTurningTool has the final word for an article that passed both earlier checks.
              if (found)
              {
                found = TestTurningTool(curArticle, curArticlePosition);
              }
            }
            else
            {
              found = EmbeddedBlob.ReadInt32(13292) != 0;
            }

            // A true result ends the article loop here and the position and display loops just
            // below, so the first qualifying article decides the return.
            if (found)
            {
              break;
            }
          }
          #endregion

          if (found)
          {
            break;
          }
        }

        if (found)
        {
          break;
        }
      }

      return found;
    }

    /// <summary>
    /// Searches the catalog system's displays in order and returns the first position with the id,
    /// or null. Display groups are not filtered, so a neighbour can come from another group than
    /// the position being tested.
    /// </summary>
    private PositionDisplay GetPositionDisplayById(int _PositionSystemId)
    {
      PositionDisplay found = null;

      foreach (var curToolDisplay in GetToolSystemDisplays().Where(o => o.ToolSystem.SystemId == GetToolCatalog().SystemId))
      {
        found = curToolDisplay.PositionsDisplay.FirstOrDefault(ctrl => ctrl.Id == _PositionSystemId);
        if (found != null)
        {
          break;
        }
      }

      return found;
    }

    /// <summary>
    /// evaluate turning tools
    /// </summary>
    private bool TestTurningTool(ToolArticle _ArticleWhoWeMov, PositionDisplay _ArticlePosition)
    {
      // Articles whose pocket string is in neither table skip every check and return this initial
      // value.
      bool found = EmbeddedBlob.ReadInt32(13296) != 0;
      // On a dictionary, FirstOrDefault returns a default pair with null Key and Value when
      // nothing matches, which is why the next line tests Key for null.
      var PocketKvp = m_MasterTurningTool.FirstOrDefault(o => o.Key == _ArticleWhoWeMov.PocketSystemIso.ToString(CultureInfo.InvariantCulture));
      bool masterPocket = PocketKvp.Key != null;
      bool slavePocket = m_SlaveTurningTool.Contains(_ArticleWhoWeMov.PocketSystemIso.ToString(CultureInfo.InvariantCulture));

      if (masterPocket || slavePocket)
      {
        //evaluate if our tool would collide another
        if (PocketKvp.Value != null && PocketKvp.Value.Contains(_ArticlePosition.Id))
        {
          // This neighbour can be null if no position has that id; it is read only on the path
          // where the pocket is both master and slave.
          var tempPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id - EmbeddedBlob.ReadInt32(13300));
          // Only a pocket in both tables can be blocked by a neighbour whose own pocket is in the
          // list; every other listed position takes the return just below.
          if (masterPocket && slavePocket)
          {
            if (tempPositionDisplay != null && m_SlaveTurningTool.Contains(tempPositionDisplay.Pocket))
            {
              return EmbeddedBlob.ReadInt32(13304) != 0;
            }
          }
          // Returns before the range checks, so a position listed for the pocket never reaches the
          // neighbour tests below.
          return EmbeddedBlob.ReadInt32(13308) != 0;
        }
        //to see if the turning is free
        if (_ArticlePosition.Id <= EmbeddedBlob.ReadInt32(13312) && _ArticlePosition.Id >= EmbeddedBlob.ReadInt32(13316) || _ArticlePosition.Id < EmbeddedBlob.ReadInt32(13320) && _ArticlePosition.Id >= EmbeddedBlob.ReadInt32(13324))
        {
          // The forward neighbour sits at a fixed offset; one pocket value, compared numerically,
          // uses a different offset instead.
          var curPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id + EmbeddedBlob.ReadInt32(13328));
          if (_ArticleWhoWeMov.PocketSystemIso == EmbeddedBlob.ReadInt32(13332))
          {
            curPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id + EmbeddedBlob.ReadInt32(13336));
          }

          // A used and available neighbour decides by its pocket: not a master key, one of six
          // named keys, or both pockets in the list. Any other pocket leaves the flag unchanged.
          if (curPositionDisplay != null && curPositionDisplay.IsUsed && curPositionDisplay.IsAvailable)
          {
            if (!m_MasterTurningTool.ContainsKey(curPositionDisplay.Pocket))
            {
              found = EmbeddedBlob.ReadInt32(13340) != 0;
            }
            else if (curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26327) ||
              curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26340) ||
              curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26353) ||
              curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26366) ||
              curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26379) ||
              curPositionDisplay.Pocket == EmbeddedStrings.ReadString(26392))
            {
              found = EmbeddedBlob.ReadInt32(13344) != 0;
            }
            else if (slavePocket && m_SlaveTurningTool.Contains(curPositionDisplay.Pocket))
            {
              found = EmbeddedBlob.ReadInt32(13348) != 0;
            }
          }
          else if (curPositionDisplay != null && !curPositionDisplay.IsUsed
            && (_ArticleWhoWeMov.PocketSystemIso == EmbeddedBlob.ReadInt32(13352) || _ArticleWhoWeMov.PocketSystemIso == EmbeddedBlob.ReadInt32(13356)))
          {
            // For two pocket values an unused neighbour is not decisive, so a further position at
            // another offset is inspected.
            curPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id + EmbeddedBlob.ReadInt32(13360));
            if (curPositionDisplay != null && !curPositionDisplay.IsUsed)
            {
              found = EmbeddedBlob.ReadInt32(13364) != 0;
            }
            else if (curPositionDisplay != null && !m_MasterTurningTool.ContainsKey(curPositionDisplay.Pocket))
            {
              found = EmbeddedBlob.ReadInt32(13368) != 0;
            }
          }
          else
          {
            // Reached when the neighbour is missing, used but unavailable, or unused while the
            // article has another pocket.
            found = EmbeddedBlob.ReadInt32(13372) != 0;
          }

          // This backward check runs whatever the forward check decided and can override it when
          // both the article's pocket and this neighbour's pocket are in the list.
          curPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id - EmbeddedBlob.ReadInt32(13376));

          if (curPositionDisplay != null)
          {
            if (curPositionDisplay.IsUsed)
            {
              if (slavePocket)
              {
                if (m_SlaveTurningTool.Contains(curPositionDisplay.Pocket))
                {
                  found = EmbeddedBlob.ReadInt32(13380) != 0;
                }
              }
            }
          }
        }
      }
      // Also the result when the position id falls outside both ranges.
      return found;
    }

    /// <summary>
    /// Sets IsPossible on every position of every display, with no system filter. With no current
    /// article nothing changes and earlier IsPossible values stay.
    /// </summary>
    public override void SetPossiblePosition()
    {
      if (GetToolArticle() != null)
      {
        foreach (var curToolSystemDisplay in GetToolSystemDisplays())
        {
          foreach (var curPositionDisplay in curToolSystemDisplay.PositionsDisplay)
          {
            // The !IsUsed test inside the predicate means a used position never finds an article
            // and takes the else branch.
            var curToolArticle = GetToolArticles().FirstOrDefault(ctrl => ctrl.PocketSystemIso == GetToolArticle().PocketSystemIso && curPositionDisplay.Id == ctrl.PositionToolIsoRepresentation && !curPositionDisplay.IsUsed && ctrl.SystemId == GetToolCatalog().SystemId);
            if (curToolArticle != null)
            {
              if (GetToolCatalog().ToolArticles.Count == 0)
              {
                curPositionDisplay.IsPossible = EmbeddedBlob.ReadInt32(13384) != 0;
              }
              else
              {
                // Each compatible article writes one value and the first incompatible one writes
                // another and stops, so IsPossible ends on the last write.
                foreach (var curArticle2 in GetToolCatalog().ToolArticles)
                {
                  if (!GetMachine().IsCompatible(curToolArticle, curArticle2))
                  {
                    curPositionDisplay.IsPossible = EmbeddedBlob.ReadInt32(13388) != 0;
                    break;
                  }
                  curPositionDisplay.IsPossible = EmbeddedBlob.ReadInt32(13392) != 0;
                }
              }

              // TestTurningTool runs only for positions still possible after compatibility, and
              // its result replaces IsPossible.
              if (curPositionDisplay.IsPossible)
              {
                curPositionDisplay.IsPossible = TestTurningTool(curToolArticle, curPositionDisplay);
              }
            }
            else
            {
              curPositionDisplay.IsPossible = EmbeddedBlob.ReadInt32(13396) != 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Decides, from the pockets of earlier positions, what to report when removing the article at
    /// a position. A null position or pocket, or a pocket that is not a master key, falls through
    /// to the final return.
    /// </summary>
    public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
    {
      if (_ArticlePosition != null && _ArticlePosition.Pocket != null)
      {
        var PocketKvp = m_MasterTurningTool.FirstOrDefault(o => o.Key == _ArticlePosition.Pocket);
        if (PocketKvp.Value != null)
        {
          // Besides the ids listed for the pocket, two ranges bounded by blob values (exclusive
          // below, inclusive above) also qualify.
          if (PocketKvp.Value.Contains(_ArticlePosition.Id)
            || _ArticlePosition.Id <= EmbeddedBlob.ReadInt32(13400) && _ArticlePosition.Id > EmbeddedBlob.ReadInt32(13404)
            || _ArticlePosition.Id <= EmbeddedBlob.ReadInt32(13408) && _ArticlePosition.Id > EmbeddedBlob.ReadInt32(13412))
          {
            var curPositionDisplay = GetPositionDisplayById(_ArticlePosition.Id - EmbeddedBlob.ReadInt32(13416));
            if (curPositionDisplay != null)
            {
              // Steps back by a fixed offset while IsUsed equals the stored flag; running off the
              // known positions returns the value inside the loop.
              while (curPositionDisplay.IsUsed == (EmbeddedBlob.ReadInt32(13428) != 0))
              {
                curPositionDisplay = GetPositionDisplayById(curPositionDisplay.Id - EmbeddedBlob.ReadInt32(13420));
                if (curPositionDisplay == null)
                {
                  return EmbeddedBlob.ReadInt32(13424) != 0;
                }
              }

              // The first position where the walk stops is judged by its pocket: a master key
              // gives one result, a list entry another. A null pocket matches neither and reaches
              // the final return.
              var previousKvp = m_MasterTurningTool.FirstOrDefault(o => o.Key == curPositionDisplay.Pocket);
              if (previousKvp.Value != null)
              {
                return EmbeddedBlob.ReadInt32(13432) != 0;
              }

              if (m_SlaveTurningTool.Contains(curPositionDisplay.Pocket))
              {
                return EmbeddedBlob.ReadInt32(13436) != 0;
              }
            }
          }
        }
      }

      return EmbeddedBlob.ReadInt32(13440) != 0;
    }

    /// <summary>
    /// set the postion that we cannot select
    /// </summary>
    public override void UsablePosition(ToolCatalog _ToolCatalog)
    {
      // Clears IsEnable on the positions of catalog articles whose neighbour fails the checks. It
      // never sets IsEnable to true, so positions keep whatever value they had before unless
      // cleared here.
      var pocket = _ToolCatalog.ToolArticles.OrderByDescending(ctrl => ctrl.PositionToolIsoRepresentation);
      foreach (var curToolArticle in pocket)
      {
        ToolArticle CurArticleWhoWeMove;
        CurArticleWhoWeMove = curToolArticle;
        var PocketKvp = m_MasterTurningTool.FirstOrDefault(o => o.Key == CurArticleWhoWeMove.PocketSystemIso.ToString(CultureInfo.InvariantCulture));
        bool masterPocket = PocketKvp.Key != null;
        bool slavePocket = m_SlaveTurningTool.Contains(CurArticleWhoWeMove.PocketSystemIso.ToString(CultureInfo.InvariantCulture));
        if (masterPocket || slavePocket)
        {
          // Articles whose position id is listed for their own pocket are skipped.
          if (PocketKvp.Value == null || !PocketKvp.Value.Contains(CurArticleWhoWeMove.PositionToolIsoRepresentation))
          {
            //to see if the turning is free
            if (CurArticleWhoWeMove.PositionToolIsoRepresentation >= EmbeddedBlob.ReadInt32(13444) && CurArticleWhoWeMove.PositionToolIsoRepresentation < EmbeddedBlob.ReadInt32(13448)
              || CurArticleWhoWeMove.PositionToolIsoRepresentation < EmbeddedBlob.ReadInt32(13452) && CurArticleWhoWeMove.PositionToolIsoRepresentation >= EmbeddedBlob.ReadInt32(13456))
            {
              var curPositionDisplay = GetPositionDisplayById(CurArticleWhoWeMove.PositionToolIsoRepresentation + EmbeddedBlob.ReadInt32(13460));
              // A neighbour that is missing at either offset marks the position as not
              // selectable.
              if (curPositionDisplay != null && curPositionDisplay.IsUsed == (EmbeddedBlob.ReadInt32(13464) != 0))
              {
                curPositionDisplay = GetPositionDisplayById(CurArticleWhoWeMove.PositionToolIsoRepresentation + EmbeddedBlob.ReadInt32(13468));
              }
              // The position is cleared when the chosen neighbour has no pocket, a pocket that is
              // not a master key, or is not available.
              if (curPositionDisplay == null || curPositionDisplay.Pocket == null || !m_MasterTurningTool.ContainsKey(curPositionDisplay.Pocket) || !curPositionDisplay.IsAvailable)
              {
                // Looks the article's own position up by id and writes its IsEnable.
                GetPositionDisplayById(CurArticleWhoWeMove.PositionToolIsoRepresentation).IsEnable = EmbeddedBlob.ReadInt32(13472) != 0;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets each catalog article's IsEnable to a fixed value, then clears it when a neighbour fails
    /// the same tests as in UsablePosition. The neighbour's test reads its ToolArticle.IsEnable
    /// instead of its availability.
    /// </summary>
    public override void UsableToolArticle(ToolCatalog _ToolCatalog)
    {
      // The descending order fixes which articles this pass has already reset or cleared by the
      // time a neighbour's ToolArticle.IsEnable is read.
      var pocket = _ToolCatalog.ToolArticles.OrderByDescending(ctrl => ctrl.PositionToolIsoRepresentation);
      foreach (var curToolArticle in pocket)
      {
        ToolArticle CurArticleWhoWeMove;
        CurArticleWhoWeMove = curToolArticle;
        var PocketKvp = m_MasterTurningTool.FirstOrDefault(o => o.Key == CurArticleWhoWeMove.PocketSystemIso.ToString(CultureInfo.InvariantCulture));
        bool masterPocket = PocketKvp.Key != null;
        bool slavePocket = m_SlaveTurningTool.Contains(CurArticleWhoWeMove.PocketSystemIso.ToString(CultureInfo.InvariantCulture));
        // Written before the pocket checks, so every catalog article gets this value even when it
        // is not in either table.
        curToolArticle.IsEnable = EmbeddedBlob.ReadInt32(13476) != 0;
        if (masterPocket || slavePocket)
        {
          if (PocketKvp.Value == null || !PocketKvp.Value.Contains(CurArticleWhoWeMove.PositionToolIsoRepresentation))
          {
            //to see if the turning is free
            if (CurArticleWhoWeMove.PositionToolIsoRepresentation >= EmbeddedBlob.ReadInt32(13480) && CurArticleWhoWeMove.PositionToolIsoRepresentation < EmbeddedBlob.ReadInt32(13484)
              || CurArticleWhoWeMove.PositionToolIsoRepresentation < EmbeddedBlob.ReadInt32(13488) && CurArticleWhoWeMove.PositionToolIsoRepresentation >= EmbeddedBlob.ReadInt32(13492))
            {
              var curPositionDisplay = GetPositionDisplayById(CurArticleWhoWeMove.PositionToolIsoRepresentation + EmbeddedBlob.ReadInt32(13496));
              if (curPositionDisplay != null && curPositionDisplay.IsUsed == (EmbeddedBlob.ReadInt32(13500) != 0))
              {
                curPositionDisplay = GetPositionDisplayById(CurArticleWhoWeMove.PositionToolIsoRepresentation + EmbeddedBlob.ReadInt32(13504));
              }
              // The null checks run first in the || chain, so ToolArticle is read only for a
              // neighbour that exists and whose pocket is a master key.
              if (curPositionDisplay == null || curPositionDisplay.Pocket == null || !m_MasterTurningTool.ContainsKey(curPositionDisplay.Pocket) || !curPositionDisplay.ToolArticle.IsEnable)
              {
                CurArticleWhoWeMove.IsEnable = EmbeddedBlob.ReadInt32(13508) != 0;
              }
            }
          }
        }
      }
    }

    #endregion
  }
}
