using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The exporter names the spindle of a spindle indexing (SpindleIndexing.Spindle) by another name than it declares.
    /// </summary>
    internal static class SpindleIndexingNames
    {
        extension(SpindleIndexing _Function)
        {
            /// <summary><see cref="Spindle"/> under the name the functions use.</summary>
            internal string SpindleName
            {
                get { return _Function.Spindle; }
                set { _Function.Spindle = value; }
            }
        }
    }
}
