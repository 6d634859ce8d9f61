/*
 * Exception for a machine of a given EnumMachineSubtype that cannot be found; the subtype
 * constructor builds the message from the subtype and keeps it for handlers to read.
 */
using System;
using System.Runtime.Serialization;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.CAM.Bridge.Exceptions
{
    public class MachineNotFoundException : Exception
    {
        public MachineNotFoundException()
        {
        }

        /// <summary>
        /// Chains to the message constructor first, so subtype X gives the message "Unable to find
        /// machine [X]"; the subtype is then stored.
        /// </summary>
        public MachineNotFoundException(EnumMachineSubtype _MachineSubtype)
            : this(String.Format("Unable to find machine [{0}]", _MachineSubtype))
        {
            MachineSubtype = _MachineSubtype;
        }

        public MachineNotFoundException(string message)
            : base(message)
        {
        }

        public MachineNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected MachineNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region Properties

        /// <summary>
        /// The other constructors leave this at the enum's default value.
        /// </summary>
        public EnumMachineSubtype MachineSubtype { get; set; }

        #endregion
    }
}
