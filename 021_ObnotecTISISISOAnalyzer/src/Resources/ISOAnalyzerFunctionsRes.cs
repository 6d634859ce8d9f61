// Stand-in for the analyzer's resource strings (Functions/Resources/ISOAnalyzerFunctionsRes.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class ISOAnalyzerFunctionsRes
    {
    }
}
