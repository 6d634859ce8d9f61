/*
 * Derives axis positions for moves. CalculateSphericPost takes a circular move's read start vector
 * and its computed end vector and intersects them with a sphere around a rotation centre read from
 * embedded data. It then picks one intersection using orientation, interpolation plane and
 * direction. GetInitialPositionFor reads coordinates straight from a linear threading function's
 * parameters, filling any missing ones with embedded defaults. Every other movement is passed to
 * ComputeAxisVector.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;

namespace Singletons
{
    internal partial class AxisRotator
    {
        /// <summary>
        /// Instance method, because it relies on ReadAxisVector for the start. The end comes from
        /// ComputeAxisVector, which GetInitialPositionFor also uses.
        /// </summary>
        public AxisVector CalculateSphericPost(CircularMovement rMovement)
        {
            AxisVector from = ReadAxisVector(rMovement);
            AxisVector to = ComputeAxisVector(rMovement);
            Vector a = ToVector(from);
            Vector b = ToVector(to);
            // The same reduced radius, the cutter radius less an embedded offset, is passed for
            // both a and b.
            double r = rMovement.CutterRadius - EmbeddedDataReader.ReadDouble(9292);

            Vector centerOfRotation = new Vector(EmbeddedDataReader.ReadDouble(9300), EmbeddedDataReader.ReadDouble(9308), EmbeddedDataReader.ReadDouble(9316));

            List<Vector> points =
                LineUtilities.IntersectLineSphere(a, r, b, r, centerOfRotation).ToList();

            Vector EndPost = new Vector();
            // Too few intersections means no end position can be chosen. The exception carries the
            // movement's function text so the failing block can be found.
            if (points.Count() < EmbeddedDataReader.ReadInt32(9324))
            {
                InterpolatorException InternalE = new InterpolatorException(TrajectoryComputerR.InterpolatorException_IMPOSIBLE, null);
                InternalE.AddInfo(rMovement.Function.ToString());
                throw InternalE;
            }

            // With exactly the read count of points there is nothing to choose, so the indexed
            // point is converted back with to as reference.
            if (points.Count() == EmbeddedDataReader.ReadInt32(9328))
            {
                return FromVector(points[EmbeddedDataReader.ReadInt32(9332)], to);
            }
            else
            {
                bool isEqual = rMovement.InterpolationPlane == EnumISOPlane.XY;
                bool invert = rMovement.Direction == EnumCircularDirection.Clockwise;

                // Each endpoint's unit direction from a candidate point feeds Orientation about
                // the centre. Its value against the embedded threshold, together with the XY-plane
                // test and the clockwise flag, selects which intersection index becomes the end.
                Vector distA = (a - points[EmbeddedDataReader.ReadInt32(9344)]).Normalize();
                Vector distB = (b - points[EmbeddedDataReader.ReadInt32(9348)]).Normalize();
                double distEnd = LineUtilities.Orientation(distA, distB, centerOfRotation);

                if (distEnd > EmbeddedDataReader.ReadDouble(9360))
                {
                    if (isEqual)
                    {
                        EndPost = invert ? points[EmbeddedDataReader.ReadInt32(9372)] : points[EmbeddedDataReader.ReadInt32(9368)];
                    }
                    else
                    {
                        EndPost = invert ? points[EmbeddedDataReader.ReadInt32(9380)] : points[EmbeddedDataReader.ReadInt32(9376)];
                    }
                }
                else
                {
                    if (isEqual)
                    {
                        EndPost = invert ? points[EmbeddedDataReader.ReadInt32(9388)] : points[EmbeddedDataReader.ReadInt32(9384)];
                    }
                    else
                    {
                        EndPost = invert ? points[EmbeddedDataReader.ReadInt32(9396)] : points[EmbeddedDataReader.ReadInt32(9392)];
                    }
                }
                return FromVector(EndPost, to);
            }
        }

        public static AxisVector GetInitialPositionFor(Movement rMovement)
        {
            FunctionParameter<double> xParameter = default, zParameter = default, yParameter = default, aParameter = default;
            if (rMovement.IsLinear)
            {
                // The function is cast through object, so a linear movement whose function is not
                // a ThreadingLinearMovePto makes this cast throw InvalidCastException.
                bool hasX = ((ThreadingLinearMovePto)(object)rMovement.Function).Parameters.TryGetValue(StringResources.ReadString(6573), out xParameter);
                bool hasZ = ((ThreadingLinearMovePto)(object)rMovement.Function).Parameters.TryGetValue(StringResources.ReadString(6580), out zParameter);
                bool hasY = ((ThreadingLinearMovePto)(object)rMovement.Function).Parameters.TryGetValue(StringResources.ReadString(6587), out yParameter);
                bool hasA = ((ThreadingLinearMovePto)(object)rMovement.Function).Parameters.TryGetValue(StringResources.ReadString(2876), out aParameter);
                // Any parameter absent from the dictionary falls back to its own embedded default.
                double x = hasX ? xParameter.Value : EmbeddedDataReader.ReadDouble(9404);
                double z = hasZ ? zParameter.Value : EmbeddedDataReader.ReadDouble(9412);
                double y = hasY ? yParameter.Value : EmbeddedDataReader.ReadDouble(9420);
                double i = hasA ? aParameter.Value : EmbeddedDataReader.ReadDouble(9428);
                // Only x is scaled by an embedded factor. The constructor takes x, y, z, i, which
                // differs from the order the parameters were read in.
                return new AxisVector(x * EmbeddedDataReader.ReadDouble(9436), y, z, i);
            }
            // Non-linear movements use the same computed vector that CalculateSphericPost treats
            // as its target.
            return ComputeAxisVector(rMovement);
        }
    }
}
