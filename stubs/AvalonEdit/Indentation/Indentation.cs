// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Indentation (not served here).
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Indentation
{
    /// <summary>Indents lines when a line break is typed or lines are reindented.</summary>
    public interface IIndentationStrategy
    {
    }
}
