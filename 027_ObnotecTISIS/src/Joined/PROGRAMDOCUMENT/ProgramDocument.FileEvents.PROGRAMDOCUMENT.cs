// The program document's file watcher set-up, open event and post-processing list.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.Document.DocumentFeatures;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private readonly List<DocumentPostProcessing> m_PostProcessingFeatures = new List<DocumentPostProcessing>();

        /// <summary>The post-processing features registered on the document.</summary>
        public List<DocumentPostProcessing> PostProcessingFeatures
        {
            get { return m_PostProcessingFeatures; }
        }
    }

    public partial class ProgramDocument
    {
        private bool m_FileWatcherStarted;

        /// <summary>Raised once a file was opened into the document.</summary>
        public event EventHandler FileOpened;

        /// <summary>
        /// Starts the document's file watcher on first use and takes the file's current write time as
        /// the baseline, so the application's own write is not reported as an external change.
        /// </summary>
        public void SetupFileWatcher()
        {
            if (!m_FileWatcherStarted)
            {
                m_FileWatcherStarted = true;
                InitializeFileWatcher();
            }

            ResumeFileWatcher();
        }

        /// <summary>Sends the file open event of the document.</summary>
        public void ExecuteFileOpenEvent()
        {
            EventHandler handler = FileOpened;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
