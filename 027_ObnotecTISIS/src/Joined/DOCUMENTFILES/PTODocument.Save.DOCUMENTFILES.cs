// What the PTO document's save paths call: the editors' texts written into their
// channels before a save (ConfigData / SavePartFileEditorChanges), the file filter, the document
// refresh after a save, the template file written, the footer (file name and last save), the
// thumbnail next to the file, the write of a built part file, the drawings store and recent files
// of the workspace, and the application's logger. "File" inside the document is its part file, so
// File.Exists / ReadAllText / WriteAllText there go to System.IO.File through the part file.
using System;
using System.Diagnostics;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private PTODocumentFooter m_Footer;

        /// <summary>The footer of the document: its file and when it was last saved.</summary>
        public PTODocumentFooter Footer
        {
            get { return m_Footer ?? (m_Footer = new PTODocumentFooter(this)); }
        }

        /// <summary>The filter of the save dialogs (<see cref="SAVE_FILE_DIALOG_FILTER"/>).</summary>
        public string FileFilter
        {
            get { return SAVE_FILE_DIALOG_FILTER; }
        }

        /// <summary>The editors' texts are written into the part before it is saved.</summary>
        private void ConfigData()
        {
            SavePartFileEditorChanges();
        }

        /// <summary>Writes the text of every open editor into its channel.</summary>
        public void SavePartFileEditorChanges()
        {
            foreach (ProgramViewModel viewModel in ProgramViewModels)
            {
                if (viewModel.RelatedEditors == null)
                {
                    continue;
                }
                foreach (ProgramEditor editor in viewModel.RelatedEditors)
                {
                    ProgramChannel channel = editor.CurrentChannel;
                    if (channel != null && editor.Document != null && channel.ISOCode != editor.Document.Text)
                    {
                        channel.SetISOCode(editor.Document.Text);
                    }
                }
            }
        }

        /// <summary>The document shows its state after a save: title, modified flag and footer.</summary>
        private void UpdateDocument(PTODocument _Document)
        {
            _Document.RefreshIsModified();
            _Document.Footer.Refresh();
        }

        /// <summary>The document takes the file as its template file (TemplateName is its FileName).</summary>
        private void SaveTemplate(string _FilePath)
        {
            FileName = _FilePath;
        }

        /// <summary>Listeners read IsModified again.</summary>
        private void RefreshIsModified()
        {
            OnPropertyChanged("IsModified");
        }

        /// <summary>The thumbnail of the part (its starting-position drawing) is copied next to the template file.</summary>
        private void SaveThumbnailFile()
        {
            string drawing = PartFile.StartingPositionDrawing == null ? null : PartFile.StartingPositionDrawing.FileName;
            if (string.IsNullOrEmpty(drawing) || string.IsNullOrEmpty(TemplateName) || !System.IO.File.Exists(drawing))
            {
                return;
            }
            string thumbnail = System.IO.Path.ChangeExtension(TemplateName, System.IO.Path.GetExtension(drawing));
            if (!string.Equals(System.IO.Path.GetFullPath(drawing), System.IO.Path.GetFullPath(thumbnail), StringComparison.OrdinalIgnoreCase))
            {
                System.IO.File.Copy(drawing, thumbnail, true);
            }
        }

        /// <summary>Writes the built part file (<see cref="SaveCopy(PartFile, string)"/>).</summary>
        private void SaveDocument(PartFile _File, string _FilePath)
        {
            SaveCopy(_File, _FilePath);
        }

        private static class PartApp
        {
            private static readonly PartApplication s_Data = new PartApplication();

            public static PartApplication GetData()
            {
                return s_Data;
            }
        }
    }

    /// <summary>The application as the PTO document's save path names it: its logger.</summary>
    internal sealed class PartApplication
    {
        private readonly PartApplicationLogger m_Logger = new PartApplicationLogger();

        public PartApplicationLogger GetLogger()
        {
            return m_Logger;
        }
    }

    internal sealed class PartApplicationLogger
    {
        /// <summary>Writes the exception to the application's event log.</summary>
        public void LogExceptionEntry(Exception _Exception, short _EventID, EventLogEntryType _Type, int _Category)
        {
            EventLogger.LogEntry(EventLogger.GetAssemblyApplicationName(), _Exception, _EventID, _Type, _Category);
        }
    }

    /// <summary>The footer of a PTO document: the file it shows and when it was last saved.</summary>
    public class PTODocumentFooter : System.ComponentModel.INotifyPropertyChanged
    {
        private readonly PTODocument m_Document;

        public PTODocumentFooter(PTODocument _Document)
        {
            m_Document = _Document;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public DateTime? LastSaved { get; private set; }

        public string Text
        {
            get
            {
                string name = string.IsNullOrEmpty(m_Document.FileName) ? string.Empty : System.IO.Path.GetFileName(m_Document.FileName);
                return LastSaved.HasValue ? name + " - " + LastSaved.Value.ToString("g") : name;
            }
        }

        public void Save()
        {
            LastSaved = DateTime.Now;
        }

        public void Refresh()
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Text"));
        }
    }

    internal static class UserRightService
    {
        /// <summary>The name written when no user is logged in (the program's own placeholder for no user, as the settings' user folder).</summary>
        public const string UNKNOWN_USER_NAME = "Unknown";
    }

    internal static class PTODocumentSaveExtensions
    {
        extension(PartFile _File)
        {
            public string ReadAllText(string _Path)
            {
                return System.IO.File.ReadAllText(_Path);
            }

            public void WriteAllText(string _Path, string _Content)
            {
                System.IO.File.WriteAllText(_Path, _Content);
            }
        }

        extension(global::TISIS.UserRights.Data.Users.User _User)
        {
            public string GetUserName()
            {
                return _User.UserName;
            }
        }

        extension(DocumentProgram _Program)
        {
            public PTODrawingManager DrawingManager
            {
                get { return PTODrawingManager.Default; }
            }

            /// <summary>The recent files of the application.</summary>
            public Obnotec.TISIS.MRU.MRUStore RecentFiles
            {
                get { return Obnotec.TISIS.MainWindow.MruDocuments; }
            }
        }
    }

    /// <summary>Keeps the starting-position drawings of the parts in the drawings folder beside each part.</summary>
    internal sealed class PTODrawingManager
    {
        public static readonly PTODrawingManager Default = new PTODrawingManager();

        /// <summary>Copies the part's starting-position drawing into the "Drawings" folder of the current directory.</summary>
        public void StoreStartingPositionDrawing(PartFile _File)
        {
            string drawing = _File.StartingPositionDrawing.FileName;
            if (!System.IO.File.Exists(drawing))
            {
                return;
            }
            string folder = System.IO.Path.Combine(Environment.CurrentDirectory, "Drawings");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.Copy(drawing, System.IO.Path.Combine(folder, System.IO.Path.GetFileName(drawing)), true);
        }
    }
}
