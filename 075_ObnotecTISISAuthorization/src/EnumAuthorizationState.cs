namespace Obnotec.TISIS.Authorization
{
    /// <summary>
    /// Defines values of authorization state.
    /// </summary>
    public enum EnumAuthorizationState
    {
        /// <summary>
        /// Granted is the only state the visibility extension treats as permitted when not
        /// inverted.
        /// </summary>
        Granted,

        Denied,

        Inherited
    }
}
