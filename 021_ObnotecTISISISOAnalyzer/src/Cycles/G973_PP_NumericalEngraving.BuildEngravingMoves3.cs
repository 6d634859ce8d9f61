/*
 * Emits one fixed engraving path as a sequence of move commands on this macro instance: a
 * positioning move to a start point, a plunge to depth, a run of arc, circular and linear cutting
 * moves, and a final retract. Every coordinate comes from a numeric constant read by index and
 * then scaled. The shape is therefore fixed by the stored constants, and only its size and depth
 * vary with the instance fields. The path is a straight run of Write calls with no loops. Three
 * separate tests of engravingType choose between alternative move groups at three points along it.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
public partial class G973_PP_NumericalEngraving : MacroFunctionBase
{
    /// <summary>
    /// Takes no arguments and returns nothing. It reads unitScale, numberHeight, numberHeight2,
    /// Depth, DepthFactor, BaseHeight, feedForPenetration and engravingType from the instance. In
    /// each coordinate pair, the first value is multiplied by unitScale and numberHeight2 and the
    /// second by unitScale alone. For example, a constant of 0.5 with unitScale 2 and numberHeight2
    /// 3 gives 3.0 for a first value, but only 1.0 for a second value.
    /// </summary>
    private void BuildEngravingMoves3 ()
    {
      // These five nullable locals are reused as scratch values, and their roles change from move
      // to move. In the else branches, for example, valueE carries a coordinate and valueA the
      // feed. What matters is the argument slot each one is passed in, not its name.
      double? valueA = null;
      double? valueB = null;
      double? valueC = null;
      double? valueD = null;
      double? valueE = null;

      // Approach of the start point
      InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155684) * unitScale * numberHeight2);
      // This second value gets no numberHeight2 factor, so a change in numberHeight2 leaves it
      // unchanged.
      InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155692) * unitScale);
      // The start move fills only slots 2 and 3, while the retract at the end fills only slot 1.
      InterpreterRuntime.MoveCommandWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, null, null, null);

      // Plunge to the engraving depth
      InterpreterRuntime.NullableAssigner.Assign(ref valueB, -Depth * DepthFactor);
      // This overwrites the start coordinate that valueA held; that value is no longer needed once
      // the start move has been written.
      InterpreterRuntime.NullableAssigner.Assign(ref valueA, BaseHeight);
      // The plunge fills only slot 7 with the depth and slot 12 with BaseHeight. Depth is negated,
      // so a positive Depth gives a negative value: Depth 0.3 with DepthFactor 2 passes -0.6.
      InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

      // This is the first of three engravingType tests. Each test reads its own constant index, so
      // the three choices need not agree. Both branches emit three moves using the same writers in
      // mirrored order: arc, arc, circular here, and circular, circular, arc in the else branch.
      if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(155700))
      {
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155704) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155712) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155720) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155728) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
        // Each arc and circular call takes two scaled pairs, in slots 2–3 and 15–16, with
        // feedForPenetration in slot 12. The last argument is a flag that is true when its integer
        // constant is nonzero.
        InterpreterRuntime.ArcMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155736) != 0);

        // The variables swap roles here: valueE and valueD now hold the first pair, valueC and
        // valueB the second, and valueA the feed. They still reach the same slots as in the call
        // above.
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(155740) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155748) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155756) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155764) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
        // This has the same slot layout as the first arc. Only the constants read differ.
        InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155772) != 0);

        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155776) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155784) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155792) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155800) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
        // This closes the first branch with a circular move in the same slot layout.
        InterpreterRuntime.CircularMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155808) != 0);
      }
      else
      {
        // Here valueE and valueD carry the first pair and valueA the feed, matching the layout of
        // the call that follows.
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(155812) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155820) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155828) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155836) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
        // This opens the else branch with a circular move rather than an arc.
        InterpreterRuntime.CircularMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155844) != 0);

        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155848) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155856) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155864) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155872) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
        // This has the same layout as the circular move above, with the variables back in their
        // A-to-E roles.
        InterpreterRuntime.CircularMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155880) != 0);

        InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(155884) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155892) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155900) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155908) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
        // The else branch ends with an arc. Whichever branch ran, all five locals now hold values.
        InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155916) != 0);
      }

      // Both branches rejoin here with a linear move taking its first pair from valueA and valueB.
      InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155920) * unitScale * numberHeight2);
      InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155928) * unitScale);
      InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
      // valueD still holds a coordinate left over from the branch above. Clearing it keeps slot 11
      // of this linear move empty; without this line, the leftover value would be passed.
      valueD = null;
      // valueC carries feedForPenetration in slot 12, the same slot the arc and circular calls use
      // for the feed.
      InterpreterRuntime.LinearMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, valueD, valueC, null, null, null);

      // This second test picks a single move: a circular move when it matches, otherwise an arc.
      if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(155936))
      {
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(155940) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(155948) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155956) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155964) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
        // Here valueC and valueB form the first pair, valueA and valueD the second, and valueE the
        // feed.
        InterpreterRuntime.CircularMoveWriter.Write(this, null, valueC, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueA, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(155972) != 0);
      }
      else
      {
        // valueE and valueD form the first pair, valueA and valueB the second, and valueC carries
        // the feed.
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(155976) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(155984) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(155992) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(156000) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
        InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null, valueC, null, null, valueA, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156008) != 0);
      }

      // This linear move takes its first pair in valueC and valueB, with valueA as the feed in
      // slot 12.
      InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(156012) * unitScale * numberHeight2);
      InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(156020) * unitScale);
      InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
      // This clears the leftover branch coordinate for the same reason as the earlier linear move,
      // keeping slot 11 empty.
      valueD = null;
      InterpreterRuntime.LinearMoveWriter.Write(this, null, valueC, valueB, null, null, null, null, null, null, null, valueD, valueA, null, null, null);

      // The third test picks a circular move when it matches, otherwise an arc, before the
      // retract.
      if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(156028))
      {
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(156032) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(156040) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(156048) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(156056) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
        InterpreterRuntime.CircularMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156064) != 0);
      }
      else
      {
        // This mirrors the earlier else-branch layout: valueE and valueD form the first pair and
        // valueA carries the feed.
        InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(156068) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(156076) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(156084) * unitScale * numberHeight2);
        InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(156092) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
        InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156100) != 0);
      }

      // Retract to the number height
      double? retract = new double?(numberHeight);
      // The retract sets only slot 1 and uses numberHeight, not the numberHeight2 that scales the
      // coordinates. The two heights can therefore differ without changing the engraved shape.
      InterpreterRuntime.MoveCommandWriter.Write(this, retract, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }
}
}
