/*
 * An immutable record of one syntax error, holding its column within the line and a message text.
 */
namespace ExpressionInterpreter.Exceptions
{
  public class SyntaxError
  {
    public SyntaxError(int _CharPositionLine, string _Message)
    {
      CharPositionInLine = _CharPositionLine;
      Message            = _Message;
    }

    public int CharPositionInLine { get; }
    public string Message            { get; }

    /// <summary>
    /// Same as CharPositionInLine.
    /// </summary>
    public int Position => CharPositionInLine;
  }
}
