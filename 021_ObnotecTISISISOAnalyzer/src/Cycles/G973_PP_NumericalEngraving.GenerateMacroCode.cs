/*
 * Emits the move sequence for one G973 engraving cycle by writing moves to the interpreter
 * runtime's writers in a fixed order: an approach, a move carrying the depth and base height,
 * three curved segments joined by two straight moves, and a closing move carrying only a feed.
 * Each coordinate is a constant from the runtime's numeric table scaled by the instance's
 * DepthFactor, unitScale and numberHeight2. For each curve, engravingType decides whether
 * CircularMoveWriter or ArcMoveWriter receives it. The nullable locals are shared by all moves, so
 * each one sets its own feed and centre values before writing.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles;

/// <summary>
/// Clase que representa el código G973 MC TISIS.
/// </summary>
public partial class G973_PP_NumericalEngraving : MacroFunctionBase
{
	#region métodos

	/// <summary>
	/// Genera los movimientos del ciclo de grabado.
	/// </summary>
	private void GenerateMacroCode()
	{
		// Nullable because the writers take null as "not given" and the locals start out with
		// nothing set; pdX and pdZ are plain doubles because every write that uses them assigns
		// them first.
		double? pdDepth = null;
		double? pdBaseHeight = null;
		double? pdFeed = null;
		double? pdCenterI = null;
		double? pdCenterK = null;
		double pdX;
		double pdZ;

		#region Aproximación

		// X scales by DepthFactor, unitScale and numberHeight2 while Z scales by unitScale alone;
		// with unitScale 2 and numberHeight2 3, X is six times DepthFactor times the table value,
		// while Z is only doubled.
		pdX = InterpreterRuntime.NumericConstants.ReadDouble(148584) * this.DepthFactor * this.unitScale * this.numberHeight2;
		pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148592) * this.unitScale;
		// Only X and Z are passed here and every other slot is null, so this approach move carries
		// no feed.
		InterpreterRuntime.MoveCommandWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, null, null, null);

		// Depth is negated before it is stored, so a positive Depth of 0.5 is sent as -0.5.
		InterpreterRuntime.NullableAssigner.Assign(ref pdDepth, -this.Depth);
		InterpreterRuntime.NullableAssigner.Assign(ref pdBaseHeight, this.BaseHeight);
		// X and Z are null here, so this move carries only the depth and base height values in
		// their own argument slots.
		InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, pdDepth, null, null, pdBaseHeight, null, null, null);

		#endregion

		#region Primer tramo

		// The first of three identical checks: when engravingType equals the table value,
		// CircularMoveWriter writes the curve, and for any other value ArcMoveWriter writes it,
		// with the same argument layout in both branches.
		if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(148600))
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148604) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148612) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148620) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148628) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			InterpreterRuntime.CircularMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148636) != 0);
		}
		else
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148640) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148648) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148656) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148664) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			// Same argument layout as the circular branch, but each table offset differs, so the
			// two branches read separate endpoints, centres and flags.
			InterpreterRuntime.ArcMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148672) != 0);
		}

		// This straight move links the first curve to the second and reuses feedForPenetration,
		// which is set again before the write.
		pdX = InterpreterRuntime.NumericConstants.ReadDouble(148676) * this.DepthFactor * this.unitScale * this.numberHeight2;
		pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148684) * this.unitScale;
		InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
		// Centre slots are null here, so the centres still held by pdCenterI and pdCenterK from
		// the curve above are not sent with this straight move.
		InterpreterRuntime.LinearMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, null, null);

		#endregion

		#region Segundo tramo

		// Same engravingType test as the first segment, but it compares against its own table
		// entry.
		if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(148692))
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148696) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148704) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148712) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148720) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			InterpreterRuntime.CircularMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148728) != 0);
		}
		else
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148732) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148740) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148748) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148756) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			InterpreterRuntime.ArcMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148764) != 0);
		}

		pdX = InterpreterRuntime.NumericConstants.ReadDouble(148768) * this.DepthFactor * this.unitScale * this.numberHeight2;
		pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148776) * this.unitScale;
		InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
		InterpreterRuntime.LinearMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, null, null);

		#endregion

		#region Tercer tramo

		// The third curve is not followed by a straight link; control goes directly to the closing
		// move.
		if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(148784))
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148788) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148796) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148804) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148812) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			InterpreterRuntime.CircularMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148820) != 0);
		}
		else
		{
			pdX = InterpreterRuntime.NumericConstants.ReadDouble(148824) * this.DepthFactor * this.unitScale * this.numberHeight2;
			pdZ = InterpreterRuntime.NumericConstants.ReadDouble(148832) * this.unitScale;
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterI, InterpreterRuntime.NumericConstants.ReadDouble(148840) * this.unitScale * this.numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pdCenterK, InterpreterRuntime.NumericConstants.ReadDouble(148848) * this.unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.feedForPenetration);
			InterpreterRuntime.ArcMoveWriter.Write(this, pdX, pdZ, null, null, null, null, null, null, null, null, null, pdFeed, null, pdCenterI, pdCenterK, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(148856) != 0);
		}

		#endregion

		#region Retorno

		// The closing move switches to PenetrationFeed rather than the feedForPenetration used by
		// the segments above.
		InterpreterRuntime.NullableAssigner.Assign(ref pdFeed, this.PenetrationFeed);
		// Only the feed slot is filled, so this move carries no X, Z or centre values and is the
		// last one written by the cycle.
		InterpreterRuntime.MoveCommandWriter.Write(this, null, null, pdFeed, null, null, null, null, null, null, null, null, null, null, null);

		#endregion
	}

	#endregion
}
