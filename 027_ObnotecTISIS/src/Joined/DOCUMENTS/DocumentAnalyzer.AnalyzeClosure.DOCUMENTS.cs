using System;
using System.Windows.Threading;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>
        /// State of one document update after an analysis (<see cref="AnalyzeClosure.ApplyDocumentUpdate"/>
        /// runs on it): the analyzer, the identifier of the analysed document state and the dispatcher
        /// the update is posted to.
        /// </summary>
        private sealed partial class AnalyzeClosure
        {
            public DocumentAnalyzer Analyzer;

            public Guid DocumentId;

            public Dispatcher Dispatcher;
        }
    }
}
