namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    /// <summary>A span of the program text: its start offset and length.</summary>
    public class ISOAnalyzerSegment
    {
        public ISOAnalyzerSegment(int _Offset, int _Length)
        {
            Offset = _Offset;
            Length = _Length;
        }

        public int Offset { get; private set; }

        public int Length { get; private set; }
    }

    /// <summary>
    /// The main program's error list reads the text span an exception points at as Segment: the
    /// span of its token, else of its block, else an empty span at the start; its message, values
    /// and block under the names the error list uses.
    /// </summary>
    public abstract partial class ISOAnalyzerException
    {
        public ISOAnalyzerSegment Segment
        {
            get
            {
                if (Token != null)
                    return new ISOAnalyzerSegment(Token.Offset, Token.Length);
                if (Block != null)
                    return new ISOAnalyzerSegment(Block.StartOffset, Block.Length);
                return new ISOAnalyzerSegment(0, 0);
            }
        }

        /// <summary>The message of the exception (<see cref="System.Exception.Message"/>).</summary>
        public string ErrorMessage
        {
            get { return Message; }
        }

        /// <summary>The values formatted into the message (<see cref="Values"/>).</summary>
        public object[] Parameters
        {
            get { return Values; }
        }

        /// <summary>The block the exception points at (<see cref="Block"/>), null when none.</summary>
        public Tokens.Block BlokPosition
        {
            get { return Block; }
        }
    }
}
