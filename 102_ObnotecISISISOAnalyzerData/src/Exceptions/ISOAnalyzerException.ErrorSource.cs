namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    /// <summary>A span of the analyzed text: start index and length.</summary>
    public class ISOAnalyzerCodeSpan
    {
        public ISOAnalyzerCodeSpan(int _Index, int _Length)
        {
            Index = _Index;
            Length = _Length;
        }

        public int Index { get; private set; }

        public int Length { get; private set; }
    }

    /// <summary>
    /// The command an analyzer error stands on, as the operation dialog's tooltips read it: the
    /// command's address (CommandCode) and, for an address with a value, the value
    /// (ComposedCommandCode).
    /// </summary>
    public class ISOAnalyzerErrorSource
    {
        public ISOAnalyzerErrorSource(Tokens.CodeElement _CodeElement)
        {
            CodeElement = _CodeElement;
        }

        public Tokens.CodeElement CodeElement { get; private set; }

        public ISOAnalyzerCodeSpan CommandCode
        {
            get
            {
                if (CodeElement.Key != null)
                    return new ISOAnalyzerCodeSpan(CodeElement.Key.Offset, CodeElement.Key.Length);
                if (CodeElement.Block != null)
                    return new ISOAnalyzerCodeSpan(CodeElement.Block.StartOffset, CodeElement.Block.Length);
                return new ISOAnalyzerCodeSpan(0, 0);
            }
        }

        public ISOAnalyzerCodeSpan ComposedCommandCode
        {
            get
            {
                if (CodeElement.Value == null)
                    return null;
                return new ISOAnalyzerCodeSpan(CodeElement.Value.Offset, CodeElement.Value.Length);
            }
        }
    }

    /// <summary>A range of a CAD error: start and end index in the text.</summary>
    public class ISOAnalyzerCADError
    {
        public ISOAnalyzerCADError(int _Index, int _EndIndex)
        {
            Index = _Index;
            EndIndex = _EndIndex;
        }

        public int Index { get; private set; }

        public int EndIndex { get; private set; }
    }

    public abstract partial class ISOAnalyzerException
    {
        /// <summary>The command the error stands on (null when the error has no code element).</summary>
        public new ISOAnalyzerErrorSource Source
        {
            get { return CodeElement == null ? null : new ISOAnalyzerErrorSource(CodeElement); }
        }

        /// <summary>Range of the error in CAD-generated code, when the error comes from it.</summary>
        public ISOAnalyzerCADError CADError { get; set; }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    public abstract partial class ISOAnalyzerException
    {
        /// <summary>The error's text key, as the tooltips localize it (<see cref="System.Exception.Message"/>).</summary>
        public string Description => Message;

        /// <summary>Extra text shown after the description of an error; null when there is none.</summary>
        public string Details { get; set; }
    }
}
