/*
 * Reports whether an expression's syntax is valid: IsValid is true exactly when the error list
 * passed in is empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ExpressionInterpreter.Exceptions;

namespace ExpressionInterpreter.Results
{
  public readonly struct ExpressionSyntaxResult
  {
    public ExpressionSyntaxResult(IList<SyntaxError> _Errors)
    {
      Errors = new ReadOnlyCollection<SyntaxError>(_Errors);
    }

    public bool IsValid => Errors.Count == 0;

    public IReadOnlyCollection<SyntaxError> Errors { get; }
  }
}
