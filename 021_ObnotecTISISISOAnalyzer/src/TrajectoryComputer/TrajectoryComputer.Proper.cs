/*
 * Maps the start and end points of each movement's X, Y and Z axis segments through the movement's
 * inclined-plane matrix. The results go into each segment's start and end targets twice: once as
 * plane-transformed values, and once as machine values with the plane's origin and offset removed.
 * ApplyInclinedPlane walks every action list in the dictionary, skips actions that are not
 * movements, and builds a WPF Matrix3D for each movement. Incremental Z moves get separate
 * handling for X and Y. Afterwards the three segments are moved from the movement's untransformed
 * list to its transformed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;

public partial class TrajectoryComputer
{

    /// <summary>
    /// Changes the segments in place and returns nothing; only the dictionary values (the action
    /// lists) are read, never the keys.
    /// </summary>
    private void ApplyInclinedPlane(Dictionary<int, List<MachineAction>> machineActions)
    {
        foreach (var cp in machineActions)
        {
            var secuence = cp.Value;

            var movements = secuence.Where(x => x is Movement);

            Matrix3D T = Matrix3D.Identity;

            foreach (Movement movement in movements)
            {
                if (movement != null)
                {
                    // Copies the plane's 4x4 matrix row by row, so entry [i, j] becomes
                    // M(i+1)(j+1); in WPF's row-vector convention the fourth row holds the
                    // translation.
                    T = new Matrix3D(
                     movement.InclinedPlane.Matrix[0, 0], movement.InclinedPlane.Matrix[0, 1], movement.InclinedPlane.Matrix[0, 2], movement.InclinedPlane.Matrix[0, 3],
                     movement.InclinedPlane.Matrix[1, 0], movement.InclinedPlane.Matrix[1, 1], movement.InclinedPlane.Matrix[1, 2], movement.InclinedPlane.Matrix[1, 3],
                     movement.InclinedPlane.Matrix[2, 0], movement.InclinedPlane.Matrix[2, 1], movement.InclinedPlane.Matrix[2, 2], movement.InclinedPlane.Matrix[2, 3],
                     movement.InclinedPlane.Matrix[3, 0], movement.InclinedPlane.Matrix[3, 1], movement.InclinedPlane.Matrix[3, 2], movement.InclinedPlane.Matrix[3, 3]
                     );

                    // All three axis segments must be found, because their positions and targets
                    // are dereferenced below without a check.
                    AxisSegment X = FindAxisSegment(movement, EnumAxisDirection.X);
                    AxisSegment Y = FindAxisSegment(movement, EnumAxisDirection.Y);
                    AxisSegment Z = FindAxisSegment(movement, EnumAxisDirection.Z);

                    var _EndX = X.EndPosition.Value;
                    var _EndY = Y.EndPosition.Value;
                    var _EndZ = Z.EndPosition.Value;

                    var _InitX = X.StartPosition.Value;
                    var _InitY = Y.StartPosition.Value;
                    var _InitZ = Z.StartPosition.Value;

                    // For an absolute Z, the end point is transformed unchanged. Multiplying a
                    // Vector3D by a Matrix3D applies only the 3x3 linear part, so the matrix's
                    // fourth row does not shift the point.
                    if (!Z.IsIncremental)
                    {
                        var start = new Vector3D(_EndX, _EndY, _EndZ) * T;

                        X.EndTarget.Value = start.X;
                        Y.EndTarget.Value = start.Y;
                        Z.EndTarget.Value = start.Z;

                        // The machine value removes the plane's origin and offset for each axis;
                        // for example, a transformed X of 100 with origin 20 and offset 5 gives
                        // 75.
                        X.EndTarget.MachineValue = start.X - movement.InclinedPlane.X.Origin - movement.InclinedPlane.X.Offset;
                        Y.EndTarget.MachineValue = start.Y - movement.InclinedPlane.Y.Origin - movement.InclinedPlane.Y.Offset;
                        Z.EndTarget.MachineValue = start.Z - movement.InclinedPlane.Z.Origin - movement.InclinedPlane.Z.Offset;
                    }
                    else 
                    {
                        // For an incremental Z, X and Y come from a point whose Z is lowered by a
                        // factor read from embedded data times the Z increment (EndValue minus
                        // StartValue). With an increment of 6 and a factor f, Z drops by 6f before
                        // the transform.
                        var start = new Vector3D(_EndX, _EndY, _EndZ - EmbeddedDataReader.ReadDouble(2216) * (Z.EndValue - Z.StartValue)) * T;

                        X.EndTarget.Value = start.X;
                        Y.EndTarget.Value = start.Y;

                        X.EndTarget.MachineValue = start.X - movement.InclinedPlane.X.Origin - movement.InclinedPlane.X.Offset;
                        Y.EndTarget.MachineValue = start.Y - movement.InclinedPlane.Y.Origin - movement.InclinedPlane.Y.Offset;

                        // Z itself is taken from the unshifted point, so the adjustment above
                        // affects only X and Y.
                        start = new Vector3D(_EndX, _EndY, _EndZ) * T;

                        Z.EndTarget.Value = start.Z;
                        Z.EndTarget.MachineValue = start.Z - movement.InclinedPlane.Z.Origin - movement.InclinedPlane.Z.Offset;
                    }

                    // The start point follows the same absolute or incremental rule, but its
                    // factor is read from a different embedded entry.
                    if (!Z.IsIncremental)
                    {
                        var start = new Vector3D(_InitX, _InitY, _InitZ) * T;

                        X.StartTarget.Value = start.X;
                        Y.StartTarget.Value = start.Y;
                        Z.StartTarget.Value = start.Z;

                        X.StartTarget.MachineValue = start.X - movement.InclinedPlane.X.Origin - movement.InclinedPlane.X.Offset;
                        Y.StartTarget.MachineValue = start.Y - movement.InclinedPlane.Y.Origin - movement.InclinedPlane.Y.Offset;
                        Z.StartTarget.MachineValue = start.Z - movement.InclinedPlane.Z.Origin - movement.InclinedPlane.Z.Offset;
                    }
                    else
                    {
                        var start = new Vector3D(_InitX, _InitY, _InitZ - EmbeddedDataReader.ReadDouble(2224) * (Z.EndValue - Z.StartValue)) * T;

                        X.StartTarget.Value = start.X;
                        Y.StartTarget.Value = start.Y;

                        X.StartTarget.MachineValue = start.X - movement.InclinedPlane.X.Origin - movement.InclinedPlane.X.Offset;
                        Y.StartTarget.MachineValue = start.Y - movement.InclinedPlane.Y.Origin - movement.InclinedPlane.Y.Offset;

                        start = new Vector3D(_InitX, _InitY, _InitZ) * T;

                        Z.StartTarget.Value = start.Z;
                        Z.StartTarget.MachineValue = start.Z - movement.InclinedPlane.Z.Origin - movement.InclinedPlane.Z.Offset;
                    }

                    // Each segment is moved only while it is still in the untransformed list, so
                    // this step never adds it to the transformed list twice.
                    if (movement.UntransformedSegments.Contains(X))
                    {
                        movement.UntransformedSegments.Remove(X);
                        movement.TransformedSegments.Add(X);
                    }

                    if (movement.UntransformedSegments.Contains(Y))
                    {
                        movement.UntransformedSegments.Remove(Y);
                        movement.TransformedSegments.Add(Y);
                    }

                    if (movement.UntransformedSegments.Contains(Z))
                    {
                        movement.UntransformedSegments.Remove(Z);
                        movement.TransformedSegments.Add(Z);
                    }
                }
            }
        }
    }
}
