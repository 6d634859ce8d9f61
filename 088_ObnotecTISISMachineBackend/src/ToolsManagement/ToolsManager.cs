/*
 * Keeps one shared, static set of tool positions, machine positions and configuration for the
 * active machine. Initialize must run first: it orders the machine model's positions, loads
 * configuration and tools, then either updates tool geometries at once or waits on the machine
 * database's property changes, and finally raises Initialized. UpdateToolList reconciles ToolList
 * with the tool catalogs in two passes, first from each position's geometries and then from each
 * catalog geometry, and ends by calling PublishTools. A language change reloads the positions from
 * the current Positions list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    #region Tools Management
    public static partial class ToolsManager
    {
        private static EventHandler initializedHandler;
        private static EventHandler<bool> stateChanged;
        private static ObservableCollection<Tool> toolList;
        private static Machine currentMachine;
        private static IList<Position> positions;
        private static bool isInitialized;
        private static IMachine machineModel;
        private static Configuration configuration;
        private static bool toolListUpdated;

        static ToolsManager()
        {
            // Subscribed once per process, so every later language change reloads Positions,
            // including any raised before Initialize has filled it.
            LocalizationManager.LanguageChanged += OnModelLoaded;
        }

        /// <summary>
        /// Explicit add/remove over a private delegate, so Initialize can invoke subscribers
        /// directly with a null sender.
        /// </summary>
        public static event EventHandler Initialized
        {
            add => initializedHandler += value;
            remove => initializedHandler -= value;
        }
        /// <summary>
        /// Shares the stateChanged delegate that ResetReportedWear and ReportedWear raise with
        /// false and true.
        /// </summary>
        public static event EventHandler<bool> WearReported
        {
            add => stateChanged += value;
            remove => stateChanged -= value;
        }

        private static void OnModelLoaded(object _sender, EventArgs _e) => Positions = LoadPositions(Positions);
        
        public static ObservableCollection<Tool> ToolList
        {
            get => toolList;
            set => toolList = value;
        }
        public static IList<Position> Positions
        {
            get => positions;
            set => positions = value;
        }
        public static Configuration Configuration
        {
            get => configuration;
            // Detaches from the old configuration before swapping, so a replaced instance stops
            // triggering repopulation; a non-null value repopulates immediately and again on each
            // of its property changes, while null only detaches.
            set
            {
                if(configuration != null) configuration.PropertyChanged -= OnConfigurationPropertyChanged;
                configuration = value;
                if(configuration != null)
                {
                    ISOProgram.PopulateSubstituteGVariablesManager();
                    configuration.PropertyChanged += OnConfigurationPropertyChanged;
                }
            }
        }
        public static bool IsInitialized => isInitialized;
        public static bool ToolListHasBeenUpdated { get => toolListUpdated; set => toolListUpdated = value; }
        public static void ResetReportedWear() => RaiseStateChanged(false);
        public static void ReportedWear() => RaiseStateChanged(true);
        #region Properties
        /// <summary>
        /// Reacts to every property change, whatever property is named in the event arguments.
        /// </summary>
        private static void OnConfigurationPropertyChanged(object _Object, PropertyChangedEventArgs _Event) => ISOProgram.PopulateSubstituteGVariablesManager();
        #endregion
        public static void Initialize(Machine _MachineDataBase, IMachine _MachineModel)
        {
            // A null model leaves the manager uninitialized, and Initialized is not raised.
            if (_MachineModel == null) return;
            machineModel = _MachineModel;
            Positions = new List<Position>();
            // Ranks positions by section: Girostampo first, then Contromandrino, then Utensili,
            // with Macrostazioni last. For example, p1 Utensili and p2 Macrostazioni returns -1 at
            // the Utensili check, so p1 comes first; p1 Macrostazioni and p2 Contromandrino
            // returns 1 at the Contromandrino check, so p2 comes first.
            Positions = MergeByComparer<Position>(Positions, _MachineModel.Positions, Comparer<Position>.Create((p1, p2) =>
            {
                PositionInfo positionInfo1 = PositionInfo.FromString(p1.Type);
                PositionInfo positionInfo2 = PositionInfo.FromString(p2.Type);
                if (positionInfo1.Section == Uno.Girostampo) return -1;
                if (positionInfo2.Section == Uno.Girostampo) return 1;

                if (positionInfo1.Section == Uno.Contromandrino) return -1;
                if (positionInfo2.Section == Uno.Contromandrino) return 1;

                if (positionInfo1.Section == Uno.Utensili) return -1;
                if (positionInfo2.Section == Uno.Utensili) return 1;

                if (positionInfo1.Section == Uno.Macrostazioni)
                    return 1;
                if (positionInfo2.Section == Uno.Macrostazioni)
                    return -1;

                // Sections not listed above compare as 0 (equal).
                return default;
            }));
            LoadConfiguration();
            LoadTools();
            // currentMachine is assigned only after LoadConfiguration and LoadTools have run.
            currentMachine = _MachineDataBase;
            // If the database is not yet available, geometry updating is left to
            // OnMachinePropertyChanged.
            if (IsDataBaseAvailable(currentMachine))
                UpdateToolGeometries();
            else
                currentMachine.PropertyChanged += OnMachinePropertyChanged;
            // Set in both branches, so Initialized fires even when geometries are still waiting
            // for the database.
            isInitialized = true;
            initializedHandler?.Invoke(null, EventArgs.Empty);
        }
        public static void UpdateToolList(Machine _MachineDataBase,
                                          List<ToolCatalog> _ToolCatalogs,
                                          Dictionary<Axis, List<CorrectorNumberInformation>> _CorrectorNumbers)
        {
            // Works on a snapshot because removals are posted to the UI dispatcher and run later,
            // not during this loop; with no Application.Current, nothing is removed.
            var ToolPositions = ToolList.ToList();
            foreach(var ToolPosition in ToolPositions)
            {
                if(ToolPosition.Geometries.Count == 0)
                {
                    Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        ToolList.Remove(ToolPosition);
                    }));
                    continue;
                }
                var Geometries = ToolPosition.Geometries.ToList();
                foreach(var CurrentGeometry in Geometries)
                {
                    // Every geometry is written before the empty-number check, including ones
                    // queued for removal, and the write always uses currentMachine rather than the
                    // _MachineDataBase argument.
                    WriteInSharedMemory(CurrentGeometry, currentMachine);
                    if(CurrentGeometry.Number.Length == 0)
                    {
                        Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            ToolPosition.Geometries.Remove(CurrentGeometry);
                        }));
                        continue;
                    }
                    var Found = false;
                    // Looks up the position's catalog by name, then takes the first article whose
                    // same-named tool uses geometries and holds a geometry whose name matches
                    // Number case-insensitively; for example, Number "g1" matches "G1". The break
                    // leaves only the article loop.
                    var ToolCatalog = _ToolCatalogs.FirstOrDefault(_Catalog => _Catalog.Name == ToolPosition.Catalog);
                    if(ToolCatalog != null)
                    {
                        foreach(var ToolArticle in ToolCatalog.Articles)
                        {
                            var ToolToCompare = ToolArticle.Tools.FirstOrDefault(_Tool => _Tool.Name == ToolPosition.ToolIdentification);
                            if(ToolToCompare != null && ToolToCompare.UsesGeometry)
                            {
                                var GeometryToCompare = ToolToCompare.Geometries.FirstOrDefault(_Geometry => _Geometry.Name.ToUpper() == CurrentGeometry.Number.ToUpper());
                                if(GeometryToCompare != null)
                                {
                                    UpdateToolCorrectors(_MachineDataBase, ToolPosition, CurrentGeometry, ToolArticle, ToolToCompare, GeometryToCompare, _CorrectorNumbers, false);
                                    Found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // A geometry with no catalog match keeps its own values through
                    // ApplyToolGeometry.
                    if(!Found)
                        ApplyToolGeometry(ToolPosition, CurrentGeometry);
                }
            }

            // The second pass starts from every catalog geometry, so catalog entries that no
            // position holds still get correctors.
            foreach(var ToolCatalog in _ToolCatalogs)
                foreach(var ToolArticle in ToolCatalog.Articles)
                    foreach(var Tool in ToolArticle.Tools)
                        if(Tool.UsesGeometry)
                            foreach(var Geometry in Tool.Geometries)
                            {
                                var FoundTool = false;
                                var ToolPositionsToAssociate = ToolList.ToList();
                                foreach(var ToolPosition in ToolPositionsToAssociate)
                                {
                                    // A position from another catalog is considered only when this
                                    // catalog is SONDATIO and the position's catalog is empty. For
                                    // example, an empty-catalog position matches SONDATIO but is
                                    // skipped for every other catalog.
                                    if(ToolPosition.Catalog != ToolCatalog.Name)
                                    {
                                        if(ToolCatalog.Name != CatalogType.SONDATIO)
                                            continue;
                                        if(ToolPosition.Catalog != string.Empty)
                                            continue;
                                    }
                                    if(ToolPosition.ToolIdentification == Tool.Name)
                                    {
                                        FoundTool = true;
                                        var FoundGeometry = false;
                                        var GeometryPositions = ToolPosition.Geometries.ToList();
                                        foreach(var CurrentGeometry in GeometryPositions)
                                        {
                                            WriteInSharedMemory(CurrentGeometry, currentMachine);
                                            // Matching here uses Name, while the first pass uses
                                            // Number.
                                            if(CurrentGeometry.Name == Geometry.Name)
                                            {
                                                // When virtual geometries are disabled, a catalog
                                                // geometry with IdGeometry 0 is applied as-is
                                                // instead of having its correctors updated.
                                                if(Geometry.IdGeometry == 0 && Configuration.DisableVirtualGeometries)
                                                    ApplyToolGeometry(ToolPosition, CurrentGeometry);
                                                else
                                                    UpdateToolCorrectors(_MachineDataBase, ToolPosition, CurrentGeometry, ToolArticle, Tool, Geometry, _CorrectorNumbers);
                                                FoundGeometry = true;
                                            }
                                        }
                                        // A catalog geometry missing from this position goes to
                                        // the overload taking the catalog and the position; the
                                        // continue skips this for disabled virtual geometries and
                                        // moves on to the next position.
                                        if(!FoundGeometry)
                                        {
                                            if(Geometry.IdGeometry == 0 && Configuration.DisableVirtualGeometries)
                                                continue;
                                            UpdateToolCorrectors(_MachineDataBase, ToolCatalog, ToolArticle, Tool, Geometry, ToolPosition, _CorrectorNumbers);
                                        }
                                    }
                                }
                                // No position carries this tool name, so the overload is called
                                // with a null position under the same virtual-geometry rule.
                                if(!FoundTool)
                                    if(Geometry.IdGeometry != 0 || !Configuration.DisableVirtualGeometries)
                                        UpdateToolCorrectors(_MachineDataBase, ToolCatalog, ToolArticle, Tool, Geometry, null, _CorrectorNumbers);
                            }
            // Runs once after both passes; removals posted to the dispatcher may not have run yet.
            PublishTools();
        }
    }
    #endregion
}
