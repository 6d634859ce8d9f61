using System.Collections.ObjectModel;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions
{
    /// <summary>
    /// The languages attach the code elements and the blocks a syntax error is about through the lists CodeElements and
    /// BlockCodeElements; the element (or block) added last is also the one the exception reports
    /// (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>, <see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).
    /// </summary>
    public partial class SyntaxException
    {
        private ReportedList<CodeElement> codeElements;
        private ReportedList<Block> blockCodeElements;

        /// <summary>The code elements the error is about.</summary>
        public Collection<CodeElement> CodeElements
        {
            get { return this.codeElements ?? (this.codeElements = new ReportedList<CodeElement>(_Element => this.CodeElement = _Element)); }
        }

        /// <summary>The blocks the error is about.</summary>
        public Collection<Block> BlockCodeElements
        {
            get { return this.blockCodeElements ?? (this.blockCodeElements = new ReportedList<Block>(_Block => this.Block = _Block)); }
        }

        /// <summary>The element the error is about (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement Expression
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>The values of the message.</summary>
        public object[] Arguments { get; set; }

        /// <summary>The block the error is about (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
        public Block CodeLine
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary>The element the error is about.</summary>
        public void AddExceptionInformation(CodeElement _Element) { this.CodeElement = _Element; }

        /// <summary>The token the error is about (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Token"/>).</summary>
        public void AddToken(Token _Token) { this.Token = _Token; }

        /// <summary>A list that hands each item added to the exception's reported element.</summary>
        private sealed class ReportedList<T> : Collection<T>
        {
            private readonly System.Action<T> report;

            internal ReportedList(System.Action<T> _Report)
            {
                this.report = _Report;
            }

            protected override void InsertItem(int _Index, T _Item)
            {
                base.InsertItem(_Index, _Item);
                this.report(_Item);
            }
        }
    }
}
