namespace ISOPlot2D
{
    /// <summary>
    /// Represent the state of the player.
    /// </summary>
    public enum PlayerState {
        /// <summary>
        /// Unassigned members number from zero, so default(PlayerState) is Play.
        /// </summary>
        Play,
        StepByStep,
        Pause,
        Stop
    }
}
