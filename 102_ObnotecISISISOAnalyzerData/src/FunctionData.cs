using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Base of the settings a function keeps per channel from one block to the next (tapping,
    /// threading, transpolation...). The interpreter stores them by type and clones them with its
    /// channel data, so every kind supplies its own Clone.
    /// </summary>
    public abstract class FunctionData : ICloneable
    {
        /// <summary>
        /// Free text describing the settings.
        /// </summary>
        public string Description { get; set; }

        public abstract object Clone();
    }
}
