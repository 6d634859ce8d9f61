using System;

namespace MeldeRix
{
    /// <summary>
    /// Raised by the wrapper when a call into the kernel cannot be carried out (unknown types,
    /// invalid indices, failed kernel calls).
    /// </summary>
    [Serializable]
    public class InteropException : Exception
    {
        public InteropException(string message)
            : base(message)
        {
        }
    }
}
