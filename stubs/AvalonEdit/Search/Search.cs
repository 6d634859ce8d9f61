// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Search (not served here): the parts import the
// namespace and use none of its types.
namespace ICSharpCode.AvalonEdit.Search
{
    internal static class NamespaceMarker
    {
    }
}
