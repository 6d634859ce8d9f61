// The names the zone catalog document's save path calls: its property change
// notification, the folder and folder name of a file path, and the temporary directory's name
// (a catalog sitting in the temporary directory is saved through the location dialog).
using System.IO;

namespace Obnotec.TISIS.Document
{
    public partial class ZoneCatalogDocument
    {
        private void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        private static class TemporalDirectory
        {
            /// <summary>Name of the system temporary directory (its last path segment).</summary>
            public static string TemporalDirectoryName
            {
                get { return Path.GetFileName(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)); }
            }
        }
    }

    internal static class ZoneCatalogPathNames
    {
        extension(string _FileName)
        {
            /// <summary>The folder of the file path (empty when it has none).</summary>
            public string GetOnlyPath()
            {
                return Path.GetDirectoryName(_FileName) ?? string.Empty;
            }

            /// <summary>The name of the folder the file sits in (empty when it has none).</summary>
            public string GetOnlyFirstName()
            {
                string folder = Path.GetDirectoryName(_FileName);
                return string.IsNullOrEmpty(folder) ? string.Empty : Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class ZoneCatalogDocument
    {
        /// <summary>Name the catalog is saved under (the catalog's own name).</summary>
        public string CatalogName
        {
            get { return ZoneCatalog?.CatalogName; }
            set { if (ZoneCatalog != null) ZoneCatalog.CatalogName = value; }
        }

        /// <summary>Links the catalog's changes to its graph's modified time.</summary>
        private readonly System.Collections.Generic.List<string> m_CheckerMessages = new System.Collections.Generic.List<string>();

        /// <summary>The open document views (the application's document views).</summary>
        private static class DockManager
        {
            public static System.Collections.Generic.IEnumerable<object> DocumentsSource
            {
                get
                {
                    MainViewModel mainViewModel = DocumentHost.MainViewModel;
                    return mainViewModel == null || mainViewModel.DocumentViews == null ? System.Linq.Enumerable.Empty<object>() : System.Linq.Enumerable.Cast<object>(mainViewModel.DocumentViews);
                }
            }
        }

        private static class EventsManager
        {
            /// <summary>Writes the exception to the application's event log.</summary>
            public static void Event(string _Source, System.Exception _Exception, int _EventID, System.Diagnostics.EventLogEntryType _Type, int _Category)
            {
                EventLogger.LogEntry(_Source, _Exception, _EventID, _Type, _Category);
            }
        }

        /// <summary>The save starts without the check messages of an earlier one.</summary>
        private void ClearChecker()
        {
            m_CheckerMessages.Clear();
        }

        /// <summary>The zones referring to a zone the catalog lacks are reported, and the messages traced.</summary>
        private void LogChecker()
        {
            if (ZoneCatalog != null)
            {
                foreach (Obnotec.DNCLib.ZoneCatalogObject.Data.Zone zone in ZoneCatalog.Zones)
                {
                    if (zone.RefZoneNumber != 0 && !System.Linq.Enumerable.Any(ZoneCatalog.Zones, z => z.Number == zone.RefZoneNumber))
                    {
                        m_CheckerMessages.Add(string.Format("Zone {0} refers to the missing zone {1}", zone.Number, zone.RefZoneNumber));
                    }
                }
            }
            foreach (string message in m_CheckerMessages)
            {
                System.Diagnostics.Trace.WriteLine(message);
            }
        }

        /// <summary>After a conversion the graph counts as changed.</summary>
        private void OptimizeDiagram(Obnotec.DNCLib.ZoneCatalogObject.Data.ZoneCatalogGraph _Graph)
        {
            _Graph.ModifiedTime = System.DateTime.Now;
        }

        private static class GraphicsManager
        {
            /// <summary>The graph objects were rebuilt: the graph is changed now.</summary>
            public static void OptimizeGraphObjects(Obnotec.DNCLib.ZoneCatalogObject.Data.ZoneCatalogGraph _Graph)
            {
                _Graph.ModifiedTime = System.DateTime.Now;
            }

            /// <summary>A zone referring to a zone the catalog lacks refers to none (0).</summary>
            public static void Validate(Obnotec.DNCLib.ZoneCatalogObject.Data.ZoneCatalog _Catalog)
            {
                foreach (Obnotec.DNCLib.ZoneCatalogObject.Data.Zone zone in _Catalog.Zones)
                {
                    if (zone.RefZoneNumber != 0 && !System.Linq.Enumerable.Any(_Catalog.Zones, z => z.Number == zone.RefZoneNumber))
                    {
                        zone.RefZoneNumber = 0;
                    }
                }
            }

            /// <summary>
            /// Every change recorded by the catalog's command manager marks its graph modified;
            /// _Modified marks it modified at once.
            /// </summary>
            public static void LinkModifiedFlag(Obnotec.DNCLib.ZoneCatalogObject.Data.ZoneCatalog _Catalog, bool _Modified)
            {
                Obnotec.DNCLib.ZoneCatalogObject.Data.ZoneCatalog catalog = _Catalog;
                if (catalog.CommandManager != null)
                {
                    catalog.CommandManager.PropertyChanged += (s, e) => catalog.Graph.ModifiedTime = System.DateTime.Now;
                }
                if (_Modified)
                {
                    catalog.Graph.ModifiedTime = System.DateTime.Now;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    public partial class ZoneCatalogView
    {
        /// <summary>The zone catalog document the view shows.</summary>
        public Obnotec.TISIS.Document.ZoneCatalogDocument ZoneCatalogDocument
        {
            get { return Document; }
        }
    }
}
