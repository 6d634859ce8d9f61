// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Highlighting.Xshd (not served here): the parts
// import the namespace and use none of its types.
namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    internal static class NamespaceMarker
    {
    }
}
