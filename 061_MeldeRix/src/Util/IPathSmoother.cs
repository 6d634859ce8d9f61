using System.Drawing;

namespace MeldeRix.Util {
    /// <summary>
    /// A pathsmoother smoothes a current path of touch input, described by several points.
    /// </summary>
    public interface IPathSmoother {
        /// <summary>
        /// Number of current smoothed paths.
        /// </summary>
        int PathCount { get; }
        /// <summary>
        /// Total number of incoming points used to create the smoothed path.
        /// </summary>
        int PointCount { get; }
        /// <summary>
        /// Adds incoming point.
        /// </summary>
        /// <param name="pos">Point used to adjust the smoothness of the path.</param>
        bool PutPosition(Point pos);
        /// <summary>
        /// Resets path.
        /// </summary>
        void Reset();
        /// <summary>
        /// Gets smoothed point at given index.
        /// </summary>
        /// <param name="index">Smoothed path index.</param>
        /// <returns>Smoothed point.</returns>
        Point GetPosition(int index);
        /// <summary>
        /// Draws the path in the internal OpenGL scene.
        /// </summary>
        void DrawPath(Color color);
    }
}
