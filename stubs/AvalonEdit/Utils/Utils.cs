// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Utils (not served here): the parts import the
// namespace and use none of its types.
namespace ICSharpCode.AvalonEdit.Utils
{
    internal static class NamespaceMarker
    {
    }
}
