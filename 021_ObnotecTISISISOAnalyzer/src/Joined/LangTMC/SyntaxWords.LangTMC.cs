// Throwing (target not determined): SyntaxWords.Word2879, Word2873, Word3165, Word9077, Word9080, Word9083, Word8338.
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Default texts of the G965 parameters, named by the resource id of the parameter (TMCISOLanguageBase.DecodeG965Function.cs). The
    /// resource of that id is the parameter's address, not its default, and the default texts are not part of the source.
    /// </summary>
    internal static class SyntaxWords
    {
        internal static string Word2879 { get { throw new System.NotSupportedException("SyntaxWords.Word2879: target not determined"); } }
        internal static string Word2873 { get { throw new System.NotSupportedException("SyntaxWords.Word2873: target not determined"); } }
        internal static string Word3165 { get { throw new System.NotSupportedException("SyntaxWords.Word3165: target not determined"); } }
        internal static string Word9077 { get { throw new System.NotSupportedException("SyntaxWords.Word9077: target not determined"); } }
        internal static string Word9080 { get { throw new System.NotSupportedException("SyntaxWords.Word9080: target not determined"); } }
        internal static string Word9083 { get { throw new System.NotSupportedException("SyntaxWords.Word9083: target not determined"); } }
        internal static string Word8338 { get { throw new System.NotSupportedException("SyntaxWords.Word8338: target not determined"); } }
    }
}
