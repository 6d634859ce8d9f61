// The file opening and the recovery of the main view model (OpenFile, OpenRecoveryFile, OpenArticleCatalog,
// OpenZoneCatalog): the recovery constructors of the documents, the recovery steps (Recover, TakeSnapshot,
// LoadReference), the machine type detection of catalog files and the file extensions compared (their values
// are not in the sources: every reader throws).
using System;
using System.IO;
using Obnotec.DNCLib;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Event categories of the file opening log entries (values not in the sources).</summary>
        private static class Events
        {
            public static int FailToSave
            {
                get { throw new NotSupportedException("Event category FailToSave is not available."); }
            }

            public static int FailOpenFile
            {
                get { throw new NotSupportedException("Event category FailOpenFile is not available."); }
            }
        }

        /// <summary>
        /// Reads the machine type named in a catalog file (article catalog parser, then zone catalog parser):
        /// Undefined when the file names none, null when the file cannot be read.
        /// </summary>
        private EnumMachineType? DetectFileMachineType(string _FileName)
        {
            try
            {
                EnumMachineType _Type = Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase.GetMachineType(_FileName);
                if (_Type == EnumMachineType.UNKNOWN)
                {
                    _Type = Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCParserBase.GetMachineType(_FileName);
                }
                return _Type == EnumMachineType.UNKNOWN ? EnumMachineType.Undefined : _Type;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>Opens a raw ISO file in the raw ISO editor (OpenRawEditor), added to the recent files.</summary>
        private DocumentBase OpenRawIsoEditor(string _FileName)
        {
            return OpenRawEditor(_FileName, true);
        }

        /// <summary>Opens a CAM summary file as a CAM project document with its view.</summary>
        private DocumentBase OpenCamDocument(string _FileName)
        {
            CAMProjectDocument _Document = new CAMProjectDocument();
            _Document.MainViewModel = this;
            if (_Document.Open(_FileName, EnumMachineType.Undefined, true))
            {
                OnDocumentOpened(_Document);
                Obnotec.TISIS.Views.DocumentView.DocumentView _View = new Obnotec.TISIS.Views.DocumentView.DocumentView(_Document, default(System.Windows.Rect), false);
                Views.Add(_View);
                OnShowDocument(_View);
                return _Document;
            }
            return null;
        }

        /// <summary>Runs the network actions of the machines (IThreadingManager.ExecuteNetworkAction).</summary>
        private NetworkCommandThread CommandThread
        {
            get { return m_CommandThread ?? (m_CommandThread = new NetworkCommandThread()); }
        }

        private NetworkCommandThread m_CommandThread;

        /// <summary>Runs network commands one at a time and gives back their results.</summary>
        private sealed class NetworkCommandThread
        {
            private readonly object m_Lock = new object();

            public object ExecuteCommand(Func<object> _Command)
            {
                lock (m_Lock)
                {
                    return _Command();
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>The event log source of the monitoring entries (value not in the sources).</summary>
    public static class Monitor
    {
        public static string EVENT_SOURCE { get { throw new NotSupportedException("The monitoring event source is not available."); } }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>The recovery file the document is rebuilt from (Recover).</summary>
        protected string RecoveryFileName { get; set; }

        /// <summary>Reads the document back from its recovery file (the machine named in the file is used; catalogs read the machine type the file names).</summary>
        public virtual void Recover()
        {
            Open(RecoveryFileName, EnumMachineType.Undefined, false);
        }

        /// <summary>The current write time of the file becomes the baseline of the file watcher.</summary>
        public virtual void TakeSnapshot()
        {
            if (!string.IsNullOrWhiteSpace(FileName))
            {
                m_LastTimeFileUpdated = new FileInfo(FileName).LastWriteTime;
            }
        }

        /// <summary>The file the document stands for is watched from now on.</summary>
        public virtual void LoadReference()
        {
            m_IsFileWatcherEnabled = !string.IsNullOrWhiteSpace(FileName);
        }
    }

    public partial class ProgramDocument
    {
        /// <summary>A program document rebuilt from a recovery file of <paramref name="_OriginalFile"/>.</summary>
        public ProgramDocument(MainViewModel _MainViewModel, string _RecoveryFileName, FileInfo _OriginalFile, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView) : this()
        {
            MainViewModel = _MainViewModel;
            RecoveryFileName = _RecoveryFileName;
        }

        public static string NCProgram_File_Extension { get { throw new NotSupportedException("File extension NCProgram_File_Extension is not available."); } }
        public static string ProgramFileExtensionDataGate { get { throw new NotSupportedException("File extension ProgramFileExtensionDataGate is not available."); } }
        public static string ArticleCatalog_File_Extension { get { throw new NotSupportedException("File extension ArticleCatalog_File_Extension is not available."); } }
        public static string ArticleCatalog_File_Extension_Old { get { throw new NotSupportedException("File extension ArticleCatalog_File_Extension_Old is not available."); } }
        public static string ZoneCatalog_File_Extension { get { throw new NotSupportedException("File extension ZoneCatalog_File_Extension is not available."); } }
        public static string ZoneCatalog_File_Extension_Old { get { throw new NotSupportedException("File extension ZoneCatalog_File_Extension_Old is not available."); } }
        public static string RawISOEditor_File_Extension { get { throw new NotSupportedException("File extension RawISOEditor_File_Extension is not available."); } }
        public static string DTI_File_Extension { get { throw new NotSupportedException("File extension DTI_File_Extension is not available."); } }
    }

    public partial class ArticleCatalogDocument
    {
        /// <summary>An article catalog rebuilt from a recovery file.</summary>
        public ArticleCatalogDocument(MainViewModel _MainViewModel, string _RecoveryFileName) : this(_MainViewModel)
        {
            RecoveryFileName = _RecoveryFileName;
        }

        /// <summary>Reads the catalog back from its recovery file, for the machine type the file names.</summary>
        public override void Recover()
        {
            Open(RecoveryFileName, Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase.GetMachineType(RecoveryFileName), false);
        }

        /// <summary>The article catalog file extension (ProgramDocument.ArticleCatalog_File_Extension).</summary>
        public static string ArticleCatalogExtension
        {
            get { return ProgramDocument.ArticleCatalog_File_Extension; }
        }
    }

    public partial class ZoneCatalogDocument
    {
        /// <summary>A zone catalog rebuilt from a recovery file.</summary>
        public ZoneCatalogDocument(MainViewModel _MainViewModel, string _RecoveryFileName) : this(_MainViewModel)
        {
            RecoveryFileName = _RecoveryFileName;
        }

        /// <summary>Reads the zone catalog back from its recovery file, for the machine type the file names.</summary>
        public override void Recover()
        {
            Open(RecoveryFileName, Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCParserBase.GetMachineType(RecoveryFileName), false);
        }

        /// <summary>The zone catalog file extension (ProgramDocument.ZoneCatalog_File_Extension).</summary>
        public static string ZoneCatalogExtension
        {
            get { return ProgramDocument.ZoneCatalog_File_Extension; }
        }
    }

    public partial class CAMProjectDocument
    {
        /// <summary>A CAM project rebuilt from a recovery file of <paramref name="_OriginalFile"/>.</summary>
        public CAMProjectDocument(MainViewModel _MainViewModel, string _RecoveryFileName, FileInfo _OriginalFile, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView) : this()
        {
            MainViewModel = _MainViewModel;
            RecoveryFileName = _RecoveryFileName;
        }
    }

    public partial class RawISOEditorDocument
    {
        /// <summary>A raw ISO document rebuilt from a recovery file.</summary>
        public RawISOEditorDocument(MainViewModel _MainViewModel, string _RecoveryFileName, bool _AddToMRU) : this()
        {
            MainViewModel = _MainViewModel;
            RecoveryFileName = _RecoveryFileName;
        }

        public static string INC_FILE_EXTENSION { get { throw new NotSupportedException("File extension INC_FILE_EXTENSION is not available."); } }
    }

    public partial class PTODocument
    {
        /// <summary>A PTO document of the main view model's machine informations.</summary>
        public PTODocument() : this(MainViewModel.Instance != null ? MainViewModel.Instance.MachineInformations : null)
        {
        }

        /// <summary>A PTO document rebuilt from a recovery file.</summary>
        public PTODocument(MainViewModel _MainViewModel, string _RecoveryFileName, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView, bool _FillPartVariable)
            : this(_MainViewModel != null ? _MainViewModel.MachineInformations : null)
        {
            MainViewModel = _MainViewModel;
            RecoveryFileName = _RecoveryFileName;
        }
    }
}

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        public static string PKG_FILE_EXTENSION { get { throw new NotSupportedException("File extension PKG_FILE_EXTENSION is not available."); } }
    }
}

namespace Obnotec.TISIS.CAM.Project
{
    public static class CAMProjectManagerExtensions
    {
        extension(CAMProjectManager)
        {
            /// <summary>The CAM summary file extension (value not in the sources).</summary>
            public static string CSUMMARY_FILE_EXTENSION { get { throw new NotSupportedException("File extension CSUMMARY_FILE_EXTENSION is not available."); } }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string MESSAGE_BOX_WARNING_TITLE { get { throw new NotSupportedException("Resource text MESSAGE_BOX_WARNING_TITLE is not available."); } }
        internal static string COMMAND_FILE_FILTER { get { throw new NotSupportedException("Resource text COMMAND_FILE_FILTER is not available."); } }
        internal static string MESSAGE_EXTRANET_RESTART_APPLICATION { get { throw new NotSupportedException("Resource text MESSAGE_EXTRANET_RESTART_APPLICATION is not available."); } }
    }
}
