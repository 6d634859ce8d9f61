/*
 * Interprets the G970 block by loading its parameters into fields, deriving an angular step from
 * them, and emitting a sequence of two-axis moves whose targets follow that step angle.
 * InterpreteFunction fixes the order: DefaultValues reads current axis positions and parameter
 * values, ImplementParameters derives amplitudes, step and starting phase, SpindleAndAxes sets the
 * spindle and moves to the start, and PartRotationsCounter loops over the angle. The methods share
 * state only through the instance fields, so each one depends on the fields filled by the ones
 * before it. Each CreateInstance call returns a new bound object, so that state starts fresh per
 * block.
 */
using System.ComponentModel;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Mecanizado excéntrico
	/// </summary>
	[Function(HelpIdent = "G970", Name = "ISOAnalyzerG970_EccentricalTurningMode")]

	[MacroParameters(
	LineOrder = 1,
	KeyName = "A",
	ParameterName = "...",
	Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/void.png",
	Description = "ISOAnalyzer...Description",
	UnitType = EnumUnitType.None,
	IsOptional = false,
	ParameterType = typeof(int),
	Name = "ISOAnalyzer...Name")]
	public class G970_EccentricalTurningMode : MacroFunctionBase
	{
		#region Fields

		private int wSenseOfRotation;
		private int wSegmentsPerRevolution;
		private double dFeedrate;
		private double dAmplitudeOffset;
		private double dAmplitudeAxis1;
		private double dAmplitudeAxis2;
		private double dAngleStep;
		private int wStepCounter;
		private double dAngleLimit;
		/// <summary>
		/// Phase counter that selects how PartRotationsCounter treats the first axis and when its
		/// loop stops.
		/// </summary>
		private int wPhase;
		private double dCurrentAngle;
		private double dFirstAxisTarget;
		private double dSecondAxisTarget;
		private double dFirstAxisOffset;
		private int wSpindleIndex;
		private double dInitialPositionAxis1;
		private double dInitialPositionAxis2;
		private double dInitialPositionAxis3;
		private int wSpindleValue;
		private double dReferenceDiameter;
		private int wCycleMode;
		private double dApproachPositionAxis1;
		private double dApproachPositionAxis3;
		private double dPositioningFeedrate;

		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public G970_EccentricalTurningMode()
		{
		}

		#endregion

		#region IFunction Members

		/// <summary>
		/// Create a new instance
		/// </summary>
		/// <param name="_FunctionCodeElement"></param>
		/// <returns></returns>
		public override Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// A new object per code element keeps one block's field values from leaking into the
			// next.
			G970_EccentricalTurningMode _Function = new G970_EccentricalTurningMode();
			FunctionBinder.Initialize(_Function, _FunctionCodeElement);
			return _Function;
		}

		/// <summary>
		/// Interpreta la función G
		/// </summary>
		protected override void InterpreteFunction()
		{
			FunctionStarter.Run(this);

			this.DefaultValues();

			this.ImplementParameters();

			this.SpindleAndAxes();

			StaticHolder092.Execute(this);

			// The approach move is emitted only when the approach value differs from the position
			// read in DefaultValues, so no move is written when they match.
			if (this.dInitialPositionAxis1 != this.dApproachPositionAxis1)
			{
				LinearMoveWriter.Write(this, this.dApproachPositionAxis1, null, null, null, null, null, null, null, null, null, null, this.dPositioningFeedrate, null, null, null);
			}

			if (this.dInitialPositionAxis3 != this.dApproachPositionAxis3)
			{
				LinearMoveWriter.Write(this, null, null, this.dApproachPositionAxis3, null, null, null, null, null, null, null, null, this.dPositioningFeedrate, null, null, null);
			}

			// The move to the initial position runs both before and after the loop, so the loop
			// starts and ends at the same point.
			this.MoveToInitialPosition();

			this.PartRotationsCounter();

			this.MoveToInitialPosition();

			InstanceHolder0232.Execute(this);

			// Only axis 1 is returned to its initial position, and only if the approach step moved
			// it.
			if (this.dInitialPositionAxis1 != this.dApproachPositionAxis1)
			{
				LinearMoveWriter.Write(this, this.dInitialPositionAxis1, null, null, null, null, null, null, null, null, null, null, this.dPositioningFeedrate, null, null, null);
			}

			// FunctionFinisher closes the block opened by FunctionStarter at the start of this
			// method.
			FunctionFinisher.Run(this);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Any nonzero int stored at the offset counts as true.
		/// </summary>
		private static bool ConstantFlag(int _Offset)
		{
			return NumericConstants.ReadInt32(_Offset) != 0;
		}

		/// <summary>
		/// Each record spans 20 bytes: an int at _Offset, a double at +4 and flag ints at +12 and
		/// +16. This is why the offsets passed in by callers step by 20.
		/// </summary>
		private double EvaluateConstant(int _Offset)
		{
			return NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(_Offset), NumericConstants.ReadDouble(_Offset + 4), ConstantFlag(_Offset + 12), ConstantFlag(_Offset + 16));
		}

		private void DefaultValues()
		{
			//Calculamos el cabezal por el que se está realizando el mecanizado.
			this.wSpindleIndex = (int)this.EvaluateConstant(211272);

			// String 9003 is used both here to format the spindle register name and later as the
			// name of the spindle-value parameter.
			string _strSpindleNumber = RegisterNameBuilder.Format(StringTable.ReadString(9003), ValueBoxer.Box(ref this.wSpindleIndex));
			SpindleRegister _SpindleRegister = SpindleRegisterLookup.FindSpindleRegister(this, _strSpindleNumber);

			string _strAxisFormat = StringTable.ReadString(2879);
			double _dAxisNumber = this.EvaluateConstant(211292);
			string _strAxisNumber = RegisterNameBuilder.Format(_strAxisFormat, DoubleToText.Box(ref _dAxisNumber));
			AxisRegister _AxisRegister1 = AxisRegisterLookup.FindAxisRegister(this, _strAxisNumber);

			_strAxisFormat = StringTable.ReadString(2873);
			_dAxisNumber = this.EvaluateConstant(211312);
			_strAxisNumber = RegisterNameBuilder.Format(_strAxisFormat, DoubleToText.Box(ref _dAxisNumber));
			AxisRegister _AxisRegister2 = AxisRegisterLookup.FindAxisRegister(this, _strAxisNumber);

			_strAxisFormat = StringTable.ReadString(3165);
			_dAxisNumber = this.EvaluateConstant(211332);
			_strAxisNumber = RegisterNameBuilder.Format(_strAxisFormat, DoubleToText.Box(ref _dAxisNumber));
			AxisRegister _AxisRegister3 = AxisRegisterLookup.FindAxisRegister(this, _strAxisNumber);

			// The current positions of the three looked-up axes become the initial positions used
			// for the start, the loop and the return moves.
			this.dInitialPositionAxis1 = AxisPositionReader.ReadAxisPosition(this, _AxisRegister1);
			this.dInitialPositionAxis2 = AxisPositionReader.ReadAxisPosition(this, _AxisRegister2);
			this.dInitialPositionAxis3 = AxisPositionReader.ReadAxisPosition(this, _AxisRegister3);

			ParameterLoader.Apply(this, ref this.wCycleMode, StringTable.ReadString(4852), ConstantFlag(211352), ConstantFlag(211356), null, NumericConstants.ReadInt32(211360), NumericConstants.ReadInt32(211364));

			ParameterLoader.Apply(this, ref this.wSegmentsPerRevolution, StringTable.ReadString(4855), ConstantFlag(211368), ConstantFlag(211372), NumericConstants.ReadInt32(211380), NumericConstants.ReadInt32(211376), NumericConstants.ReadDouble(211384));

			// The spindle register's current value is passed in, which ties this parameter to the
			// spindle found above.
			ParameterLoader.Apply(this, ref this.wSpindleValue, StringTable.ReadString(9003), ConstantFlag(211392), ConstantFlag(211396), (int)SpindleStateGetter.ReadSpindleValue(this, _SpindleRegister), NumericConstants.ReadDouble(211400), NumericConstants.ReadDouble(211408));

			MacroBlockWriter.Invoke(this, ref this.dAmplitudeAxis1, StringTable.ReadString(9089), ConstantFlag(211416), ConstantFlag(211420), ConstantFlag(211424), ConstantFlag(211428), null, NumericConstants.ReadDouble(211432), NumericConstants.ReadDouble(211440));

			MacroBlockWriter.Invoke(this, ref this.dPositioningFeedrate, StringTable.ReadString(8338), ConstantFlag(211448), ConstantFlag(211452), ConstantFlag(211456), ConstantFlag(211460), null, NumericConstants.ReadDouble(211464), NumericConstants.ReadDouble(211472));

			MacroBlockWriter.Invoke(this, ref this.dFeedrate, StringTable.ReadString(9077), ConstantFlag(211480), ConstantFlag(211484), ConstantFlag(211488), ConstantFlag(211492), null, NumericConstants.ReadDouble(211496), NumericConstants.ReadDouble(211504));

			MacroBlockWriter.Invoke(this, ref this.dAmplitudeOffset, StringTable.ReadString(9074), ConstantFlag(211512), ConstantFlag(211516), ConstantFlag(211528), ConstantFlag(211532), NumericConstants.ReadDouble(211520), NumericConstants.ReadDouble(211536), NumericConstants.ReadDouble(211544));

			MacroBlockWriter.Invoke(this, ref this.dReferenceDiameter, StringTable.ReadString(8329), ConstantFlag(211552), ConstantFlag(211556), ConstantFlag(211588), ConstantFlag(211592), null, NumericConstants.ReadDouble(211560), this.EvaluateConstant(211568));

			// dReferenceDiameter goes in the slot that most other calls leave null, so it must be
			// loaded by the call above before this one runs.
			MacroBlockWriter.Invoke(this, ref this.dAmplitudeAxis2, StringTable.ReadString(8332), ConstantFlag(211596), ConstantFlag(211600), ConstantFlag(211604), ConstantFlag(211608), this.dReferenceDiameter, NumericConstants.ReadDouble(211612), NumericConstants.ReadDouble(211620));

			ParameterLoader.Apply(this, ref this.wSenseOfRotation, StringTable.ReadString(9080), ConstantFlag(211628), ConstantFlag(211632), NumericConstants.ReadInt32(211636), NumericConstants.ReadInt32(211640), NumericConstants.ReadInt32(211644));

			// The approach positions receive the initial axis positions in that same slot, so they
			// depend on the reads done at the top of this method.
			MacroBlockWriter.Invoke(this, ref this.dApproachPositionAxis1, StringTable.ReadString(2879), ConstantFlag(211648), ConstantFlag(211652), ConstantFlag(211656), ConstantFlag(211660), this.dInitialPositionAxis1, NumericConstants.ReadDouble(211664), NumericConstants.ReadDouble(211672));

			MacroBlockWriter.Invoke(this, ref this.dApproachPositionAxis3, StringTable.ReadString(3165), ConstantFlag(211680), ConstantFlag(211684), ConstantFlag(211688), ConstantFlag(211692), this.dInitialPositionAxis3, NumericConstants.ReadDouble(211696), NumericConstants.ReadDouble(211704));
		}

		private void ImplementParameters()
		{
			// The offset widens one amplitude and narrows the other: amplitudes 10 and 10 with
			// offset 2 become axis 1 = 8 and axis 2 = 12.
			this.dAmplitudeAxis2 += this.dAmplitudeOffset;
			this.dAmplitudeAxis1 -= this.dAmplitudeOffset;
			// The constant is divided by the segment count and multiplied by the sense of
			// rotation. A sense of -1 therefore reverses the sign of every angle the loop
			// produces.
			this.dAngleStep = NumericConstants.ReadDouble(211712) / this.wSegmentsPerRevolution * this.wSenseOfRotation;
			// The counter, angle limit and phase are reset from constants here, so
			// PartRotationsCounter starts from the same state on every run.
			this.wStepCounter = NumericConstants.ReadInt32(211720);
			this.dAngleLimit = NumericConstants.ReadDouble(211724);
			this.wPhase = NumericConstants.ReadInt32(211732);
		}

		private void SpindleAndAxes()
		{
			StaticHolder056.SetSpindle(this, this.wSpindleIndex, this.wSpindleValue);

			// The reference diameter is scaled by the ratio of two stored constants before it is
			// written.
			StaticHolder0182.Write(this, this.dReferenceDiameter * NumericConstants.ReadDouble(211736) / NumericConstants.ReadDouble(211744), null, null, null);

			SingletonHolder007.Execute(this, ConstantFlag(211752), ConstantFlag(211756));

			PostStepHandler.Prepare(this);
			InstanceHolder575.Execute(this);
			InstanceHolder1039.Reset(this);

			// The first move to the start uses the cutting feedrate, not dPositioningFeedrate.
			LinearMoveWriter.Write(this, this.dInitialPositionAxis1, this.dInitialPositionAxis2, null, null, null, null, null, null, null, null, null, this.dFeedrate, null, null, null);
		}

		private void MoveToInitialPosition()
		{
			InstanceHolder103.Move(this, this.dInitialPositionAxis1, this.dInitialPositionAxis2, null, null, null, null, this.dFeedrate);
		}

		private void PartRotationsCounter()
		{
			do
			{
				// The angle is recomputed from the counter each pass, not accumulated, so
				// resetting wStepCounter restarts the angle.
				this.dCurrentAngle = this.dAngleStep * this.wStepCounter;

				// While the phase is at or below the threshold, axis 1 is computed from a fixed
				// stored angle instead of the current one.
				if (this.wPhase <= NumericConstants.ReadInt32(211760))
				{
					this.dFirstAxisOffset = SingletonHolder23.Compute(NumericConstants.ReadDouble(211764)) * this.dAmplitudeAxis1;
				}
				else
				{
					this.dFirstAxisOffset = SingletonHolder23.Compute(this.dCurrentAngle) * this.dAmplitudeAxis1;
				}

				this.dFirstAxisTarget = this.dFirstAxisOffset * NumericConstants.ReadDouble(211772);
				// Axis 2 always follows the current angle, whatever the phase.
				this.dSecondAxisTarget = InstanceHolder102.Cosine(this.dCurrentAngle) * this.dAmplitudeAxis2;

				// Inside the limit, this branch emits a move and changes nothing but the counter
				// at the end of the loop. Only the other branches can move the phase toward its
				// stop value.
				if (MathOps.Abs(this.dCurrentAngle) < this.dAngleLimit)
				{
					InstanceHolder103.Move(this, this.dFirstAxisTarget, this.dSecondAxisTarget, null, null, null, null, this.dFeedrate);
				}
				else if (this.wPhase == NumericConstants.ReadInt32(211780))
				{
					// This transition resets counter, limit and phase and emits no move in this
					// pass. The counter is still incremented below, so the next angle is one step
					// past the reset value.
					this.wStepCounter = NumericConstants.ReadInt32(211784);
					this.dAngleLimit = NumericConstants.ReadDouble(211788);
					this.wPhase = NumericConstants.ReadInt32(211796);
				}
				else
				{
					if (this.wPhase < NumericConstants.ReadInt32(211800))
					{
						this.wPhase = (int)MathRounder.Round(this.wPhase + NumericConstants.ReadDouble(211804));
					}
					else
					{
						if (this.wPhase == NumericConstants.ReadInt32(211812))
						{
							// The phase is remapped first and then still advanced, so both changes
							// apply in the same pass.
							this.wPhase = NumericConstants.ReadInt32(211816);
						}
						this.wPhase = (int)MathRounder.Round(this.wPhase + NumericConstants.ReadDouble(211820));
						// The limit grows by a stored amount, which lets the angle run further
						// before the next phase change.
						this.dAngleLimit = NumericConstants.ReadDouble(211828) + this.dAngleLimit;
					}

					InstanceHolder103.Move(this, this.dFirstAxisTarget, this.dSecondAxisTarget, null, null, null, null, this.dFeedrate);
				}

				// The counter advances on every pass, including the pass that resets it.
				this.wStepCounter += NumericConstants.ReadInt32(211836);
			} while (this.wPhase != NumericConstants.ReadInt32(211840));
		}

		#endregion
	}
}
