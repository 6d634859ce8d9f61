using System.Linq;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// DNC file to modify a machining
    /// </summary>    
    [System.Xml.Serialization.XmlRoot]
    public partial class PartFile : Obnotec.TISIS.CommandManager.TrackableBase
    {
        #region Variables :

        private PartInfos m_Informations;
        private System.Collections.Generic.List<ToolCorrector> m_ToolCorrectors;
        // ToolCatalogs sont les catalogues d'outils avec à l'intéreieur le position des EmplacementSupport et le fichier outil lié
        private string m_OriginalText = null;
        private Obnotec.TISIS.CommandManager.ObservableTrackableCollection<ToolCatalog> m_ToolCatalogs;
        private System.Collections.ObjectModel.ObservableCollection<Program> m_Programs;
        private Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks m_ProgramSuccessionLinks;
        private Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PartVariableValue> m_PartVariables;
        private Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph m_SuccessionGraph;
        private MetaData m_MetaData;

        #endregion

        /// <summary>
        /// Actual tisis version that is recogninzed
        /// </summary>
        public const string ACTUAL_SCHEMA_VERSION = "3.53";

        #region Constructeur :

        /// <summary>
        /// Constructor
        /// </summary>
        public PartFile()
        {
            // Every collection is created non-null so that InitializeTrackable and the tooling
            // methods can iterate without checks. ToolCorrectors is not created here and stays
            // null until assigned.
            Informations = new PartInfos();
            ToolCatalogs = new Obnotec.TISIS.CommandManager.ObservableTrackableCollection<ToolCatalog>();
            Programs = new System.Collections.ObjectModel.ObservableCollection<Program>();
            ProgramSuccessionLinks = new Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks();
            PartVariables = new Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PartVariableValue>();
            SuccessionGraph = new Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph();
            MetaData = new MetaData();
            // A new file starts at the current schema, so UpdateVersion performs no geometry
            // migration on it.
            SchemaVersion = ACTUAL_SCHEMA_VERSION;
        }

        #endregion

        #region Methodes Overrides




        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            // The base call runs first so that this.CommandManager is set before the children are
            // initialised with it.
            base.InitializeTrackable(_CommandManager);
            TrackableHelper.Initialize(Informations, this.CommandManager);
            // The collection itself and each item in it are initialised separately. Both are
            // needed so that the items and changes to the list are tracked.
            TrackableHelper.Initialize(ToolCatalogs, this.CommandManager);
            foreach (var tc in ToolCatalogs)
            {
                TrackableHelper.Initialize(tc, this.CommandManager);
            }
            foreach (var Prog in Programs)
            {
                TrackableHelper.Initialize(Prog, this.CommandManager);
            }
            // Links come from GetAllLinks rather than a property, so links added later are not
            // initialised by this call.
            foreach (var PSL in ProgramSuccessionLinks.GetAllLinks())
            {
                TrackableHelper.Initialize(PSL, this.CommandManager);
            }
            TrackableHelper.Initialize(PartVariables, this.CommandManager);
            foreach (var PV in PartVariables)
            {
                TrackableHelper.Initialize(PV, this.CommandManager);
            }
        }
        #endregion

        #region Serialisation/Deserialisation
        /// <summary>
        /// Gets or sets the string identifying tisis, that has been used to edit this file.
        /// </summary>
        /// <value>
        /// The tisis version.
        /// </value>
        /// <remarks>In case of a file that has been created by combining more then one source, like the version comming from a transfer, it contains the higher version of Tisis the user from each source.</remarks>
        [System.Xml.Serialization.XmlAttribute()]
        public string TisisVersion { get; set; }

        /// <summary>
        /// The schema version of this part file. This field is used for updating the schema for compatibility with lastest TISIS versions.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string SchemaVersion { get; set; }

        /// <summary>
        /// Informations :
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public PartInfos Informations
        {
            get
            {
                return m_Informations;
            }
            set
            {
                var oldValue = m_Informations;
                m_Informations = value;
                // The new value is wired to the command manager before SetValue records the
                // change, so the change is recorded with the new object already attached.
                TrackableHelper.Initialize(m_Informations, this.CommandManager);
                TrackableHelper.SetValue(this, nameof(Informations), oldValue, value);
            }
        }

        /// <summary>
        /// Catalogues d'outils liés avec les cranleaux
        /// </summary>
        [System.Xml.Serialization.XmlArray("ToolCatalogs")]
        [System.Xml.Serialization.XmlArrayItem("ToolCatalog")]
        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<ToolCatalog> ToolCatalogs
        {
            get
            {
                return m_ToolCatalogs;
            }
            set
            {
                var oldValue = m_ToolCatalogs;
                m_ToolCatalogs = value;
                TrackableHelper.Initialize(m_ToolCatalogs, this.CommandManager);
                // A null collection throws here, so deserialisation and callers must assign a
                // non-null list.
                foreach (var tc in m_ToolCatalogs)
                {
                    TrackableHelper.Initialize(tc, this.CommandManager);
                }
                TrackableHelper.SetValue(this, nameof(ToolCatalogs), oldValue, value);
            }
        }

        /// <summary>
        /// Programmes associé à la pièce
        /// </summary>
        [System.Xml.Serialization.XmlArray("Programs")]
        [System.Xml.Serialization.XmlArrayItem("Program")]
        public System.Collections.ObjectModel.ObservableCollection<Program> Programs
        {
            get
            {
                return m_Programs;
            }
            set
            {
                // Unlike ToolCatalogs, replacing Programs is not recorded through SetValue. Only
                // the items are initialised; the collection itself is not.
                m_Programs = value;
                foreach (var prog in m_Programs)
                {
                    TrackableHelper.Initialize(prog, this.CommandManager);
                }
            }
        }

        /// <summary>
        /// Liens de succession entre les programmes de la pièce.
        /// </summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks ProgramSuccessionLinks
        {
            get
            {
                return m_ProgramSuccessionLinks;
            }

            set
            {
                m_ProgramSuccessionLinks = value;
            }
        }

        /// <summary>
        /// List of variables defined for this file
        /// </summary>
        [System.Xml.Serialization.XmlArray("Variables")]
        [System.Xml.Serialization.XmlArrayItem("Variable")]
        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PartVariableValue> PartVariables
        {
            get
            {
                return m_PartVariables;
            }

            set
            {
                m_PartVariables = value;
            }
        }

        /// <summary>
        /// Graph that represent the succession of items in the file.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph SuccessionGraph
        {
            get
            {
                return m_SuccessionGraph;
            }
            set
            {
                m_SuccessionGraph = value;
            }
        }

        /// <summary>
        /// List of the dimensional correctors of the tools
        /// </summary>
        [System.Xml.Serialization.XmlArray("ToolCorrectors")]
        [System.Xml.Serialization.XmlArrayItem("ToolCorrector")]
        public System.Collections.Generic.List<ToolCorrector> ToolCorrectors
        {
            get
            {
                return m_ToolCorrectors;
            }
            set
            {
                m_ToolCorrectors = value;
            }
        }

        /// <summary>
        /// Cache for non important meta-data
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        public MetaData MetaData
        {
            get
            {
                return m_MetaData;
            }
            set
            {
                m_MetaData = value;
            }
        }

        /// <summary>
        /// Excluded from XML, so it is lost on a save and reload round trip.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        internal string OriginalText
        {
            get
            {
                return m_OriginalText;
            }
            set
            {
                m_OriginalText = value;
            }
        }

        #endregion


        #region Update Tooling :


        /// <summary>
        /// Mise à jour depuis la bibliothèque des articles outils correspondants
        /// </summary>
        public void UpdateToolArticle(System.Collections.ObjectModel.ObservableCollection<ToolArticle> _ToolArticles)
        {
            foreach (ToolCatalog tc in ToolCatalogs)
            {
                // bizarrement il semble que ce soit une collection de ToolArticle que l'on travaille (et non directement des outils).
                tc.UpdateToolArticle(_ToolArticles);
            }
        }

        public void InvertingAxisPosition()
        {
            foreach (ToolCatalog tc in ToolCatalogs)
            {
                foreach (ToolArticle ta in tc.ToolArticles)
                {
                    foreach (Tool tool in ta.Tools)
                    {
                        // Each tool is passed to the catalog that owns it, so the inversion uses
                        // that catalog's own settings.
                        tc.InvertAxisPosition(tool);
                    }
                }
            }
        }
        private void AdaptPartFileGeometries()
        {
            foreach(var toolCat in this.ToolCatalogs)
            {
                foreach (var toolArticle in toolCat.ToolArticles)
                {
                    // Only article types whose enum values lie between Cutter and Forming inclusive are
                    // shifted. This relies on the declaration order of EnumToolType.
                    if ((int)toolArticle.Type >= (int)EnumToolType.Cutter && (int)toolArticle.Type <= (int)EnumToolType.Forming)
                    {
                        foreach (var tool in toolArticle.Tools)
                        {
                            foreach (var geom in tool.Geometries)
                            {
                                geom.Y += tool.PlaneCalibration.Y;
                                geom.YLeft += tool.PlaneCalibration.YLeft;
                                geom.YRight += tool.PlaneCalibration.YRight;
                            }
                        }
                    }
                }
            }
        }
        private void AdaptPartFilePhysicalSupport()
        {
            foreach (var toolCat in this.ToolCatalogs)
            {
                foreach (var toolArticle in toolCat.ToolArticles)
                {
                    // la fav_2 l'exterieur est forcement de type FormAdv
                    toolArticle.FormAdvToolType = Tool.TYPEFORMADV.ADV_1;
                    foreach (var tool in toolArticle.Tools)
                    {
                        foreach (var geom in tool.Geometries)
                        {
                            geom.Y -= tool.PlaneCalibration.Y;
                            geom.YLeft -= tool.PlaneCalibration.YLeft;
                            geom.YRight -= tool.PlaneCalibration.YRight;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Update the version of the program.
        /// </summary>
        public void UpdateVersion()
        {
            double Version;
            // The version is parsed with double.TryParse under the invariant culture. If it does not
            // parse, no adaptation runs, but SchemaVersion is still overwritten below.
            if (double.TryParse(this.SchemaVersion, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Version))
            {
                // Migration steps are cumulative and run in this order. A file at 3.4 or below
                // gets both steps, so for Cutter to Forming articles the calibration is first added,
                // then subtracted again. Example: with Y = 2.0 and PlaneCalibration.Y = 0.5, a 3.4
                // CUT tool goes 2.0 -> 2.5 -> 2.0, while a non-CUT tool goes 2.0 -> 1.5.
                if (Version <= 3.4)
                {
                    this.AdaptPartFileGeometries();
                }
                if (Version <= 3.52)
                {
                    this.AdaptPartFilePhysicalSupport();
                }
            }
            // The current version lies above every migration threshold, so a second call runs no
            // step again.
            this.SchemaVersion = ACTUAL_SCHEMA_VERSION;

        }

        /// <summary>
        /// DONT USE. Change the geometry with respect to the plane calibration.
        /// </summary>
        [System.Obsolete]
        public void UpdateTwoLevelGeometries()
        {
            foreach (var toolCat in this.ToolCatalogs)
            {
                foreach (var toolArticle in toolCat.ToolArticles)
                {
                    foreach (var tool in toolArticle.Tools)
                    {
                        foreach (var geometry in tool.Geometries)
                        {
                            // Rebuilds the values relative to the calibration plane from the
                            // totals. It is the inverse of UpdateTotalGeometries.
                            geometry.Y = geometry.YTotal - tool.PlaneCalibration.Y;
                            geometry.YLeft = geometry.YLeftTotal - tool.PlaneCalibration.YLeft;
                            geometry.YRight = geometry.YRightTotal - tool.PlaneCalibration.YRight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DONT USE. change the geometry with respect to the general plane.
        /// </summary>
        [System.Obsolete]
        public void UpdateTotalGeometries()
        {
            foreach (var toolCat in this.ToolCatalogs)
            {
                foreach (var toolArticle in toolCat.ToolArticles)
                {
                    foreach (var tool in toolArticle.Tools)
                    {
                        foreach (var geometry in tool.Geometries)
                        {
                            // Totals are the plane-relative value plus the tool's plane
                            // calibration. Example: with Y = 1.2 and calibration 0.3, YTotal
                            // becomes 1.5.
                            geometry.YTotal = geometry.Y + tool.PlaneCalibration.Y;
                            geometry.YLeftTotal = geometry.YLeft + tool.PlaneCalibration.YLeft;
                            geometry.YRightTotal = geometry.YRight + tool.PlaneCalibration.YRight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the tool article number, remove duplicate
        /// </summary>
        public void ReorganizeToolArticle()
        {
            // Max throws InvalidOperationException when there are no tool catalogs, so this needs
            // at least one catalog.
            int iMaxPath = this.ToolCatalogs.Max(_Prg => _Prg.MagazinePosition);
            // Dictionary Key = position tool, Value = list of ToolArticle;
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ToolArticle>> dicToolArticle = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ToolArticle>>();
            // Only odd paths get a bucket (1, 3, 5, ... up to the highest magazine position).
            // Example: a highest position of 4 gives keys 1 and 3.
            for (int i = 1; i <= iMaxPath; i = i + 2)
            {
                dicToolArticle.Add(i, new System.Collections.Generic.List<ToolArticle>());
            }

            foreach (var tc in this.ToolCatalogs)
            {
                for (int i = 1; i <= iMaxPath; i = i + 2)
                {
                    // Odd-path articles are collected from every catalog, so an article ends up
                    // under its path even if it sat in another catalog.
                    System.Collections.Generic.List<ToolArticle> arr = tc.ToolArticles.Where(_ToolArt => _ToolArt.Path == i).ToList();
                    if (arr.Count > 0)
                    {
                        dicToolArticle[i].AddRange(arr);
                    }
                }
                // Hand off = path=6 -> add all of it
                System.Collections.Generic.List<ToolArticle> arrHo = tc.ToolArticles.Where(_ToolArt => _ToolArt.Path == 6).ToList();
                if (arrHo.Count > 0)
                {
                    // A magazine position that is even, or has no bucket, throws
                    // KeyNotFoundException here.
                    dicToolArticle[tc.MagazinePosition /*path*/].AddRange(arrHo);
                }
            }
            foreach (var tc in this.ToolCatalogs)
            {
                // Each catalog's articles are replaced by a new collection built from its bucket.
                // The indexer throws for a missing key before the null check is reached.
                tc.ToolArticles = dicToolArticle[tc.MagazinePosition /*path*/] != null ? new Obnotec.TISIS.CommandManager.ObservableTrackableCollection<ToolArticle>(dicToolArticle[tc.MagazinePosition /*path*/]) : new Obnotec.TISIS.CommandManager.ObservableTrackableCollection<ToolArticle>();
            }
        }

        public void AddToolArticle(ToolArticle _ToolArticle, ToolArticle _ToolArticleBefore)
        {
            // The target catalog is the first one whose magazine position equals the article's
            // path.
            var ToolCatToAdd = this.ToolCatalogs.FirstOrDefault(_T => _T.MagazinePosition == _ToolArticle.Path);
            if (ToolCatToAdd == null)
            {
                // With no matching catalog, the article is silently not added.
                return;
            }

            ToolCatToAdd.AddToolArticle(_ToolArticle, _ToolArticleBefore);
        }
        #endregion


        #region methode public :

        /// <summary>
        /// Return true si les files sont les mêmes, return false autrement.
        /// </summary>
        public bool IsSameOpenedPartFile(PartFile _Other)
        {
            if (_Other == null)
            {
                return false;
            }
            // Files are compared by file path only, ordinal and case-sensitive. Two files whose
            // FilePath is null compare equal.
            return string.Equals(this.m_MetaData.FilePath, _Other.MetaData.FilePath);
        }

        #endregion
    }

}
