namespace TISIS.UserRights.Data.Right
{
    /// <summary>
    /// Three-state status, so a right can be left unset rather than forced to allowed or refused.
    /// </summary>
    public enum RightStatusEnum
    {
        Allowed,
        Refused,
        NotSet
    }
}
