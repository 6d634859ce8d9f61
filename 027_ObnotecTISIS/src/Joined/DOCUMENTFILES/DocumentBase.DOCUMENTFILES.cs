// The helpers DocumentBase and its documents call: the debug event registry
// (Debug.EventDebugger), the recent folders (Directory.AddToMRU), the editor naming
// (Editor.SetFilename), the backup count and the save bracket (ReinitializeDocumentData /
// FinalizeSaveData). Nested private, so they hide nothing outside DocumentBase.
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>Number of backup copies kept when a document is saved over its file.</summary>
        public int BackupMaxNumber
        {
            get { return m_BackupMaxNumber; }
            set { m_BackupMaxNumber = value; OnPropertyChanged("BackupMaxNumber"); }
        }

        private int m_BackupMaxNumber = 5;

        /// <summary>Start of a save: the file watcher is paused so our own write is not reported as an outside change.</summary>
        protected void ReinitializeDocumentData()
        {
            SuspendFileWatcher();
        }

        /// <summary>End of a save: the file watcher resumes from the file's new write time.</summary>
        protected void FinalizeSaveData()
        {
            ResumeFileWatcher();
        }

        private static class Debug
        {
            /// <summary>Registry of the live debug events (key -> description), e.g. one per open document.</summary>
            public sealed class EventDebugger
            {
                public enum EnumDebugLevel
                {
                    LEVEL_IMMEDIATE = 0,
                }

                private static readonly EventDebugger s_Instance = new EventDebugger();
                private readonly Dictionary<string, string> m_Events = new Dictionary<string, string>();

                public static EventDebugger Instance
                {
                    get { return s_Instance; }
                }

                public void RegisterNewEvent(string _Key, string _Description, EnumDebugLevel _Level)
                {
                    lock (m_Events)
                    {
                        m_Events[_Key] = _Description;
                    }
                    if (_Level == EnumDebugLevel.LEVEL_IMMEDIATE)
                    {
                        System.Diagnostics.Debug.WriteLine(_Key + " : " + _Description);
                    }
                }

                public void UnregisterEvent(string _Key)
                {
                    lock (m_Events)
                    {
                        m_Events.Remove(_Key);
                    }
                }
            }
        }

        private static class Directory
        {
            /// <summary>Records a folder in the recent list of the main view model's MRU store.</summary>
            public static void AddToMRU(string _Folder)
            {
                global::Obnotec.TISIS.MainViewModel l_MainViewModel = DocumentHost.MainViewModel;
                if (l_MainViewModel != null && l_MainViewModel.MRUStore != null && !string.IsNullOrEmpty(_Folder))
                {
                    l_MainViewModel.MRUStore.AddFile(_Folder);
                }
            }
        }

        private static class Editor
        {
            /// <summary>Names the document after the file it is saved to.</summary>
            public static void SetFilename(DocumentBase _Document, string _FileName)
            {
                _Document.FileName = _FileName;
            }
        }
    }
}
