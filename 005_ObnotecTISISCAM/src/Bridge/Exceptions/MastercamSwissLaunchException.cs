using System;
using System.Runtime.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Exceptions
{
    /// <summary>
    /// Raised when the external CAM package fails to start. The constructors follow the standard
    /// Exception pattern.
    /// </summary>
    public class MastercamSwissLaunchException : Exception
    {
        public MastercamSwissLaunchException()
        {
        }

        public MastercamSwissLaunchException(string message) : base(message)
        {
        }

        public MastercamSwissLaunchException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor lets the exception cross remoting or serialization
        /// boundaries on .NET Framework.
        /// </summary>
        protected MastercamSwissLaunchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
