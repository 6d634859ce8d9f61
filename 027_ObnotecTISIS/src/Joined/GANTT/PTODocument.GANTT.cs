namespace Obnotec.TISIS.Document
{
    using System;
    using Obnotec.TISIS.Document.DocumentFeatures;

    // The names under which the succession checker reads the PTO document.
    public partial class PTODocument
    {
        /// <summary>The document's analyzer (<see cref="InterpreterFeature"/>).</summary>
        public PTODocumentAnalyzer Document => InterpreterFeature;

        /// <summary>True while the succession checker analyzes the document's programs.</summary>
        public bool IsBeingAnalyzed { get; set; }

        /// <summary>When the succession checker's last analysis started.</summary>
        public DateTime AnalysisStartTime { get; set; }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The lock the analysis runs under (<see cref="IsoAnalyzeLock"/>).</summary>
        public object SyncRoot => IsoAnalyzeLock;
    }
}
