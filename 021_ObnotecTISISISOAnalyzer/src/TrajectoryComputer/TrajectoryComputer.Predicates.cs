/*
 * Small tests and key functions over machine actions, action groups, interpolated positions,
 * axis-name entries and axis segments, each taking one item and returning a bool or an int. Most
 * results come from one helper-extracted value compared with a constant read by offset from
 * EmbeddedDataReader or StringResources. The only state is the two cached delegates,
 * ActionPredicateNine and ActionPredicateTen, which the group checks fill on first use and then
 * reuse. No method depends on another having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        internal sealed partial class Predicates
        {
            /// <summary>
            /// Returns Iris.Extract unchanged; GetActionPriority makes the same call, so ordering
            /// by either gives the same sequence.
            /// </summary>
            internal int GetActionOrder(MachineAction action)
            {
                return Iris.Extract(action);
            }

            /// <summary>
            /// The is test matches Movement and any derived type, and is false for null, so a null
            /// action reads as not a movement.
            /// </summary>
            internal bool IsMovement(MachineAction action)
            {
                return action is Movement;
            }

            internal int GetActionPriority(MachineAction action)
            {
                return Iris.Extract(action);
            }

            /// <summary>
            /// The pair is a by-value struct parameter, so the ref passed to the helper points at
            /// this method's local copy and never at the caller's pair.
            /// </summary>
            internal int GetGroupSize(KeyValuePair<int, List<MachineAction>> group)
            {
                return InstanceHolder0817.Get(ref group);
            }

            /// <summary>
            /// Only a Movement reaches the StaticHolder0392 lookup; any other action, null
            /// included, leaves inclinedPlane null. The result is true exactly when a movement
            /// yields a non-null InclinedPlaneActive.
            /// </summary>
            internal bool HasInclinedPlaneActive(MachineAction action)
            {
                Movement movement = action as Movement;
                InclinedPlaneActive inclinedPlane;
                if (!(action is Movement))
                {
                    inclinedPlane = null;
                }
                else
                {
                    inclinedPlane = StaticHolder0392.Get(movement);
                }
                return inclinedPlane != null;
            }

            /// <summary>
            /// The delegate is built once, bound to the shared Instance rather than this object,
            /// and kept in ActionPredicateNine for later calls. Any stops at the first match and
            /// returns false for an empty list; a null list makes Any throw ArgumentNullException.
            /// </summary>
            internal bool GroupHasMovement(KeyValuePair<int, List<MachineAction>> group)
            {
                List<MachineAction> actions = InstanceHolder1179.Get(ref group);
                Func<MachineAction, bool> predicate = ActionPredicateNine;
                if (predicate == null)
                {
                    predicate = new Func<MachineAction, bool>(Instance.MatchesMovementFilter);
                    ActionPredicateNine = predicate;
                }
                return actions.Any(predicate);
            }

            /// <summary>
            /// Movements are judged by Holder87.Extract. Every other action, null included, gets
            /// the same stored answer: the Int32 at offset 273420, where any nonzero value means
            /// true.
            /// </summary>
            internal bool MatchesMovementFilter(MachineAction action)
            {
                if (action is Movement)
                {
                    return Holder87.Extract((Movement)action);
                }
                return EmbeddedDataReader.ReadInt32(273420) != 0;
            }

            /// <summary>
            /// Same caching scheme as GroupHasMovement, with its own field ActionPredicateTen, so
            /// the two group checks never share a delegate.
            /// </summary>
            internal bool GroupHasAlternateMovement(KeyValuePair<int, List<MachineAction>> group)
            {
                List<MachineAction> actions = InstanceHolder1179.Get(ref group);
                Func<MachineAction, bool> predicate = ActionPredicateTen;
                if (predicate == null)
                {
                    predicate = new Func<MachineAction, bool>(Instance.MatchesAlternateFilter);
                    ActionPredicateTen = predicate;
                }
                return actions.Any(predicate);
            }

            /// <summary>
            /// Identical to MatchesMovementFilter for movements. The two differ only in the stored
            /// answer for non-movements, read here from offset 273424.
            /// </summary>
            internal bool MatchesAlternateFilter(MachineAction action)
            {
                if (action is Movement)
                {
                    return Holder87.Extract((Movement)action);
                }
                return EmbeddedDataReader.ReadInt32(273424) != 0;
            }

            internal bool IsMovementAction(MachineAction action)
            {
                return action is Movement;
            }

            /// <summary>
            /// Validity and GetPositionIndex both start from the same InstanceHolder0204 value, so
            /// a position's flag and its index come from one source.
            /// </summary>
            internal bool IsPositionValid(InterpolatedPosition position)
            {
                return SingletonHolder0704.Extract(InstanceHolder0204.Extract(position));
            }

            internal int GetPositionIndex(InterpolatedPosition position)
            {
                return Iris.Extract(InstanceHolder0204.Extract(position));
            }

            /// <summary>
            /// The entry's key, taken by SelfHolder0192, is compared with resource string 2873
            /// through InstanceHolder992.AreEqual, so the matching rules are those of that helper.
            /// </summary>
            internal bool IsAxisKindOne(KeyValuePair<string, AxisResult> axis)
            {
                return InstanceHolder992.AreEqual(SelfHolder0192.Get(ref axis), StringResources.ReadString(2873));
            }

            internal bool IsAxisKindTwo(KeyValuePair<string, AxisResult> axis)
            {
                return InstanceHolder992.AreEqual(SelfHolder0192.Get(ref axis), StringResources.ReadString(2876));
            }

            internal bool IsAxisKindThree(KeyValuePair<string, AxisResult> axis)
            {
                return InstanceHolder992.AreEqual(SelfHolder0192.Get(ref axis), StringResources.ReadString(2879));
            }

            /// <summary>
            /// Reads the same resource, 2876, as IsAxisKindTwo, so the two methods always return
            /// the same answer for the same entry.
            /// </summary>
            internal bool IsAxisKindTwoAlt(KeyValuePair<string, AxisResult> axis)
            {
                return InstanceHolder992.AreEqual(SelfHolder0192.Get(ref axis), StringResources.ReadString(2876));
            }

            /// <summary>
            /// Both sides are cast to uint, so the comparison is unsigned. For example, a
            /// compensation value of -1 becomes 4294967295 and counts as above any threshold that
            /// is not itself negative.
            /// </summary>
            internal bool IsMovementKindAbove(Movement movement)
            {
                return (uint)(int)CompensationExtractor.Extract(movement) > (uint)EmbeddedDataReader.ReadInt32(273428);
            }

            /// <summary>
            /// Each IsAxisSegmentKindN maps the segment's axis name to an integer through Steppe
            /// and tests it for equality with one stored Int32. Offsets rise by 4, one Int32 each:
            /// kind N reads 273432 + 4 × (N − 1), so kind 1 reads 273432 and kind 30 reads 273548.
            /// </summary>
            internal bool IsAxisSegmentKind1(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273432);
            }

            internal bool IsAxisSegmentKind2(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273436);
            }

            internal bool IsAxisSegmentKind3(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273440);
            }

            internal bool IsAxisSegmentKind4(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273444);
            }

            internal bool IsAxisSegmentKind5(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273448);
            }

            internal bool IsAxisSegmentKind6(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273452);
            }

            internal bool IsAxisSegmentKind7(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273456);
            }

            internal bool IsAxisSegmentKind8(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273460);
            }

            internal bool IsAxisSegmentKind9(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273464);
            }

            internal bool IsAxisSegmentKind10(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273468);
            }

            internal bool IsAxisSegmentKind11(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273472);
            }

            internal bool IsAxisSegmentKind12(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273476);
            }

            internal bool IsAxisSegmentKind13(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273480);
            }

            internal bool IsAxisSegmentKind14(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273484);
            }

            /// <summary>
            /// Each call reads its constant again through EmbeddedDataReader; nothing here caches
            /// it between calls.
            /// </summary>
            internal bool IsAxisSegmentKind15(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273488);
            }

            internal bool IsAxisSegmentKind16(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273492);
            }

            internal bool IsAxisSegmentKind17(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273496);
            }

            internal bool IsAxisSegmentKind18(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273500);
            }

            internal bool IsAxisSegmentKind19(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273504);
            }

            internal bool IsAxisSegmentKind20(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273508);
            }

            internal bool IsAxisSegmentKind21(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273512);
            }

            internal bool IsAxisSegmentKind22(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273516);
            }

            internal bool IsAxisSegmentKind23(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273520);
            }

            internal bool IsAxisSegmentKind24(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273524);
            }

            internal bool IsAxisSegmentKind25(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273528);
            }

            internal bool IsAxisSegmentKind26(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273532);
            }

            internal bool IsAxisSegmentKind27(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273536);
            }

            internal bool IsAxisSegmentKind28(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273540);
            }

            internal bool IsAxisSegmentKind29(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273544);
            }

            /// <summary>
            /// The methods do not check that the stored values differ. If two offsets hold the same
            /// value, both kinds accept the same segments.
            /// </summary>
            internal bool IsAxisSegmentKind30(AxisSegment segment)
            {
                return (int)Steppe.Extract(AxisNameAccessor.Extract(segment)) == EmbeddedDataReader.ReadInt32(273548);
            }
        }
    }
}
