namespace MeldeRix.Graphics.CameraAnimation {
    /// <summary>
    /// Default lengths for camera animation.
    /// </summary>
    public static class AnimationLength {
        /// <summary>
        /// No animation.
        /// </summary>
        public const int Immediate = 0;
        /// <summary>
        /// Fast animation length.
        /// </summary>
        public const int Fast = 300;
        /// <summary>
        /// Normal animation length.
        /// </summary>
        public const int Normal = 600;
        /// <summary>
        /// Slow animation length.
        /// </summary>
        public const int Slow = 900;
    }
}
