using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Stands in for the language's resource texts (ResourcesTexts.Resources): the keys of the tables of the 8065 control
    /// family are packed resource strings that are not in the source, so reading one throws.
    /// </summary>
    internal static class ResourcesTexts
    {
        internal static class Resources
        {
            internal static string COMMON8065 { get { throw new NotSupportedException("Resource COMMON8065 is not available."); } }
            internal static string COMMON8065UP { get { throw new NotSupportedException("Resource COMMON8065UP is not available."); } }
        }
    }
}
