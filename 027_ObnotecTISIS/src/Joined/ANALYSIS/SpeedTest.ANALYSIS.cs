// The speed test (DocumentAnalyzer.TestLimitUsedSpeedMaximal, TestLimitUsedSpeedMaximal) asks whether a
// generated path is engaged in the material.
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class Util
    {
        /// <summary>True when the path's engagement in the material is the one asked (false without a path).</summary>
        public static bool IsEngaged(GeneratorPath _Path, bool _Engaged)
        {
            return _Path != null && _Path.IsEngaged == _Engaged;
        }
    }
}
