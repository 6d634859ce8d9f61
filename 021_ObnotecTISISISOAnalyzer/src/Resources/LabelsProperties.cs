// Stand-in for the analyzer's resource strings (Resources/Labels/Properties.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources.Labels
{
    internal static class Properties
    {
    }
}
