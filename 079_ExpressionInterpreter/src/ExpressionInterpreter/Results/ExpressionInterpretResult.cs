/*
 * Pairs an interpreted value of type T with its syntax errors, and Result and GetValue both return
 * Value. Errors wraps the list passed in, so later changes to that list show through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ExpressionInterpreter.Exceptions;

namespace ExpressionInterpreter.Results
{
  public readonly struct ExpressionInterpretResult<T>
  {
    public ExpressionInterpretResult(IList<SyntaxError> _Errors, T _Value)
    {
      Value  = _Value;
      // A null error list makes the ReadOnlyCollection constructor throw ArgumentNullException.
      Errors = new ReadOnlyCollection<SyntaxError>(_Errors);
    }

    public T                                  Value  { get; }
    public IReadOnlyCollection<SyntaxError> Errors { get; }

    /// <summary>
    /// Same as Value.
    /// </summary>
    public T Result => Value;

    public T GetValue() => Value;
  }
}
