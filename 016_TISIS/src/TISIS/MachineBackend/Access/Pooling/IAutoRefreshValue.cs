namespace TISIS.MachineBackend.Access.Pooling
{
    /// <summary>
    /// Refresh returns a bool that tells the caller whether it succeeded.
    /// </summary>
    public interface IAutoRefreshValue
    {
        bool Refresh();

        /// <summary>
        /// True while the value takes part in the pooling.
        /// </summary>
        bool IsEnabled { get; }
    }
}
