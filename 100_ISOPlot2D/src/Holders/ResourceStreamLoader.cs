using System;
using System.IO;

namespace Holders
{
    /// <summary>
    /// Stands in for the loader of the embedded blocks that the readers use. Neither the blocks nor
    /// their decoding are in the code, so loading throws.
    /// </summary>
    internal static class ResourceStreamLoader
    {
        internal static byte[] Load(long _Key, Stream _Stream)
        {
            throw new NotSupportedException("The embedded data of ISOPlot2D is not available.");
        }
    }
}
