/*
 * Builds one interpolated point of a movement for the trajectory computation. For each axis family
 * found in the current path (X, Z, Y) it stores a per-axis result whose feed rate is a component
 * of center scaled by a factor read through EmbeddedDataReader. It then stamps the point with a
 * time derived from a caller-owned step counter. When the movement carries a rotation matrix, it
 * also rotates the X, Y and G feeds through that matrix and copies each plain axis's end
 * coordinates into its current ones. The point is both appended to the caller's list and returned,
 * and the ref counter is advanced on each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using InterpolatorResult = Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Calcular la posición desde la inicial (Nube de puntos)
        /// </summary>
        private InterpolatorResult.InterpolatedPosition InterpolatePosition(double distanceComplete, 
            double distanceByStep, 
            InterpolatorResult.EnumInterpolatorPhase phase,
            Vector center, 
            double radius,
            ref int numInterpolatorResult, 
            Movement prevMovement, 
            Movement curMovement,
            List<InterpolatorResult.InterpolatedPosition> lastInterpolatedPositions)
        {
            InterpolatorResult.InterpolatedPosition res = new InterpolatorResult.InterpolatedPosition();

            // The scaling factor is applied to every center component below. The first embedded
            // value is always read, then replaced by a second one when the path has a deviation
            // movement.
            double feedRateSqrt = EmbeddedDataReader.GetDouble(5260);
            if (curMovement.Path.HasADeviationMovement)
            {
                feedRateSqrt = EmbeddedDataReader.GetDouble(5268);
            }

            // Calcular la posición del eje X
            if (curMovement.Path.Axis.Any(s => s.FunctionAxis == "X1")
                || curMovement.Path.Axis.Any(s => s.FunctionAxis == "X2"))
            {
                // Either of the two numbered variants of an axis is enough to emit one result for
                // it, keyed by the code GetAxisCode returns rather than by the matched function
                // name. Example: with center.X = 2 and a factor of 0.5, FeedRate is 1.0.
                var axisX = new InterpolatorResult.AxisResult();
                axisX.DistanceExpression = distanceComplete;
                axisX.DistanceByStep = distanceByStep;
                axisX.FeedRate = center.X * feedRateSqrt;
                axisX.InterpolatedPhase = phase;
                res.AxisResult.Add(curMovement.Path.GetAxisCode(EmbeddedDataReader.GetInt(5276)), axisX);
            }

            // Calcular la posición del eje Z
            if (curMovement.Path.Axis.Any(s => s.FunctionAxis == "Z1")
                || curMovement.Path.Axis.Any(s => s.FunctionAxis == "Z2"))
            {
                // This follows the same pattern as X, using center.Z for the feed rate.
                var axisZ = new InterpolatorResult.AxisResult();
                axisZ.DistanceExpression = distanceComplete;
                axisZ.DistanceByStep = distanceByStep;
                axisZ.FeedRate = center.Z * feedRateSqrt;
                axisZ.InterpolatedPhase = phase;
                res.AxisResult.Add(curMovement.Path.GetAxisCode(EmbeddedDataReader.GetInt(5280)), axisZ);
            }

            // Calcular la posición del eje Y
            if (curMovement.Path.Axis.Any(s => s.FunctionAxis == "Y1")
                || curMovement.Path.Axis.Any(s => s.FunctionAxis == "Y2"))
            {
                var axisY = new InterpolatorResult.AxisResult();
                // Unlike X and Z, the Y result records radius rather than distanceComplete as its
                // distance expression.
                axisY.DistanceExpression = radius;
                axisY.DistanceByStep = distanceByStep;
                axisY.FeedRate = center.Y * feedRateSqrt;
                axisY.InterpolatedPhase = phase;
                res.AxisResult.Add(curMovement.Path.GetAxisCode(EmbeddedDataReader.GetInt(5284)), axisY);
            }

            // The time uses the counter value from before the increment, and the ref parameter
            // hands the advanced value back to the caller. Example: a counter of 4 gives Time = 4
            // * StepScale, and the caller then sees 4 plus the embedded increment.
            int step = numInterpolatorResult;
            numInterpolatorResult = step + EmbeddedDataReader.GetInt(5288);
            res.Time = step * StepScale;
            res.CurrentMovement = curMovement;
            res.PreviousMovement = prevMovement;
            // This is double division, so an endY of zero yields an infinite or NaN inclination
            // instead of throwing.
            res.Inclination = distanceByStep / endY;

            // Cálculo de la orientación del plano X-Y
            if (curMovement.RotationMatrix != null)
            {
                // The segment found here decides below which of the two rotation formulas applies.
                // Its IsLeftTool flag is read directly, so this lookup has to yield a segment.
                AxisSegment axisSegment = FindAxisSegment(curMovement, (EnumAxisDirection)EmbeddedDataReader.GetInt(5292));

                // These lookups go by fixed key text and only find entries whose codes from above
                // equal these strings. A missing key makes FirstOrDefault return a default pair
                // whose Value is null, which the checks below catch.
                InterpolatorResult.AxisResult axisX = 
                    res.AxisResult.FirstOrDefault(s => s.Key == "X1-X2").Value;
                InterpolatorResult.AxisResult axisY = 
                    res.AxisResult.FirstOrDefault(s => s.Key == "Y1-Y2").Value;
                InterpolatorResult.AxisResult axisG = 
                    res.AxisResult.FirstOrDefault(s => s.Key == "G").Value;

                // A missing axis is filled in with a constant feed rate so the rotation always has
                // three components. The filler is added to res under a resource-provided key, so
                // the point can gain entries for axes the path does not list.
                if (axisX == null)
                {
                    axisX = new InterpolatorResult.AxisResult();
                    axisX.DistanceExpression = distanceComplete;
                    axisX.DistanceByStep = distanceByStep;
                    axisX.FeedRate = EmbeddedDataReader.GetDouble(5296);
                    axisX.InterpolatedPhase = phase;
                    res.AxisResult.Add(StringResources.GetMessage(2879), axisX);
                }

                if (axisY == null)
                {
                    axisY = new InterpolatorResult.AxisResult();
                    axisY.DistanceExpression = distanceComplete;
                    axisY.DistanceByStep = distanceByStep;
                    axisY.FeedRate = EmbeddedDataReader.GetDouble(5304);
                    axisY.InterpolatedPhase = phase;
                    res.AxisResult.Add(StringResources.GetMessage(2873), axisY);
                }

                if (axisG == null)
                {
                    axisG = new InterpolatorResult.AxisResult();
                    axisG.DistanceExpression = distanceComplete;
                    axisG.DistanceByStep = distanceByStep;
                    axisG.FeedRate = EmbeddedDataReader.GetDouble(5312);
                    axisG.InterpolatedPhase = phase;
                    res.AxisResult.Add(StringResources.GetMessage(3165), axisG);
                }

                // The sixteen arguments fill the matrix row by row: M11 to M14, M21 to M24, M31 to
                // M34, then OffsetX, OffsetY, OffsetZ and M44. Each one is read from the
                // movement's rotation values at indices supplied by EmbeddedDataReader.
                var offset = new Matrix3D(
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5320), EmbeddedDataReader.GetInt(5324)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5328), EmbeddedDataReader.GetInt(5332)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5336), EmbeddedDataReader.GetInt(5340)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5344), EmbeddedDataReader.GetInt(5348)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5352), EmbeddedDataReader.GetInt(5356)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5360), EmbeddedDataReader.GetInt(5364)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5368), EmbeddedDataReader.GetInt(5372)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5376), EmbeddedDataReader.GetInt(5380)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5384), EmbeddedDataReader.GetInt(5388)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5392), EmbeddedDataReader.GetInt(5396)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5400), EmbeddedDataReader.GetInt(5404)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5408), EmbeddedDataReader.GetInt(5412)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5416), EmbeddedDataReader.GetInt(5420)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5424), EmbeddedDataReader.GetInt(5428)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5432), EmbeddedDataReader.GetInt(5436)],
                    curMovement.RotationMatrix.Values[EmbeddedDataReader.GetInt(5440), EmbeddedDataReader.GetInt(5444)]);
                // Multiplying a Vector3D by a Matrix3D treats it as a row vector and uses only the
                // upper 3x3 block, so the translation entries and the fourth column have no
                // effect. For example, X' = x*M11 + y*M21 + z*M31.
                Vector3D point;
                if (!axisSegment.IsLeftTool)
                {
                    point = new Vector3D(axisX.FeedRate, axisY.FeedRate, axisG.FeedRate) * offset;
                    // The rotated components are written back into the same AxisResult objects
                    // already held in res, so the stored entries change in place.
                    axisX.FeedRate = point.X;
                    axisY.FeedRate = point.Y;
                    axisG.FeedRate = point.Z;
                }
                else
                {
                    // For a left-hand tool the vertical feed is negated before rotating, but only
                    // the X and Y results of that product are kept. The Z feed is then taken from
                    // a second product built from the original X and Y and the original,
                    // unnegated G feed.
                    point = new Vector3D(axisX.FeedRate, axisY.FeedRate, -axisG.FeedRate) * offset;
                    // This product is built before any feed is overwritten, so it sees the
                    // original X, Y and G values.
                    Vector3D pointZ = new Vector3D(axisX.FeedRate, axisY.FeedRate, axisG.FeedRate) * offset;
                    axisX.FeedRate = point.X;
                    axisY.FeedRate = point.Y;
                    axisG.FeedRate = pointZ.Z;
                }

                // This loop runs only when a rotation matrix is present and changes the path's
                // segments rather than the result. Each segment of type Axis gets the values
                // returned by Clone on its end and end-position coordinates as its current and
                // position coordinates.
                foreach (AxisSegment axis in curMovement.Path.Axis)
                {
                    if (axis.AxisType == EnumAxisType.Axis)
                    {
                        axis.ActCoordinate = (AxisCoordinateValue)axis.EndCoordinate.Clone();
                        axis.PosCoordinate = (AxisCoordinateValue)axis.EndPosCoordinate.Clone();
                    }
                }
            }

            // The point goes into the caller's list as a side effect, and the same instance is
            // also returned.
            lastInterpolatedPositions.Add(res);
            return res;
        }
    }
}
