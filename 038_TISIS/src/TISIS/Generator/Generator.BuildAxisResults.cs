/*
 * Converts axis positions into the coordinate system given by the configuration's coordinate
 * offset. ChangeCoordinateSystem maps one triple through that offset's CoordinateChange.
 * BuildAxisResults copies every axis result of an interpolated position. Only when the
 * configuration is a MachinePtoBase, its change is not the identity, and every axis the offset
 * names has a segment in the machine movement does it transform more. In that case it swaps the
 * position's machine and tool movements for clones with transformed X, Y and Z start positions,
 * then transforms the copied X, Y and Z results the same way.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.Database;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;

namespace TISIS.Generator
{
    public partial class Generator
    {
        private Tuple<double, double, double> ChangeCoordinateSystem(Tuple<double, double, double> initialPosition)
        {
            if (this.Configuration.CoordinateOffset != null)
            {
                var theOffset = this.Configuration.CoordinateOffset;
                var subCoordinateX = initialPosition.Item1;
                var subCoordinateY = initialPosition.Item2;
                var subCoordinateZ = initialPosition.Item3;
                // All three components go through one transform together. For example, a change
                // that swaps X and Y turns (1, 2, 3) into (2, 1, 3).
                Vector3D offset = new Vector3D(subCoordinateX, subCoordinateY, subCoordinateZ);
                var newCoordinates = (Vector3D)((theOffset.CoordinateChange).Transform(offset));
                return new Tuple<double, double, double>(newCoordinates.X, newCoordinates.Y, newCoordinates.Z);
            }
            else
            {
                // With no offset configured, initialPosition is returned unchanged.
                return initialPosition;
            }
        }

        private Dictionary<string, AxisResult> BuildAxisResults(InterpolatedPosition position)
        {
            var switchAxis = new Dictionary<string, AxisResult>();
            foreach (var p in position.GetAxisResults())
            {
                var axisStr = p.Key;
                // Each result is cloned so the values written below do not change the results that
                // position itself holds.
                var axisResult = (AxisResult)p.Value.Clone();
                switchAxis.Add(axisStr, axisResult);
            }
            if (this.Configuration is MachinePtoBase)
            {
                var machine = this.Configuration as MachinePtoBase;
                var theOffset = machine.CoordinateOffset;
                var pto = theOffset.CoordinateChange;
                if (!pto.IsIdentity)
                {
                    foreach (var axisInMachine in theOffset.AxisNames)
                    {
                        // If any named axis has no segment in the machine movement, the
                        // untransformed copies are returned and position is left as it was.
                        if (FindSegmentByName(position.MachineMovement, axisInMachine) == null)
                        {
                            return switchAxis;
                        }
                    }

                    // The movements are cloned and assigned back before their segments are edited.
                    // The Movement objects position held before stay unchanged, while position now
                    // refers to the edited clones.
                    position.MachineMovement = (Movement)position.MachineMovement.Clone();
                    position.ToolMovement = (Movement)position.ToolMovement.Clone();

                    AxisSegment segmentX = FindSegmentByDirection(position.MachineMovement, EnumAxisDirection.X);
                    AxisSegment segmentY = FindSegmentByDirection(position.MachineMovement, EnumAxisDirection.Y);
                    AxisSegment segmentZ = FindSegmentByDirection(position.MachineMovement, EnumAxisDirection.Z);

                    #region Apply the coordinate change to the start positions of the first movement
                    // A missing segment gets a fixed value only so the vector is complete, and
                    // that value is never written back. With a transform that mixes axes it still
                    // affects the other components: swapping X and Y with no Y segment gives X the
                    // value 300.
                    double xPosition = segmentX != null ? segmentX.InitPosition.GetValue() : 150;
                    double yPosition = segmentY != null ? segmentY.InitPosition.GetValue() : 300;
                    double zPosition = segmentZ != null ? segmentZ.InitPosition.GetValue() : 720;

                    Vector3D ptoOffset = new Vector3D(xPosition, yPosition, zPosition);
                    Vector3D offset = (Vector3D)pto.Transform(ptoOffset);

                    if (segmentX != null)
                    {
                        segmentX.InitPosition.SetValue(offset.X);
                    }
                    if (segmentY != null)
                    {
                        segmentY.InitPosition.SetValue(offset.Y);
                    }
                    if (segmentZ != null)
                    {
                        segmentZ.InitPosition.SetValue(offset.Z);
                    }

                    #endregion

                    segmentX = FindSegmentByDirection(position.ToolMovement, EnumAxisDirection.X);
                    segmentY = FindSegmentByDirection(position.ToolMovement, EnumAxisDirection.Y);
                    segmentZ = FindSegmentByDirection(position.ToolMovement, EnumAxisDirection.Z);

                    #region Apply the coordinate change to the start positions of the second movement
                    // The tool movement has its own fixed fallbacks, which are likewise used only
                    // as transform inputs.
                    xPosition = segmentX != null ? segmentX.InitPosition.GetValue() : 1000;
                    yPosition = segmentY != null ? segmentY.InitPosition.GetValue() : 500;
                    zPosition = segmentZ != null ? segmentZ.InitPosition.GetValue() : 70;

                    ptoOffset = new Vector3D(xPosition, yPosition, zPosition);
                    offset = (Vector3D)pto.Transform(ptoOffset);

                    if (segmentX != null)
                    {
                        segmentX.InitPosition.SetValue(offset.X);
                    }
                    if (segmentY != null)
                    {
                        segmentY.InitPosition.SetValue(offset.Y);
                    }
                    if (segmentZ != null)
                    {
                        segmentZ.InitPosition.SetValue(offset.Z);
                    }

                    #endregion

                    #region Apply the coordinate change to the X, Y and Z axis results
                    // An axis absent from the results counts as 0 in the vector, and its
                    // transformed component is not stored afterwards.
                    double subCoordinateX = switchAxis.ContainsKey("X") ? switchAxis.FirstOrDefault(a => a.Key.Equals("X")).Value.GetValue2() : 0;
                    double subCoordinateY = switchAxis.ContainsKey("Y") ? switchAxis.FirstOrDefault(a => a.Key.Equals("Y")).Value.GetValue2() : 0;
                    double subCoordinateZ = switchAxis.ContainsKey("Z") ? switchAxis.FirstOrDefault(a => a.Key.Equals("Z")).Value.GetValue2() : 0;
                    Vector3D theMoveX = new Vector3D(subCoordinateX, subCoordinateY, subCoordinateZ);
                    // Because the components are transformed together, each value written back can
                    // depend on the other two axes.
                    theMoveX = (Vector3D)pto.Transform(theMoveX);

                    if (switchAxis.ContainsKey("X"))
                        switchAxis.FirstOrDefault(a => a.Key.Equals("X")).Value.SetValue(theMoveX.X);

                    if (switchAxis.ContainsKey("Y"))
                        switchAxis.FirstOrDefault(a => a.Key.Equals("Y")).Value.SetValue(theMoveX.Y);

                    if (switchAxis.ContainsKey("Z"))
                        switchAxis.FirstOrDefault(a => a.Key.Equals("Z")).Value.SetValue(theMoveX.Z);

                    #endregion
                }
            }
            // Also reached when the configuration is not a MachinePtoBase or its change is the
            // identity; the plain copies are returned then.
            return switchAxis;
        }
    }
}
