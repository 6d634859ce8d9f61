using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Controls.ResourceGraph.data;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The resource graph reads a movement's kind as IsRapidMovement / IsEnergyOptimizationMovement()
    /// (the movement's <see cref="Movement.IsRapidMove"/> and <see cref="Movement.IsEnergyOptimized"/>).
    /// Kept in the main program so no other part's member of that name is hidden.
    /// </summary>
    internal static class MovementKindExtensions
    {
        extension(Movement _Movement)
        {
            internal bool IsRapidMovement
            {
                get { return _Movement.IsRapidMove; }
            }

            internal bool IsEnergyOptimizationMovement()
            {
                return _Movement.IsEnergyOptimized;
            }
        }

        extension(ResourceValue _Value)
        {
            /// <summary>A point without movement is drawn as rapid, as the chart styles a null movement.</summary>
            internal bool IsRapidMovement
            {
                get { return _Value.Movement == null || _Value.Movement.IsRapidMove; }
            }
        }
    }
}
