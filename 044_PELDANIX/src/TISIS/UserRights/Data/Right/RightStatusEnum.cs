namespace TISIS.UserRights.Data.Right
{
    /// <summary>
    /// Three-state status, so a right can be left unset rather than forced to allowed or refused.
    /// </summary>
    public enum RightStatusEnum
    {
        Allowed,
        Refused,
        NotSet,
        /// <summary>
        /// Names used by the rights manager and the serializer.
        /// </summary>
        Allow = Allowed,
        Deny = Refused,
        Denied = Refused,
        Unknown = NotSet,
        InheritRight = NotSet,
        VISIBLE = Allowed,
        HIDDEN = Refused,
        DISABLE = NotSet
    }
}
