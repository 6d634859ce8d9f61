// Stand-in for the common resource value that tells whether the back spindle cleaning is the combined
// one (read by the G945 assistant). Its value is not part of the source, so the read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Common.Properties
{
    internal static partial class Resources
    {
        internal static int ISFORCOMBINEDCLEANING => throw new NotSupportedException("Resource ISFORCOMBINEDCLEANING is not available.");
    }
}
