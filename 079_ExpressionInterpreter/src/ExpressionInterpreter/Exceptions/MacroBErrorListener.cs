/*
 * Collects ANTLR syntax errors as SyntaxError records instead of writing them to the output, so a
 * caller can read them after parsing and clear them before reusing the listener.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Antlr4.Runtime;

namespace ExpressionInterpreter.Exceptions
{
  internal class MacroBErrorListener<T> : IAntlrErrorListener<T>
  {
    private readonly List<SyntaxError> m_Errors;
    public MacroBErrorListener()
    {
      m_Errors = new List<SyntaxError>();
    }

    public void Clear() => m_Errors.Clear();

    /// <summary>
    /// Wraps the live list rather than copying it, so the view also shows later errors and is
    /// emptied by Clear.
    /// </summary>
    public IReadOnlyList<SyntaxError> Errors => new ReadOnlyCollection<SyntaxError>(m_Errors);

    public void SyntaxError(TextWriter            _Output,
                            IRecognizer           _Recognizer,
                            T                     _OffendingSymbol,
                            int                   _Line,
                            int                   _CharPositionInLine,
                            string                _Msg,
                            RecognitionException  _E)
    {
      string inputStream;

      // Errors at a token take their text from that token's input stream, and other errors take it
      // from the exception's input stream.
      if(_OffendingSymbol is IToken refToken)
      {
        inputStream = refToken.InputStream.ToString();
      }
      else
      {
        inputStream = _E.InputStream.ToString();
      }

      // Each record keeps the column and that input text as its Message.
      m_Errors.Add(new SyntaxError(_CharPositionInLine, inputStream));
    }
  }
}
