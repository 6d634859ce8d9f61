/*
 * Exception carrying a message plus the user it concerns, exposed through the settable User
 * property.
 */
using System;

using TISIS.UserRights.Data.Users;

namespace TISIS.UserRights.Data.Exceptions
{
    public class UserNameAlreadyExists : Exception
    {
        public UserNameAlreadyExists(string message, PELDANIXUser user) : base(message)
            => User = user;

        public PELDANIXUser User { get; set; }
    }
}
