/*
 * Keeps analyzer state for one program document: the document, a lock object, the latest ISO
 * interpretation output and a suspend flag. The constructor sets up the lock, the flag and an
 * empty output, while the suspend and resume methods only rewrite the flag, which the
 * SuspendAnalyzer getter combines with editor selection.
 */
using System;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer;
using ISOTextEditor;
using TISIS.Keyboard.Common;
using System.Security.Principal;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.CommandsInstances;
using System.Windows;
using System.Windows.Threading;
using Obnotec.TISIS.Utilites;
using System.Windows.Controls;
using TISIS.TspkManager;
using Singletons;

namespace  Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        private bool timeCachesEnabled;
        private ProgramDocumentBase document;
        private int analyzeCounter;
        private int revisionCounter;
        protected object m_IsoAnalyzeLock;
        private Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral lastIsoOutput;
        private bool analyzerSuspended;
        private bool requireFullAnalysis;
        private const double tolerance = 0.1;
        private Guid analyzerId;

        public DocumentAnalyzer(ProgramDocumentBase _Document)
        {
            // Created first, so IsoAnalyzeLock never returns null once the object exists.
            this.m_IsoAnalyzeLock = new Object();
            this.Document = _Document;
            // Any nonzero resource value starts the analyzer suspended; zero leaves it running.
            this.analyzerSuspended = ResourceReader.ReadInt32(22320) != 0;
            // An empty result means LastIsoAnalyzerOutput is not null until something assigns it.
            this.LastIsoAnalyzerOutput = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral();
        }

        public bool GenerateTimeCaches
        {
            get
            {
                return timeCachesEnabled;
            }
            set
            {
                timeCachesEnabled = value;
            }
        }

        public ProgramDocumentBase Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        public object IsoAnalyzeLock
        {
            get
            {
                return m_IsoAnalyzeLock;
            }
        }

        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral LastIsoAnalyzerOutput
        {
            get
            {
                return lastIsoOutput;
            }
            set
            {
                lastIsoOutput = value;
            }
        }

        /// <summary>
        /// If "True", application suppress analyzer
        /// </summary>
        public bool SuspendAnalyzer
        {
            get
            {
                // While the flag is clear, the result is true if any editor in
                // Document.UIRoot.ProgramEditors reports this document as selected, and false if
                // none does or the list is empty.
                if (!analyzerSuspended)
                {
                    return System.Linq.Enumerable.FirstOrDefault(Document.UIRoot.ProgramEditors, i => i.UIRoot.IsDocumentSelected(this.Document)) != null;
                }
                else
                    return ResourceReader.ReadInt32(21672) != 0;
            }
        }

        /// <summary>
        /// Only overwrites the flag from a resource value, where nonzero means suspended; the lock
        /// and the stored output are left as they are.
        /// </summary>
        public void SuspendAnalyzerIso()
        {
            analyzerSuspended = ResourceReader.ReadInt32(21676) != 0;
        }
        /// <summary>
        /// The resulting state depends on the resource value read here, not on a fixed false.
        /// </summary>
        public void ResumeAnalyzerIso()
        {
            analyzerSuspended = ResourceReader.ReadInt32(21680) != 0;
        }
    }
}
