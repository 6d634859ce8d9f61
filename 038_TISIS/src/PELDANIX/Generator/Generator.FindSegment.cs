/*
 * Picks one axis segment out of a movement, either by axis name or by direction, trying a stricter
 * match before a looser one. Both lookups return null when no segment matches.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace PELDANIX.Generator
{
    public partial class Generator
    {

        #region Private methods

        private AxisSegment FindSegmentByName(Movement movement, string name)
        {
            // An exact, case-sensitive match wins; only if none exists does the case-insensitive
            // pass run, so a name "x" finds an axis named "X" on the second pass.
            var axisSegment = movement.AxisMovement
                .FirstOrDefault(x => x.AxisDirection.Axis.Name == name)
                              ?? movement.AxisMovement
                                  .FirstOrDefault(x =>
                                      string.Equals(x.AxisDirection.Axis.Name, name, StringComparison.OrdinalIgnoreCase));

            if (axisSegment == null) return null;

            return axisSegment;
        }

        private AxisSegment FindSegmentByDirection(Movement movement, EnumAxisDirection direction)
        {
            // A segment on a Linear_X axis with this direction is preferred; otherwise the first
            // segment with the direction on any axis is taken.
            var axisSegment = movement.AxisMovement
                .FirstOrDefault(x => x.AxisDirection.Axis.Type == EnumMachineAxisType.Linear_X
                                     && x.AxisDirection.Direction == direction)
                              ?? movement.AxisMovement
                                  .FirstOrDefault(x =>
                                      x.AxisDirection.Direction == direction);

            if (axisSegment == null) return null;

            return axisSegment;
        }
        #endregion

    }
}
