/*
 * Carries a parse tree together with a read-only view of its syntax errors, for use inside the
 * assembly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Antlr4.Runtime.Tree;
using ExpressionInterpreter.Exceptions;

namespace ExpressionInterpreter.Results
{
  internal readonly struct ExpressionParseResult
  {
    public ExpressionParseResult(IParseTree _Tree, IList<SyntaxError> _Errors)
    {
      Tree   = _Tree;
      // Wraps rather than copies _Errors, and a null list throws.
      Errors = new ReadOnlyCollection<SyntaxError>(_Errors);
    }

    public IParseTree               Tree   { get; }
    public IReadOnlyCollection<SyntaxError> Errors { get; }
  }
}
