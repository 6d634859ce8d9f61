/*
 * Flags a circular movement whose value from SingletonHolder0362 falls below a threshold built
 * from two in-plane differences, and records a "SmallCircle" interpreter exception. The channel's
 * active plane picks which two axis segments of the movement supply the differences a and b;
 * embedded defaults stand in for any missing segment. When the check fails, two channel-map tests
 * choose the outcome. Either the exception goes to one list and the movement is left alone, or it
 * goes to another list and the movement is adjusted through Cove.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular {
    public abstract partial class CircularMoveFunction : MoveFunction {
        /// <summary>
        /// A missing segment does not fail validation; the default for that component is kept.
        /// </summary>
        private void ValidateCircularMovement(CircularMovement movement, InterpretationDataGeneral data, InterpreterResult result) {
            // The channel is built from the machine and spindle that data currently selects, so
            // the plane checked follows that selection.
            InterpretationDataChannel channel = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(data), Sentinel5.SelectSpindle(data));

            EnumISOPlane plane = InstanceHolder10111.Call(channel);
            // Defaults for a and b, used when the movement has no segment matching the plane's
            // first or second axis predicate.
            double a = EmbeddedDataReader.ReadDouble(119268);
            double b = EmbeddedDataReader.ReadDouble(119276);
            AxisSegment axis;

            // Each supported plane maps to one fixed pair of axis predicates: the first matching
            // segment sets a and the second sets b. Only the first match counts, so later
            // duplicate segments for the same axis are ignored.
            switch (plane) {
                case EnumISOPlane.PlaneXY:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey01);

                    if (axis != null) {
                        // Each component is the difference of two values read from the same
                        // segment, each passed through SingletonHolder079 before subtracting.
                        // Swapping the operands flips the sign, which the squaring below cancels.
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey02);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                case EnumISOPlane.PlaneZX:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey03);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey04);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                case EnumISOPlane.PlaneYZ:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey05);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey06);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                case EnumISOPlane.PlaneUV:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey07);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.MatchesAxisKey08);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                // These planes use code-based predicates instead of the numbered keys, but a and b
                // are assigned the same way.
                case EnumISOPlane.PlaneX2Y2:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876A);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2873A);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                case EnumISOPlane.PlaneZ2X2:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165A);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876B);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                case EnumISOPlane.PlaneX2Z2:
                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876C);

                    if (axis != null) {
                        a = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    axis = StaticHolder122.Call(movement).FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165B);

                    if (axis != null) {
                        b = SingletonHolder079.Call(Slate.Call(axis)) - SingletonHolder079.Call(InstanceHolder0643.Call(axis));
                    }

                    break;
                // A plane value not listed above aborts validation with an exception rather than
                // falling back to the defaults.
                default:
                    throw SingletonHolder0565.CallStatic();
            }

            // The threshold is a*a + b*b passed to InstanceHolder0083 and divided by an embedded
            // constant. For example, a = 3 and b = 4 give 25 before that call. If neither segment
            // exists, the threshold depends only on the defaults.
            if (SingletonHolder0362.Call(movement) < InstanceHolder0083.CallStatic(a * a + b * b) / EmbeddedDataReader.ReadDouble(119308)) {
                // Both channel-map checks must pass for the report-only path. If either fails,
                // control falls through to the correcting path below.
                if (DefaultHolder58.Call(InstanceHolder0515.GetChannelMap(data))) {
                    if (SingletonHolder72.Call(InstanceHolder0515.GetChannelMap(data))) {
                        List<InterpreterException> exceptions = SelfHolder0892.Call(result);
                        InterpreterException exception;

                        // The exception takes its attached value from this function when one
                        // exists, otherwise from data held by the result.
                        if (SingletonHolder0823.Call(SingletonHolder0895.CallStatic(this)) == null) {
                            exception = Holder51.CallStatic("SmallCircle", null);
                            InstanceHolder562.Call(exception, SingletonHolder0434.Call(InstanceHolder614.Call(result)));
                        } else {
                            exception = Holder51.CallStatic("SmallCircle", null);
                            DefaultHolder94.Call(exception, SingletonHolder0823.Call(SingletonHolder0895.CallStatic(this)));
                        }

                        ExceptionListAdder.Call(exceptions, exception);
                        // Returning here leaves the movement unchanged; only the path below
                        // modifies it.
                        return;
                    }
                }

                // This list comes from a different accessor on result than the one used above, so
                // the two paths may record into separate places.
                List<InterpreterException> list = InstanceHolder0286.Call(result);
                InterpreterException smallCircle = Holder51.CallStatic("SmallCircle", null);
                InstanceHolder562.Call(smallCircle, SingletonHolder0434.Call(InstanceHolder614.Call(result)));
                ExceptionListAdder.Call(list, smallCircle);
                // Adjusts the movement using the same sum of squares through InstanceHolder0083,
                // divided by a second embedded constant plus an embedded offset. The value is
                // recomputed here rather than reused from the threshold.
                Cove.Call(movement, InstanceHolder0083.CallStatic(a * a + b * b) / EmbeddedDataReader.ReadDouble(119316) + EmbeddedDataReader.ReadDouble(119324));
            }
        }
    }
}
