// Names the document analyzer's critical path (DocumentAnalyzer.ComputeCriticalPath), its result
// handling (DocumentAnalyzer.AnalysisContext) and its suspension test (DocumentAnalyzer.cs) use.
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The analysed document as the list of its editors.</summary>
        protected EditorsDocumentView EditorsDocument => new EditorsDocumentView(Document);

        /// <summary>
        /// Applies the active extended options to the analysis output. Which option changes which part
        /// of an analysis is not in the sources: it throws.
        /// </summary>
        internal void ApplyExtendedOption(ISOAnalyzerOutput _AnalyzerOutput)
        {
            throw new NotSupportedException("The rules the extended options apply to an analysis are not in the sources.");
        }

        /// <summary>The analysed document as the list of its editors.</summary>
        protected sealed class EditorsDocumentView
        {
            private readonly ProgramDocumentBase m_Document;

            public EditorsDocumentView(ProgramDocumentBase _Document)
            {
                m_Document = _Document;
            }

            /// <summary>The manager of the document's editor list.</summary>
            public EditorsListManager ListManager => new EditorsListManager(m_Document);
        }

        /// <summary>The manager of a document's editor list.</summary>
        protected sealed class EditorsListManager
        {
            private readonly ProgramDocumentBase m_Document;

            public EditorsListManager(ProgramDocumentBase _Document)
            {
                m_Document = _Document;
            }

            /// <summary>The editors of the document (none when it has no selected program).</summary>
            public IEnumerable<ProgramEditor> ListManager => (IEnumerable<ProgramEditor>)m_Document?.ProgramEditors ?? new List<ProgramEditor>();
        }
    }

    internal static class DocumentAnalyzerNames
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The root of the application's views: the main view model.</summary>
            public MainViewModel UIRoot => MainViewModel.Instance;

            /// <summary>The tool manager of the open document that shows the editor (null when none does).</summary>
            public DocumentToolManager ToolManager
            {
                get
                {
                    MainViewModel mainViewModel = MainViewModel.Instance;
                    if (mainViewModel == null || mainViewModel.Documents == null || _Editor == null)
                    {
                        return null;
                    }
                    ProgramDocumentBase document = mainViewModel.Documents.OfType<ProgramDocumentBase>()
                        .FirstOrDefault(_Document => _Document.ProgramEditors != null && _Document.ProgramEditors.Contains(_Editor));
                    return document?.ToolManager;
                }
            }
        }

        extension(Obnotec.DNCLib.Part.Data.Program _Program)
        {
            /// <summary>
            /// Simulates the program (with its CAM machining when asked) before it is analysed. What the
            /// simulation computes and writes into the program is not in the sources: it throws.
            /// </summary>
            public void Simulate(bool _IsCamMachiningIncluded)
            {
                throw new NotSupportedException("The simulation of a program before its analysis is not in the sources.");
            }
        }

        extension(DocumentToolManager _ToolManager)
        {
            /// <summary>The tool catalogs of the document's part (none without a part).</summary>
            public IEnumerable<Obnotec.DNCLib.Part.Data.ToolCatalog> ToolCatalogs =>
                (IEnumerable<Obnotec.DNCLib.Part.Data.ToolCatalog>)_ToolManager?.Document?.Part?.ToolCatalogs ?? new List<Obnotec.DNCLib.Part.Data.ToolCatalog>();
        }

        extension(MainViewModel _MainViewModel)
        {
            /// <summary>True when the document is the application's current document.</summary>
            public bool IsDocumentSelected(ProgramDocumentBase _Document)
            {
                return _Document != null && _MainViewModel != null && ReferenceEquals(_MainViewModel.CurrentDocument, _Document);
            }
        }
    }
}
