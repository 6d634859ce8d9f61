using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Tokenizer
{
    /// <summary>
    /// The tokenizer names the parts of the token model (Obnotec.ISIS.ISOAnalyzer.Data.Tokens) and of
    /// the step it reads by other names than the model declares; these join each name to the
    /// declared member.
    /// </summary>
    internal static class TokenizerNames
    {
        extension(CodeElement _Element)
        {
            /// <summary>Block the element belongs to (<see cref="CodeElement.Block"/>).</summary>
            internal Block ParentBlock
            {
                get { return _Element.Block; }
                set { _Element.Block = value; }
            }

            /// <summary>Kind of the element (<see cref="CodeElement.Type"/>).</summary>
            internal EnumCodeElementType EnumCodeElementType
            {
                get { return _Element.Type; }
                set { _Element.Type = value; }
            }

            /// <summary>Address part of the element (<see cref="CodeElement.Key"/>).</summary>
            internal Token ShortDesc
            {
                get { return _Element.Key; }
            }

            /// <summary>Value part of the element (<see cref="CodeElement.Value"/>).</summary>
            internal Token text
            {
                get { return _Element.Value; }
            }
        }

        extension(Token _Token)
        {
            /// <summary>Text of the token (<see cref="Token.Value"/>).</summary>
            internal string Text
            {
                get { return _Token.Value; }
                set { _Token.Value = value; }
            }

            /// <summary>Position of the token in the whole program text (<see cref="Token.Offset"/>).</summary>
            internal int AbsoluteStart
            {
                get { return _Token.Offset; }
                set { _Token.Offset = value; }
            }

            /// <summary>Kind of the token (<see cref="Token.Type"/>).</summary>
            internal EnumTokenType EnumTokenType
            {
                get { return _Token.Type; }
                set { _Token.Type = value; }
            }
        }

        extension(Block _Block)
        {
            /// <summary>Line number of the block in the program (<see cref="Block.Line"/>).</summary>
            internal int StartLineNumber
            {
                get { return _Block.Line; }
                set { _Block.Line = value; }
            }

            /// <summary>Position of the block in the whole program text (<see cref="Block.StartOffset"/>).</summary>
            internal int StartTextAbsolutePosition
            {
                get { return _Block.StartOffset; }
                set { _Block.StartOffset = value; }
            }
        }

        extension(ISOSynchroStep _Step)
        {
            /// <summary>First program line of the step (<see cref="ISOSynchroStep.FirstLine"/>).</summary>
            internal int LineIni
            {
                get { return _Step.FirstLine; }
            }

            /// <summary>Position of the step in the whole program text (<see cref="ISOSynchroStep.StartOffset"/>).</summary>
            internal int SeqIni
            {
                get { return _Step.StartOffset; }
            }

            /// <summary>ISO text of the step (<see cref="ISOSynchroStep.ISOCode"/>).</summary>
            internal string CurrentStep
            {
                get { return _Step.ISOCode; }
            }
        }
    }
}
