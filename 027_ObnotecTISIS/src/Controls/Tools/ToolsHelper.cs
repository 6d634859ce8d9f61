/*
 * Edits the tool data of a part's catalogs: it adds a geometry to a tool, deletes a tool, and
 * gives geometries free corrector numbers per channel. A tool is located by scanning every catalog
 * for the article whose Tools list holds it, and edits are grouped between BeginTrack and EndTrack
 * on a track manager. A corrector number is picked by gathering every number above
 * ToolCorrectorMinimal already used on a channel across all catalogs, articles, tools and
 * geometries, then taking the lowest number above the minimum that is not taken. AddGeometry
 * relies on AttributeGeometryCorrectorNumber and GetToolCorrectorNumber, and the shorter
 * AttributeToolCorrectorNumber forwards to the overload taking a PartFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.Tools
{
    /// <summary>
    /// Holds only static helpers; an instance carries no state.
    /// </summary>
    public class ToolsHelper
    {
        #region Constructors

        public ToolsHelper() : base() { }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a copy of the tool's first geometry, renamed and given fresh correctors, after that
        /// geometry in index order. Nothing happens when the tool is null or no article of the
        /// document's part holds it. When the tool already has ToolGeometryMaximal geometries or
        /// more, an information box is shown instead.
        /// </summary>
        public static void AddGeometry(ProgramDocumentBase _Document, Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            if (_Tool != null)
            {
                // The catalog is found first so the article search below only runs inside it; both
                // searches match the same tool by Contains.
                ToolCatalog tcL = _Document.AssociatedPart.Catalogs.FirstOrDefault(tc => tc.Articles.Any(ta => ta.Tools.Contains(_Tool)));
                if (tcL?.Articles.FirstOrDefault(ta => ta.Tools.Contains(_Tool)) is ToolArticle taL)
                {
                    int iGeometryLimit = GlobalConstants.ToolGeometryMaximal;
                    if (_Tool.Geometries.Count < iGeometryLimit)
                    {
                        // Opens one tracked operation that closes at EndTrack below, so the clone
                        // and its insertion are grouped together.
                        _Tool.TrackManager.BeginTrack();
                        // The copy starts from the first geometry, so it carries that geometry's
                        // values and Index; the tool is expected to hold at least one geometry.
                        Geometry gL = (Geometry)_Tool.Geometries.FirstOrDefault().Clone();
                        gL.TrackManager = _Tool.TrackManager;
                        // Clearing Id keeps the copy from sharing the source geometry's
                        // identifier.
                        if (gL.Id != null)
                        {
                            gL.Id = null;
                        }
                        // The name and the initial corrector are assigned with tracking suspended
                        // on the track manager the clone now shares with the tool.
                        gL.TrackManager.Suspend();
                        gL.Name = _Tool.GetNewGeometryName();

                        // The starting corrector holds one value, number 0, on the article's
                        // channel; AttributeGeometryCorrectorNumber below replaces the whole
                        // collection.
                        ObservableTrackableCollection<CorrectorValue> gcvcL = new ObservableTrackableCollection<CorrectorValue>();
                        gcvcL.Add(new CorrectorValue { Number = 0, IsZFromPartZero = true, Channel = taL.Channel });
                        gL.Corrector = gcvcL;
                        gL.TrackManager.Resume();

                        // The clone has the source geometry's Index, so this finds the first
                        // geometry in list order with a greater Index, and the clone is inserted
                        // before it; with none, the clone goes to the end.
                        Geometry gNextL = _Tool.Geometries.FirstOrDefault(g => g.Index > gL.Index);
                        // The clone is not yet in the tool's Geometries, so its own corrector is
                        // not counted as taken here.
                        AttributeGeometryCorrectorNumber(_Document, taL.Channel, gL);

                        // An article at Position 0 gets a corrector on every channel from 1 up to
                        // the number of catalogs, each missing one numbered by
                        // GetToolCorrectorNumber with IsZFromPartZero set. Example: with three
                        // catalogs and a clone holding only channel 2, values for channels 1 and 3
                        // are added.
                        if (taL.Position == 0)
                        {
                            int iChannelCountL = _Document.AssociatedPart.Catalogs.Count;
                            if (gL.Corrector.Count < iChannelCountL)
                            {
                                for (int iChannelL = 1; iChannelL <= iChannelCountL; iChannelL++)
                                {
                                    if (gL.Corrector.FirstOrDefault(c => c.Channel == iChannelL) == null)
                                    {
                                        gL.Corrector.Add(new CorrectorValue { Channel = iChannelL, Number = GetToolCorrectorNumber(_Document.AssociatedPart, iChannelL), IsZFromPartZero = true });
                                    }
                                }
                            }
                        }

                        if (gNextL != null)
                        {
                            _Tool.Geometries.Insert(_Tool.Geometries.IndexOf(gNextL), gL);
                        }
                        else
                        {
                            _Tool.Geometries.Add(gL);
                        }
                        _Tool.TrackManager.EndTrack();
                    }
                    else
                    {
                        // The result is not read; the box only tells the user the geometry limit
                        // is reached.
                        MessageBoxResult iMessage = MessageBox.Show(Languages.StringTableManager.Instance.GetString(Languages.StringTableContents.String_GeometryLimitCount) + Environment.NewLine + Languages.StringTableManager.Instance.GetString(Languages.StringTableContents.String_TooManyGeometries), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lowest free corrector number above ToolCorrectorMinimal on a channel across
        /// the whole part. Unlike AttributeGeometryCorrectorNumber, it counts every corrector value
        /// of a geometry on that channel, not only the first. It has no upper bound, so the result
        /// can exceed the machine's maximal corrector.
        /// </summary>
        private static int GetToolCorrectorNumber(PartFile cpfParentPart, int iChannel)
        {
            // Used as a set of taken numbers; the bool value is never read.
            Dictionary<int, bool> toolCorrectorsL = new Dictionary<int, bool>();
            foreach (ToolCatalog tcL in cpfParentPart.Catalogs)
            {
                foreach (ToolArticle taL in tcL.Articles)
                {
                    foreach (Tool tL in taL.Tools)
                    {
                        foreach (Geometry gL in tL.Geometries)
                        {
                            foreach (CorrectorValue cvL in gL.Corrector.Where(c => c.Channel == iChannel))
                            {
                                if (cvL.Number > GlobalConstants.ToolCorrectorMinimal)
                                {
                                    if (!toolCorrectorsL.ContainsKey(cvL.Number))
                                    {
                                        toolCorrectorsL.Add(cvL.Number, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Walks the taken numbers in ascending order and stops at the first gap. Example: with
            // a minimum of 0 and taken numbers 1, 2 and 4, it counts up to 3 and returns it; with
            // nothing taken it returns the minimum plus one.
            Int32 nMinCorrector = GlobalConstants.ToolCorrectorMinimal + 1;
            foreach (KeyValuePair<int, bool> usedCorrectorL in toolCorrectorsL.OrderBy(c => c.Key))
            {
                if (usedCorrectorL.Key != nMinCorrector)
                {
                    break;
                }
                nMinCorrector++;
            }
            return nMinCorrector;
        }

        /// <summary>
        /// Removes a tool from its article. For an article whose Position is not 0, an empty
        /// placeholder tool with the same name, linked to the article and holding one blank
        /// geometry, takes its slot; an article at Position 0 is removed from its catalog instead.
        /// A null tool, or one held by no article, is ignored.
        /// </summary>
        public static void DeleteTool(ProgramDocumentBase _Document, Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            if (_Tool != null)
            {
                ToolCatalog tc = _Document.AssociatedPart.Catalogs.FirstOrDefault(c => c.Articles.Any(a => a.Tools.Contains(_Tool)));
                ToolArticle ta = tc?.Articles.FirstOrDefault(t => t.Tools.Contains(_Tool));
                if (ta != null)
                {
                    Obnotec.DNCLib.Part.Data.Tool tNew = new Obnotec.DNCLib.Part.Data.Tool { Name = _Tool.Name };
                    tNew.IsEmpty = true;
                    tNew.Article = ta;
                    tNew.Geometries.Add(new Geometry());

                    // The index is read before removal so the placeholder goes back into the same
                    // slot.
                    Int32 nToolIndex = ta.Tools.IndexOf(_Tool);

                    // Removal and replacement are recorded as one tracked operation on the
                    // article's track manager.
                    ta.TrackManager.BeginTrack();
                    bool bWasRemoved = ta.Tools.Remove(_Tool);

                    if (ta.Position != 0)
                    {
                        ta.Tools.Insert(nToolIndex, tNew);
                    }
                    else
                    {
                        tc.Articles.Remove(ta);
                    }

                    ta.TrackManager.EndTrack();
                }
            }
        }

        /// <summary>
        /// Sets the number of every corrector value of every geometry of the tool to 0, on all
        /// channels; the values themselves stay in place. The tool must not be null.
        /// </summary>
        public static void DeleteToolCorrectorNumber(ProgramDocumentBase _Document, Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            foreach (Geometry gL in _Tool.Geometries)
            {
                foreach (CorrectorValue cL in gL.Corrector)
                {
                    cL.Number = 0;
                }
            }
        }

        /// <summary>
        /// Gives the geometry a new corrector collection holding one value on the given channel,
        /// numbered with the lowest number above ToolCorrectorMinimal not yet used on that channel
        /// in the part. Earlier corrector values of the geometry, on any channel, are dropped. Only
        /// the first value per geometry on the channel is counted as taken.
        /// </summary>
        public static void AttributeGeometryCorrectorNumber(ProgramDocumentBase _Document, Int32 _Channel, Geometry _Geometry)
        {
            if (_Geometry != null)
            {
                Dictionary<int, bool> toolCorrectorsL = new Dictionary<int, bool>();
                foreach (ToolCatalog tcL in _Document.AssociatedPart.Catalogs)
                {
                    foreach (ToolArticle taL in tcL.Articles)
                    {
                        foreach (Tool tL in taL.Tools)
                        {
                            foreach (Geometry gL in tL.Geometries)
                            {
                                CorrectorValue cvL = gL.Corrector.FirstOrDefault(c => c.Channel == _Channel);
                                if (cvL != null)
                                {
                                    if (cvL.Number > GlobalConstants.ToolCorrectorMinimal)
                                    {
                                        if (!toolCorrectorsL.ContainsKey(cvL.Number))
                                        {
                                            toolCorrectorsL.Add(cvL.Number, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Same gap search as in GetToolCorrectorNumber: ascending taken numbers, stop at
                // the first one that breaks the run.
                Int32 nMinCorrector = GlobalConstants.ToolCorrectorMinimal + 1;
                foreach (KeyValuePair<int, bool> usedCorrectorL in toolCorrectorsL.OrderBy(c => c.Key))
                {
                    if (usedCorrectorL.Key != nMinCorrector)
                    {
                        break;
                    }
                    nMinCorrector++;
                }
                // ajoute le bon correcteur
                _Geometry.Corrector = new ObservableTrackableCollection<CorrectorValue>();
                ObservableTrackableCollection<CorrectorValue> gcvcL = _Geometry.Corrector;

                CorrectorValue cvCompensation;
                // When the free number exceeds MaximalToolMachineCorrector, the value falls back
                // to ToolCorrectorMinimal plus one, and IsZFromPartZero comes from comparing two
                // constants instead of being false.
                if (nMinCorrector <= _Document.MachiningConfig.MaximalToolMachineCorrector)
                {
                    cvCompensation = new CorrectorValue();
                    cvCompensation.Channel = _Channel;
                    cvCompensation.Number = nMinCorrector;
                    cvCompensation.IsZFromPartZero = false;
                }
                else
                {
                    cvCompensation = new CorrectorValue();
                    cvCompensation.Channel = _Channel;
                    cvCompensation.Number = GlobalConstants.ToolCorrectorMinimal + 1;
                    cvCompensation.IsZFromPartZero = (GlobalConstants.ToolCorrectorMinimal >= GlobalConstants.DefaultGeometryCompensationCorrector);
                }
                gcvcL.Add(cvCompensation);
            }
        }

        /// <summary>
        /// Uses the document's own part as the file to scan.
        /// </summary>
        public static void AttributeToolCorrectorNumber(ProgramDocumentBase _Document, Int32 _Channel, Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            AttributeToolCorrectorNumber(_Document, _Document.AssociatedPart, _Channel, _Tool);
        }

        /// <summary>
        /// Renumbers every geometry of the tool on one channel, giving each a fresh corrector
        /// collection with the next free number. Numbers held by values marked IsDefault are not
        /// counted as taken. Numbers are gathered before the tool's geometries are replaced, so if
        /// the tool is inside _File its old numbers still count as taken.
        /// </summary>
        public static void AttributeToolCorrectorNumber(ProgramDocumentBase _Document, PartFile _File, Int32 _Channel, Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            if (_Tool != null)
            {
                Dictionary<int, bool> toolCorrectorsL = new Dictionary<int, bool>();

                foreach (ToolCatalog tcL in _File.Catalogs)
                {
                    foreach (ToolArticle taL in tcL.Articles)
                    {
                        foreach (Tool tL in taL.Tools)
                        {
                            foreach (Geometry gL in tL.Geometries)
                            {
                                CorrectorValue cvL = gL.Corrector.FirstOrDefault(c => c.Channel == _Channel);
                                if (cvL != null)
                                {
                                    if (cvL.Number > GlobalConstants.ToolCorrectorMinimal)
                                    {
                                        if (!toolCorrectorsL.ContainsKey(cvL.Number))
                                        {
                                            if (!cvL.IsDefault)
                                            {
                                                toolCorrectorsL.Add(cvL.Number, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Each geometry restarts the gap search from the minimum over the growing set, so
                // the tool's geometries get distinct numbers. Example: minimum 0, taken 1 and 2,
                // two geometries: the first gets 3, 3 is recorded, and the second gets 4.
                foreach (Geometry gL in _Tool.Geometries)
                {
                    Int32 currentNumber = GlobalConstants.ToolCorrectorMinimal + 1;
                    foreach (KeyValuePair<int, bool> usedCorrectorL in toolCorrectorsL.OrderBy(c => c.Key))
                    {
                        if (usedCorrectorL.Key != currentNumber)
                        {
                            break;
                        }
                        currentNumber++;
                    }
                    // ajoute le bon correcteur

                    gL.Corrector = new ObservableTrackableCollection<CorrectorValue>();
                    ObservableTrackableCollection<CorrectorValue> gcvcL = gL.Corrector;

                    CorrectorValue cvCompensation;
                    if (currentNumber <= _Document.MachiningConfig.MaximalToolMachineCorrector)
                    {
                        cvCompensation = new CorrectorValue();
                        cvCompensation.Channel = _Channel;
                        cvCompensation.Number = currentNumber;
                        cvCompensation.IsZFromPartZero = false;
                    }
                    else
                    {
                        cvCompensation = new CorrectorValue();
                        cvCompensation.Channel = _Channel;
                        cvCompensation.Number = GlobalConstants.ToolCorrectorMinimal + 1;
                        cvCompensation.IsZFromPartZero = (GlobalConstants.ToolCorrectorMinimal >= GlobalConstants.DefaultGeometryCompensationCorrector);
                    }
                    gcvcL.Add(cvCompensation);

                    // Records the number just chosen; it was the first gap, so it is never already
                    // a key. When the fallback applied, the recorded number is the gap, not the
                    // number written.
                    toolCorrectorsL.Add(currentNumber, false);
                }

                // For an article at Position 0, geometries with fewer correctors than there are
                // catalogs get one on each missing channel from 1 to that count.
                // GetToolCorrectorNumber rescans _File on each call, so numbers just added to
                // geometries inside it are seen by the next call.
                if (_Tool.Article != null)
                {
                    if (_Tool.Article.Position == 0)
                    {
                        int iChannelCountL = _File.Catalogs.Count;
                        foreach (Geometry gL in _Tool.Geometries.Where(g => g.Corrector.Count < iChannelCountL))
                        {
                            for (int iChannelL = 1; iChannelL <= iChannelCountL; iChannelL++)
                            {
                                if (gL.Corrector.FirstOrDefault(c => c.Channel == iChannelL) == null)
                                {
                                    CorrectorValue cvChannelL = new CorrectorValue { Channel = iChannelL, Number = GetToolCorrectorNumber(_File, iChannelL), IsZFromPartZero = true };
                                    gL.Corrector.Add(cvChannelL);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
