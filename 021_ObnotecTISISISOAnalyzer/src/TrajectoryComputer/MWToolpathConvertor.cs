/*
 * Converts ISO-analyzer movements into MeldeRix five-axis toolpaths. Each movement becomes a
 * CNC5AxMove that holds its XYZ position, an orientation in the A/B/C fields and a side direction
 * in the XVector fields. The side direction is the cross product of the axis values with the Y
 * unit vector. Orientation comes from AxisRotator: ComputeAxisVector yields the axis values, and a
 * degree-based rotator's ToVector turns them into a direction. CalToolOrientation is a separate
 * helper that rotates the Z unit vector by two angles.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Builds MeldeRix five-axis toolpaths from movements; every point gets a position, a tool
    /// direction in A/B/C and a side direction in XVector.
    /// </summary>
    public class MWToolpathConvertor
    {
        /// <summary>
        /// Converts 5 axis trajectory to MeldeRix Toolpath
        /// </summary>
        public static MeldeRix.ToolPath Convert5AxTrajectoryToMWToolpath(IList<Movement> UnPostedMoves, bool IsMetric)
        {
            // The unit follows IsMetric: MM when true, Inch otherwise.
            MeldeRix.ToolPath toolPath = new MeldeRix.ToolPath(IsMetric ? MeldeRix.Unit.MM : MeldeRix.Unit.Inch);

            // One degree-based rotator is built here and reused for every movement in the loop.
            AxisRotator axTransformer = new AxisRotator(AxisUnit.deg);

            // This flag limits the extra normal-plane point to the first movement only.
            bool normalPlaneAvailable = true;

            // An empty list returns a toolpath with no points.
            foreach (Movement move in UnPostedMoves)
            {
                // start move 
                AxisVector anglesInDegrees = AxisRotator.ComputeAxisVector(move);
                // A/B/C receive the components of this converted vector, not the raw axis values.
                Vector vector = axTransformer.ToVector(anglesInDegrees);

                MeldeRix.CNC5AxMove axMoveStart = new MeldeRix.CNC5AxMove();
                axMoveStart.PositionX = move.XValue;
                axMoveStart.PositionY = move.YValue;
                axMoveStart.PositionZ = move.ZValue;
                axMoveStart.PositionA = vector.X;
                axMoveStart.PositionB = vector.Y;
                axMoveStart.PositionC = vector.Z;

                // The side vector is built from the raw axis values, not from the converted vector
                // used for A/B/C.
                Vector xVector = Vector.CrossProduct(new Vector(anglesInDegrees.FirstAxisValue, anglesInDegrees.SecondAxisValue, anglesInDegrees.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));
                axMoveStart.XVectorX = xVector.X;
                axMoveStart.XVectorY = xVector.Y;
                axMoveStart.XVectorZ = xVector.Z;

                if (normalPlaneAvailable)
                {
                    // The flag is cleared before the comparison, so no later movement is checked
                    // even when the first one matches.
                    normalPlaneAvailable = false;
                    // ReadAxisVector is compared with the computed values, and an extra point is
                    // emitted only when they differ by the != operator.
                    AxisVector anglesInDegreesNormal = AxisRotator.ReadAxisVector(move);
                    if (anglesInDegrees != anglesInDegreesNormal)
                    {
                        MeldeRix.CNC5AxMove axNormalMoveStart = new MeldeRix.CNC5AxMove();
                        axNormalMoveStart.PositionX = move.XValue;
                        axNormalMoveStart.PositionY = move.YValue;
                        axNormalMoveStart.PositionZ = move.ZValue;
                        // These raw values go straight into A/B/C without passing through
                        // ToVector.
                        axNormalMoveStart.PositionA = anglesInDegreesNormal.FirstAxisValue;
                        axNormalMoveStart.PositionB = anglesInDegreesNormal.SecondAxisValue;
                        axNormalMoveStart.PositionC = anglesInDegreesNormal.ThirdAxisValue;

                        Vector xVNorVector = Vector.CrossProduct(new Vector(anglesInDegreesNormal.FirstAxisValue, anglesInDegreesNormal.SecondAxisValue, anglesInDegreesNormal.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));

                        axNormalMoveStart.XVectorX = xVNorVector.X;
                        axNormalMoveStart.XVectorY = xVNorVector.Y;
                        axNormalMoveStart.XVectorZ = xVNorVector.Z;

                        // This point is added before the first computed point. For example, three
                        // movements whose first read and computed vectors differ give four points;
                        // if they match, the toolpath has three.
                        toolPath.AddPtNr(axNormalMoveStart);
                    }

                }

                // Every movement adds exactly one computed point, after any extra normal-plane
                // point.
                toolPath.AddPtNr(axMoveStart);

            }

            return toolPath;
        }

        /// <summary>
        /// Builds a two-point toolpath from separate start and end movements.
        /// </summary>
        public static MeldeRix.ToolPath Convert5AxMovementToToolPath(Movement StartMove, Movement EndMove, bool IsMetric)
        {
            AxisRotator axTransformer = new AxisRotator(AxisUnit.deg);

            MeldeRix.ToolPath toolPath = new MeldeRix.ToolPath(IsMetric ? MeldeRix.Unit.MM : MeldeRix.Unit.Inch);

            // The end point is built first but added to the toolpath after the start point.
            AxisVector anglesInDegrees = AxisRotator.ComputeAxisVector(EndMove);

            Vector vector = axTransformer.ToVector(anglesInDegrees);

            MeldeRix.CNC5AxMove axMoveEnd = new MeldeRix.CNC5AxMove();
            axMoveEnd.PositionX = EndMove.XValue;
            axMoveEnd.PositionY = EndMove.YValue;
            axMoveEnd.PositionZ = EndMove.ZValue;
            axMoveEnd.PositionA = vector.X;
            axMoveEnd.PositionB = vector.Y;
            axMoveEnd.PositionC = vector.Z;

            Vector xVector = Vector.CrossProduct(new Vector(anglesInDegrees.FirstAxisValue, anglesInDegrees.SecondAxisValue, anglesInDegrees.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));
            axMoveEnd.XVectorX = xVector.X;
            axMoveEnd.XVectorY = xVector.Y;
            axMoveEnd.XVectorZ = xVector.Z;

            // The start point stores the computed axis values directly in A/B/C, unlike the end
            // point, which stores the ToVector result.
            AxisVector anglesInDegreesForStart = AxisRotator.ComputeAxisVector(StartMove);
            MeldeRix.CNC5AxMove axMoveStart = new MeldeRix.CNC5AxMove();
            axMoveStart.PositionX = StartMove.XValue;
            axMoveStart.PositionY = StartMove.YValue;
            axMoveStart.PositionZ = StartMove.ZValue;
            axMoveStart.PositionA = anglesInDegreesForStart.FirstAxisValue;
            axMoveStart.PositionB = anglesInDegreesForStart.SecondAxisValue;
            axMoveStart.PositionC = anglesInDegreesForStart.ThirdAxisValue;

            Vector xVectorStart = Vector.CrossProduct(new Vector(anglesInDegreesForStart.FirstAxisValue, anglesInDegreesForStart.SecondAxisValue, anglesInDegreesForStart.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));
            axMoveStart.XVectorX = xVectorStart.X;
            axMoveStart.XVectorY = xVectorStart.Y;
            axMoveStart.XVectorZ = xVectorStart.Z;

            // Order matters: start, then end.
            toolPath.AddPtNr(axMoveStart);
            toolPath.AddPtNr(axMoveEnd);

            return toolPath;
        }

        /// <summary>
        /// Converts a 5 axis movement to toolpath
        /// </summary>
        public static MeldeRix.ToolPath Convert5AxMovementToToolPath(Movement move, bool IsMetric)
        {
            // Both points share the movement's XYZ position and differ only in orientation. The
            // first uses the values from ReadAxisVector as they are; the second uses
            // ComputeAxisVector converted by ToVector.
            AxisRotator axTransformer = new AxisRotator(AxisUnit.deg);

            MeldeRix.ToolPath toolPath = new MeldeRix.ToolPath(IsMetric ? MeldeRix.Unit.MM : MeldeRix.Unit.Inch);

            AxisVector anglesInDegrees = AxisRotator.ComputeAxisVector(move);

            Vector vector = axTransformer.ToVector(anglesInDegrees);

            MeldeRix.CNC5AxMove axMove = new MeldeRix.CNC5AxMove();
            axMove.PositionX = move.XValue;
            axMove.PositionY = move.YValue;
            axMove.PositionZ = move.ZValue;
            axMove.PositionA = vector.X;
            axMove.PositionB = vector.Y;
            axMove.PositionC = vector.Z;

            Vector xVector = Vector.CrossProduct(new Vector(anglesInDegrees.FirstAxisValue, anglesInDegrees.SecondAxisValue, anglesInDegrees.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));
            axMove.XVectorX = xVector.X;
            axMove.XVectorY = xVector.Y;
            axMove.XVectorZ = xVector.Z;

            // The second AxisVector is read rather than computed, and it becomes the toolpath's
            // first point.
            AxisVector anglesInDegreesForStart = AxisRotator.ReadAxisVector(move);
            MeldeRix.CNC5AxMove axMoveStart = new MeldeRix.CNC5AxMove();
            axMoveStart.PositionX = move.XValue;
            axMoveStart.PositionY = move.YValue;
            axMoveStart.PositionZ = move.ZValue;
            axMoveStart.PositionA = anglesInDegreesForStart.FirstAxisValue;
            axMoveStart.PositionB = anglesInDegreesForStart.SecondAxisValue;
            axMoveStart.PositionC = anglesInDegreesForStart.ThirdAxisValue;

            Vector xVectorStart = Vector.CrossProduct(new Vector(anglesInDegreesForStart.FirstAxisValue, anglesInDegreesForStart.SecondAxisValue, anglesInDegreesForStart.ThirdAxisValue), new Vector(0.0, 1.0, 0.0));
            axMoveStart.XVectorX = xVectorStart.X;
            axMoveStart.XVectorY = xVectorStart.Y;
            axMoveStart.XVectorZ = xVectorStart.Z;

            // The read orientation is added first and the computed one second.
            toolPath.AddPtNr(axMoveStart);
            toolPath.AddPtNr(axMove);

            return toolPath;
        }

        /// <summary>
        /// Starts from the Z unit vector and applies two rotations: about X by the B angle, then
        /// about Z by the C angle. Both angles are given in degrees and converted to radians.
        /// </summary>
        public static Vector CalToolOrientation(double _BAngle, double _CAngle)
        {
            Vector vector = new Vector(0, 0, 1);
            double _rotXRad = MMath.Deg2Rad(_BAngle);
            double _rotZRad = MMath.Deg2Rad(_CAngle);

            //each of the 2 angles, applied one after the other, generates a rotating matrix.
            //the end result vector is the product of the initial vector and the 2 rotating matrixes (applied one after the other)
            // (obviously the rotating matrixes for X and Z axis are obtained in different rotations)
            vector = Vectors.MultiplyByMatrix(Vectors.RotateAxisX(_rotXRad), vector);
            // The Z rotation acts on the vector after the X rotation. Swapping the two steps gives
            // a different direction in general, because the rotations do not commute.
            vector = Vectors.MultiplyByMatrix(Vectors.RotateAxisZ(_rotZRad), vector);
            return vector;
        }
    }
}
