using System;

namespace ThreadLeakDetection
{
    /// <summary>
    /// One detector per process; DisposeChainOf is the event that items listen to.
    /// </summary>
    internal sealed class ThreadLeakDetector
    {
        private static readonly ThreadLeakDetector _Instance = new ThreadLeakDetector();

        public static ThreadLeakDetector Instance
        {
            get { return _Instance; }
        }

        public event EventHandler DisposeChainOf;
    }
}
