using System;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// The block may not be accessed that way.
    /// </summary>
    public class InvalidAccessException : Exception
    {
        public InvalidAccessException() : base("The block does not allow this access.")
        {
        }
    }
}
