namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    /// <summary>
    /// camera calibration status
    /// </summary>
    public enum EnumCalibrationState
    {
        /// <summary>
        /// The initial condition
        /// </summary>
        NoState = 0,

        /// <summary>
        /// The reference state
        /// </summary>
        ReferenceState = 1,

        /// <summary>
        /// The first cut state.
        /// </summary>
        FirstPointSetState = 2,

        /// <summary>
        /// The second cut state.
        /// </summary>
        SecondPointSetSate = 4,
    }
}
