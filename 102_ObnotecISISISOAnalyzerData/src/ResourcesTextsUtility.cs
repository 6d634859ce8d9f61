// Stand-in for the reader of the resource texts that hold the function data defaults. Those
// texts are not part of the source, so every read throws NotSupportedException.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Global;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    internal static class ResourcesTextsUtility
    {
        public static int GetInteger(TextKeys _Key)
        {
            throw new NotSupportedException("Resource text " + _Key + " is not available.");
        }

        public static double GetDouble(TextKeys _Key)
        {
            throw new NotSupportedException("Resource text " + _Key + " is not available.");
        }
    }
}
