/*
 * Emits the tool path for one engraved number as a fixed sequence of move commands whose
 * coordinates are read from keyed numeric constants. EmitEngravingMoves writes a positioning move,
 * a depth move, then linear and curved segments, and finally the penetration feed. The helper
 * methods scale each constant before it is written. The engraving type decides which writer each
 * curved segment uses.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  public partial class G973_NumericalEngraving: MacroFunctionBase
  {
    private void EmitEngravingMoves()
    {
      // Positioning move: the first coordinate is scaled by height, the second by unit scale only.
      InterpreterRuntime.MoveCommandWriter.Write(this, ScaledByHeight(240308), ScaledByUnit(240316),
        null, null, null, null, null, null, null, null, null,
        null, null, null);

      // Plunges to the negated engraving depth, with totalNumberWidth in the argument slot where
      // later linear moves pass NumberHeight.
      InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null,
        -this.engravingDepth, null, null, this.totalNumberWidth,
        null, null, null);

      LinearMove(240324, 240332);

      // The same engravingType test is repeated for the second curve, so both curves use the same
      // writer.
      if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(240340))
      {
        ArcMove(240344, 240352, 240360, 240368, 240376);
      }
      else
      {
        CircularMove(240380, 240388, 240396, 240404, 240412);
      }

      LinearMove(240416, 240424);

      if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(240432))
      {
        ArcMove(240436, 240444, 240452, 240460, 240468);
      }
      else
      {
        CircularMove(240472, 240480, 240488, 240496, 240504);
      }

      LinearMove(240508, 240516);
      LinearMove(240524, 240532);
      LinearMove(240540, 240548);

      // Ends by writing only the penetration feed.
      InterpreterRuntime.MoveCommandWriter.Write(this, null, null, this.FeedForPenetration,
        null, null, null, null, null, null, null, null,
        null, null, null);
    }

    private double ScaledByHeight(int key)
    {
      // For example, a constant of 0.5 with numberScale 1, unitScale 1 and numberHeight 10 gives
      // 5.
      return InterpreterRuntime.NumericConstants.GetDouble(key) * this.numberScale * this.unitScale * this.numberHeight;
    }

    private double ScaledByUnit(int key)
    {
      return InterpreterRuntime.NumericConstants.GetDouble(key) * this.unitScale;
    }

    private void LinearMove(int xKey, int zKey)
    {
      InterpreterRuntime.LinearMoveWriter.Write(this, ScaledByHeight(xKey), ScaledByUnit(zKey),
        null, null, null, null, null, null, null, null, null,
        this.NumberHeight,
        null, null, null);
    }

    private void ArcMove(int xKey, int zKey, int offsetXKey, int offsetZKey, int flagKey)
    {
      // The first offset is scaled by unitScale and numberHeight but not by numberScale, unlike
      // the endpoint. Any nonzero flag constant becomes true.
      InterpreterRuntime.ArcMoveWriter.Write(this, ScaledByHeight(xKey), ScaledByUnit(zKey),
        null, null, null, null, null, null, null, null, null,
        this.NumberHeight, null,
        InterpreterRuntime.NumericConstants.GetDouble(offsetXKey) * this.unitScale * this.numberHeight,
        ScaledByUnit(offsetZKey), null,
        null, null, InterpreterRuntime.NumericConstants.GetInt(flagKey) != 0);
    }

    private void CircularMove(int xKey, int zKey, int offsetXKey, int offsetZKey, int flagKey)
    {
      InterpreterRuntime.CircularMoveWriter.Write(this, ScaledByHeight(xKey), ScaledByUnit(zKey),
        null, null, null, null, null, null, null, null, null,
        this.NumberHeight, null,
        InterpreterRuntime.NumericConstants.GetDouble(offsetXKey) * this.unitScale * this.numberHeight,
        ScaledByUnit(offsetZKey), null,
        null, null, InterpreterRuntime.NumericConstants.GetInt(flagKey) != 0);
    }
  }
}
