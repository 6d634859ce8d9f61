using System;
using System.IO;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument : ProgramDocumentBase
    {
        /// <summary>
        /// Saves a serialized copy of the document to the given file.
        /// </summary>
        /// <param name="_TargetFileName">Destination file.</param>
        public void SaveCopyFile(string _TargetFileName)
        {
            // Any failure while serializing or writing is swallowed, so the caller gets no signal
            // about whether the file was written.
            try
            {
                // The document is serialized first and then encoded, and the result is written as
                // text.
                var isoContent = SharedHolder086.Encode(SwitchHolder.Serialize(this));
                // WriteAllText creates the file or overwrites an existing one.
                File.WriteAllText(_TargetFileName, isoContent);
            }
            catch (Exception)
            {
                // Ignore if something went wrong. 
            }
        }

        #region IModifiable

        /// <summary>
        /// Forces the modified state
        /// </summary>
        public override void ForceModified()
        {
            // Stores the current time with the modified mark on the state that IsModified reads.
            SingletonHolder1333.SetModified(Sentinel007.GetState(SingletonHolder0942.GetModel(this)), DateTime.Now);
        }

        /// <summary>
        /// Indicates if the file has been modified
        /// </summary>
        public override bool IsModified
        {
            get
            {
                // Reads the same state object that ForceModified marks.
                return PulseBridge.IsSet(Sentinel007.GetState(SingletonHolder0942.GetModel(this)));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the first free corrector number, skipping the numbers already used
        /// by the correctors of the part file.
        /// </summary>
        /// <param name="_PartFile">Part file whose correctors are checked.</param>
        /// <param name="viewValue">Value used to filter the correctors.</param>
        /// <returns>The first free corrector number.</returns>
        private int ComputeNextSlot(DNCLib.Part.Data.PartFile _PartFile, int viewValue)
        {
            var matcher = new CorrectorValueNumberMatcher();
            matcher.Index = viewValue;
            var mandatoryCorrectors = new System.Collections.Generic.Dictionary<int, bool>();
            {
                foreach (var _Catalog in _PartFile.ToolCatalogList)
                {
                    foreach (var _Article in _Catalog.ToolArticleList)
                    {
                        foreach (var _Config in _Article.ToolItemList)
                        {
                            foreach (var _Geo in _Config.GeometryList)
                            {
                                // Only correctors accepted by the matcher for viewValue count as
                                // used.
                                foreach (var _Corr in _Geo.CorrectorValueList.Where(matcher.IsAboveThreshold))
                                {
                                    if (ValueHolder066.GetKey(_Corr) > ResourceReader.ReadInt32(20396))
                                    {
                                        // The dictionary keeps each used number once, so
                                        // duplicates do not affect the search below.
                                        if (!mandatoryCorrectors.ContainsKey(ValueHolder066.GetKey(_Corr))) mandatoryCorrectors[ValueHolder066.GetKey(_Corr)] = ResourceReader.ReadInt32(20400) != 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The loop walks the used numbers in ascending order and advances by a fixed step
            // while they follow on from the start value. At the first gap it stops and returns the
            // candidate.
            var corrector = ResourceReader.ReadInt32(20404);
            foreach (var n in mandatoryCorrectors.OrderBy(p => p.Key)) // Pick the first corrector available from the mandatory ones.
            {
                if (n.Key != corrector) break;
                corrector += ResourceReader.ReadInt32(20408);
            }
            return corrector;
        }

        /// <summary>
        /// Adds the missing correctors to every tool geometry of <c>_PartFile</c> and then
        /// gives a new number to every corrector whose number is already used in the same slot.
        /// </summary>
        /// <param name="_PartFile">Part file to complete.</param>
        private void AssignCorrectorSlots(DNCLib.Part.Data.PartFile _PartFile)
        {
            // Each geometry is expected to hold one corrector per slot up to the number of tool
            // catalogs. Only geometries with fewer correctors than that get new ones.
            var minCorr = _PartFile.ToolCatalogList.Count;

            foreach (var _Catalog in _PartFile.ToolCatalogList)
            {
                foreach (var _Article in _Catalog.ToolArticleList)
                {
                    foreach (var _Config in _Article.ToolItemList)
                    {
                        foreach (var _Geo in _Config.GeometryList)
                        {
                            if (_Geo.CorrectorValueList.Count < minCorr)
                            {
                                var matcher = new CorrectorValueIdMatcher();
                                for (matcher.Position2 = ResourceReader.ReadInt32(20412); matcher.Position2 <= minCorr; matcher.Position2 += ResourceReader.ReadInt32(20420))
                                {
                                    // Existing correctors are kept, and only empty slots are
                                    // filled.
                                    if (_Geo.CorrectorValueList.FirstOrDefault(matcher.MatchesPosition) == null) // No corrector in this slot yet
                                    {
                                        var newCorrector = new DNCLib.Part.Data.CorrectorValue();
                                        Sierra.SetSlot(newCorrector, matcher.Position2);
                                        // ComputeNextSlot rescans the whole part file, and the new
                                        // corrector is added only after its number is computed.
                                        // The next corrector added in this loop therefore sees
                                        // this one's number as used.
                                        InstanceHolder0856.SetIndex(newCorrector, ComputeNextSlot(_PartFile, matcher.Position2));
                                        Dell.SetFlag(newCorrector, ResourceReader.ReadInt32(20416) != 0);
                                        _Geo.CorrectorValueList.Add(newCorrector);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Checking the correctors... If any has been left over, fix it here.
            var mandatoryCorrectors = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
            // Catalogs and articles are visited in descending pocket and installation order, so
            // the first corrector met keeps its number and later duplicates are renumbered.
            foreach (var _Catalog in _PartFile.ToolCatalogList.OrderByDescending(p => p.ToolPocket))
            {
                foreach (var _Article in _Catalog.ToolArticleList.OrderByDescending(p => p.Installation))
                {
                    foreach (var _Config in _Article.ToolItemList)
                    {
                        foreach (var _Geo in _Config.GeometryList)
                        {
                            foreach (var _Corr in _Geo.CorrectorValueList)
                            {
                                var holder = new CorrectorHolder();
                                holder.Corrector = _Corr;

                                // Numbers are tracked separately per key, so equal numbers under
                                // different keys are not treated as duplicates.
                                if (!mandatoryCorrectors.ContainsKey(SingletonHolder494.GetKey(holder.Corrector))) mandatoryCorrectors.Add(SingletonHolder494.GetKey(holder.Corrector), new System.Collections.Generic.List<int>());
                                System.Collections.Generic.List<int> ints = mandatoryCorrectors[SingletonHolder494.GetKey(holder.Corrector)];

                                // A match means an earlier corrector in this key group already
                                // uses this number.
                                if (ints.Any(holder.MatchesCorrectorKey)) // Duplicated corrector number
                                    InstanceHolder0856.SetIndex(holder.Corrector, ComputeNextSlot(_PartFile, SingletonHolder494.GetKey(holder.Corrector)));

                                // Log the correctors
                                ints.Add(ValueHolder066.GetKey(holder.Corrector));
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
