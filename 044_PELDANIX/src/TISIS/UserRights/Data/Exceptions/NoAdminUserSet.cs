/*
 * Plain exception type whose only content is the message passed in.
 */
using System;

namespace TISIS.UserRights.Data.Exceptions
{
    public class NoAdminUserSet : Exception
    {
        public NoAdminUserSet(string message) : base(message) { }
    }
}
