using TISIS.Generator.Data;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
    /// <summary>
    /// The resource graph orders a generated position and plots it as X by its place on the time line,
    /// which it calls Position (the declared Time). Kept in the graph's namespace: the 2D plot reads
    /// Position on an axis position as its program position.
    /// </summary>
    internal static class PositionTimeExtensions
    {
        extension(PositionBase _Position)
        {
            internal double Position
            {
                get { return _Position.Time; }
            }
        }

        /// <summary>A spindle position as the graph reads it: the step that set it (its machine action) and the speed (the declared Value).</summary>
        extension(SpindlePosition _Position)
        {
            internal SpindlePositionSource Movement
            {
                get { return new SpindlePositionSource(_Position.MachineAction); }
            }

            internal double Speed
            {
                get { return _Position.Value; }
            }
        }
    }
}
