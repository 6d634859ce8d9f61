using System;

namespace RenriLor
{
    /// <summary>
    /// An exception the trajectory viewer caught and reports instead of throwing.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
