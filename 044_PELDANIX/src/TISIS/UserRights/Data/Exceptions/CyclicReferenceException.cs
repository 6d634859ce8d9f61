/*
 * Exception that carries only a caller-supplied message, with no extra data.
 */
using System;

namespace TISIS.UserRights.Data.Exceptions
{
    public class CyclicReferenceException : Exception
    {
        public CyclicReferenceException(string message) : base(message) { }
    }
}
