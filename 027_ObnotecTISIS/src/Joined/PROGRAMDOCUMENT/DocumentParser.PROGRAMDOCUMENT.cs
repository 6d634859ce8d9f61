// The parser a program document reparses its program with when synchronisation or
// partial calculation is switched (ProgramDocumentBase.SetMachine.cs): a full analysis of the document's ISO code.
using System;
using System.Threading.Tasks;

namespace Obnotec.TISIS.Document
{
    /// <summary>Options of a parse run.</summary>
    public class ParseOptions
    {
        public static readonly ParseOptions Default = new ParseOptions();

        /// <summary>Only the changed part of the program is parsed again.</summary>
        public bool Partial { get; set; }
    }

    /// <summary>Parses a document's program: runs the document's ISO analysis.</summary>
    public class DocumentParser : ProgramLineParser
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentParser(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Starts the analysis of the program; the task ends with it (a finished task when none is started).</summary>
        public Task ParseProgram(DocumentProgram _Program, ParseOptions _Options)
        {
            if (m_Document.DocumentAnalyzer == null || _Program == null)
                return Task.CompletedTask;
            Task analysis = m_Document.DocumentAnalyzer.AnalyzeIsoCodeAsync(m_Document.IsoAnalyzeID);
            return analysis ?? Task.CompletedTask;
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private DocumentParser m_Parser;

        /// <summary>The parser of the document's program.</summary>
        public DocumentParser Parser
        {
            get { return m_Parser ?? (m_Parser = new DocumentParser(this)); }
        }
    }
}
