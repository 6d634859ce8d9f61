/*
 * Signals a request for a new complex operation; it carries no data.
 */
using System;
using ISOTextEditor.Data;

namespace ISOTextEditor.Events
{
    public class NewComplexOperationRequestEventArgs : EventArgs
    {
        public NewComplexOperationRequestEventArgs()
        { }
    }
}
