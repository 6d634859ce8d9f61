namespace App.Holders {
    using System;
    
    
    /// <summary>
    /// Stands in for the decoder of the embedded blocks that the readers load. Neither the blocks
    /// nor their decoding are in the code, so loading throws.
    /// </summary>
    internal static class c5a044d32db7a5b92037f9283928f0d45 {
        
        internal static byte[] cfe45e8d45ed531b5a642ffd974f946ec(long key, System.IO.Stream stream) {
            throw new NotSupportedException("The embedded data of TISIS.Generator is not available.");
        }
    }
}
