/*
 * Reads the parameters of a G952 block and, when the activation parameter A matches a value read
 * through EmbeddedDataReader, sets up a coupled spindle pair for hobbing or milling. Otherwise it
 * cancels the coupling. CreateInstance builds a fresh instance bound to its CodeElement, and
 * InterpreteFunction then does all the work in a fixed order. That order is: read the parameters
 * into fields, resolve the tool and corrector, work out the material spindle number, direction and
 * speed, then the ratio and sign. Last, it restores the prime spindle, sets the material spindle
 * speed and executes the coupling. The fields carry values between these steps within one
 * interpretation.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
	/// <summary>
	/// The macro function is starting a hobbing or milling process.
	/// </summary>
	[Function(HelpIdent = "G952", Name = "ISOAnalyzerG952_HobbingMode")]
	[MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "ActivationMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_A_ALL.png", Description = "ISOAnalyzerSpecialFunctionActivationParameterDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionActivationParameterName")]
	[MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NumberOfTeethOnPart", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_B_ALL.png", Description = "ISOAnalyzerHobbingModePartTeethNumberDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerHobbingModePartTeethNumberName")]
	[MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "NumberOfCutterOnTool", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_C_ALL.png", Description = "ISOAnalyzerHobbingModeMillingTeethNumberDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHobbingModeMillingTeethNumberName")]
	[MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "SensRotationTool", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_E_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolRotationDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionToolRotationName")]
	[MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "AngleOffset", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_F_ALL.png", Description = "ISOAnalyzerSpecialFunctionDephasingDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerSpecialFunctionDephasingName")]
	[MacroParameters(LineOrder = 6, KeyName = "M", ParameterName = "MaterialOrderRotation", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_M_ALL.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpindleDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName")]
	[MacroParameters(LineOrder = 7, KeyName = "S", ParameterName = "MaterialSpindleSpeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_S_ALL.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpeedDescription", UnitType = EnumUnitType.SpindleSpeed, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName")]
	[MacroParameters(LineOrder = 8, KeyName = "T", ParameterName = "ToolNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_T_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionToolNumberName")]
	[MacroParameters(LineOrder = 9, KeyName = "D", ParameterName = "CorrectorToolNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_D_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", DefaultText = "0", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionToolCorrectorName")]
	[MacroParameters(LineOrder = 10, KeyName = "R", ParameterName = "PersonalToolRatio", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G952_R_ALL.png", Description = "ISOAnalyzerSpecialFunctionCustomerRatioDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerSpecialFunctionCustomerRatioName")]
	public class G952_HobbingMode : MacroFunctionBase {
		// Decides the branch in InterpreteFunction: one value read from EmbeddedDataReader starts
		// the coupling, and any other value cancels it.
		private int spindleActivationMode;
		private int cutterTeethNumberOnPart;
		private int cutterTeethNumberOnTool;
		private int correctorNumber;
		private int toolRotationSense;
		private double originAngleAdjustment;
		private int materialSpindle;
		private double personalToolRatio;
		private int materialSpindleSpeed;
		private int toolNumber;
		// Set from the comparison of personalToolRatio with a threshold, then multiplied into
		// rotationFactor.
		private int ratioSign;
		// Tool teeth count divided by part teeth count, computed in floating point.
		private double materialToolStep;
		private double synchronizationRatio;
		private int primeSpindle;
		// Either ratioSign or a table value times ratioSign, depending on tool rotation sense and
		// the sign of the material spindle speed; it scales couplingFactor in the final Execute
		// call.
		private int rotationFactor;
		private int materialSpindleNumber;
		private int couplingFactor;
		private int toolSpindleNumber;
		// Set from the remainder of materialSpindle, or from a table value when parameter M is
		// absent; it decides whether materialSpindleSpeed is scaled.
		private int materialDirection;

		/// <summary>
		/// Create a new instance of this macro function.
		/// </summary>
		/// <param name="_FunctionCodeElement">The <see cref="CodeElement"/> instance containing the required parameters to parse.</param>
		/// <returns>The created instance.</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
			// Each call returns a new object, so all fields start at their default values for the
			// next interpretation.
			G952_HobbingMode _Function = new G952_HobbingMode();

			ServiceLocator.WarehouseBins.Initialize(_Function, _FunctionCodeElement);

			return _Function;
		}

		/// <summary>
		/// Interpretes the function.
		/// </summary>
		protected override void InterpreteFunction() {
			// The channel is built from the machine and spindle of this function's context and is
			// used only to look up the active tool.
			InterpretationDataChannel _ActiveDataChannel = ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(ServiceLocator.InstanceHolder0392.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)));

			// Evaluated before the activation branch, so both the coupling path and the cancel
			// path can hand it back to SingletonHolder0985.Set at the end.
			primeSpindle = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(265396), ServiceLocator.EmbeddedDataReader.ReadDouble(265400), ServiceLocator.EmbeddedDataReader.ReadInt32(265408) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265412) != 0);
			ActiveToolValue _ActiveTool = ServiceLocator.InstanceHolder11312.GetActiveTool(_ActiveDataChannel);

			double? _FirstBound = default(double?);
			// The three nullable bounds are shared scratch values that are passed by position.
			// Each one is reassigned or reset before each parameter read, so changing the order of
			// these assignments changes which limit goes to which argument.
			ServiceLocator.Sentinel114.Assign(ref _FirstBound, ServiceLocator.EmbeddedDataReader.ReadDouble(265424));
			double? _SecondBound = default(double?);
			ServiceLocator.Sentinel114.Assign(ref _SecondBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265432));
			double? _ThirdBound = default(double?);
			// At this point _ThirdBound is still null and is passed first, ahead of the two bounds
			// that have just been assigned.
			ServiceLocator.ParameterReader.Apply(this, ref spindleActivationMode, ServiceLocator.StringResources.ReadString(4852), ServiceLocator.EmbeddedDataReader.ReadInt32(265416) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265420) != 0, _ThirdBound, _FirstBound, _SecondBound);

			if (spindleActivationMode == ServiceLocator.EmbeddedDataReader.ReadInt32(265436)) {

				ServiceLocator.Sentinel114.Assign(ref _SecondBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265448));
				_FirstBound = default(double?);
				// _FirstBound is reset to null just before this read, so this call gets a null
				// first bound and the freshly assigned _SecondBound.
				ServiceLocator.ParameterReader.Apply(this, ref cutterTeethNumberOnPart, ServiceLocator.StringResources.ReadString(4855), ServiceLocator.EmbeddedDataReader.ReadInt32(265440) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265444) != 0, _FirstBound, _SecondBound, ServiceLocator.EmbeddedDataReader.ReadDouble(265452));

				ServiceLocator.ParameterReader.Apply(this, ref cutterTeethNumberOnTool, ServiceLocator.StringResources.ReadString(2876), ServiceLocator.EmbeddedDataReader.ReadInt32(265460) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265464) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265468), ServiceLocator.EmbeddedDataReader.ReadInt32(265472), ServiceLocator.EmbeddedDataReader.ReadDouble(265476));

				ServiceLocator.ParameterReader.Apply(this, ref toolRotationSense, ServiceLocator.StringResources.ReadString(9089), ServiceLocator.EmbeddedDataReader.ReadInt32(265484) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265488) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265492), ServiceLocator.EmbeddedDataReader.ReadInt32(265496), ServiceLocator.EmbeddedDataReader.ReadInt32(265500));

				ServiceLocator.Sentinel114.Assign(ref _SecondBound, ServiceLocator.EmbeddedDataReader.ReadDouble(265508));
				ServiceLocator.Sentinel114.Assign(ref _FirstBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265516));
				ServiceLocator.Sentinel114.Assign(ref _ThirdBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265520));
				ServiceLocator.InstanceHolder1198.Invoke(this, ref originAngleAdjustment, ServiceLocator.StringResources.ReadString(8338), ServiceLocator.EmbeddedDataReader.ReadInt32(265504) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265524) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265528) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265532) != 0, _SecondBound, _FirstBound, _ThirdBound);

				// If the tool number is not given in the block, it falls back on the active tool's
				// number through ActiveToolNumberReader.Wrap.
				ServiceLocator.ParameterReader.Apply(this, ref toolNumber, ServiceLocator.StringResources.ReadString(1480), ServiceLocator.EmbeddedDataReader.ReadInt32(265536) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265540) != 0, ServiceLocator.ActiveToolNumberReader.Wrap(_ActiveTool), ServiceLocator.EmbeddedDataReader.ReadDouble(265544), ServiceLocator.EmbeddedDataReader.ReadDouble(265552));

				// The default for the corrector depends on whether the tool number parameter was
				// written. With an explicit tool, table values are used. Without one, the default
				// comes from the active tool through SelfHolder0082.Read.
				if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(1480))) {
					ServiceLocator.ParameterReader.Apply(this, ref correctorNumber, ServiceLocator.StringResources.ReadString(9000), ServiceLocator.EmbeddedDataReader.ReadInt32(265560) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265564) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(265568), ServiceLocator.EmbeddedDataReader.ReadDouble(265576), ServiceLocator.EmbeddedDataReader.ReadDouble(265584));
				} else {
					ServiceLocator.ParameterReader.Apply(this, ref correctorNumber, ServiceLocator.StringResources.ReadString(9000), ServiceLocator.EmbeddedDataReader.ReadInt32(265592) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265596) != 0, ServiceLocator.SelfHolder0082.Read(_ActiveTool), ServiceLocator.EmbeddedDataReader.ReadDouble(265600), ServiceLocator.EmbeddedDataReader.ReadDouble(265608));
				}

				// Runs only after both toolNumber and correctorNumber are resolved, so it gets the
				// final pair, including values that came from defaults.
				ServiceLocator.TableHolder.WriteParameter(this, toolNumber, correctorNumber);

				// When the material spindle parameter is given, it is split into a spindle number
				// (floor of a division) and a remainder that picks the direction.
				if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(7801))) {
					ServiceLocator.Sentinel114.Assign(ref _ThirdBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265624));
					ServiceLocator.Sentinel114.Assign(ref _FirstBound, ServiceLocator.EmbeddedDataReader.ReadInt32(265628));
					_SecondBound = default(double?);
					ServiceLocator.ParameterReader.Apply(this, ref materialSpindle, ServiceLocator.StringResources.ReadString(7801), ServiceLocator.EmbeddedDataReader.ReadInt32(265616) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265620) != 0, _SecondBound, _ThirdBound, _FirstBound);

					// The division is done in floating point and then floored and cast to int. The
					// next line subtracts the product to get the remainder.
					materialSpindleNumber = (int)ServiceLocator.FloorCalculator.Floor(materialSpindle / ServiceLocator.EmbeddedDataReader.ReadDouble(265632));

					int _SpindleRemainder = materialSpindle - materialSpindleNumber * ServiceLocator.EmbeddedDataReader.ReadInt32(265640);

					// Only two remainder values are accepted. Any other remainder reports a
					// message with the formatted parameter, and materialDirection keeps the value
					// it already had.
					if (_SpindleRemainder == ServiceLocator.EmbeddedDataReader.ReadInt32(265644)) {
						materialDirection = ServiceLocator.EmbeddedDataReader.ReadInt32(265648);
					} else if (_SpindleRemainder == ServiceLocator.EmbeddedDataReader.ReadInt32(265652)) {
						materialDirection = ServiceLocator.EmbeddedDataReader.ReadInt32(265656);
					} else {

						List<object> _MessageParameters = ServiceLocator.InstanceHolder1006.CreateList();

						ServiceLocator.MapperHolder.Add(_MessageParameters, ServiceLocator.SingletonHolder1074.Format(ServiceLocator.StringResources.ReadString(7801), ServiceLocator.InstanceHolder10.Box(ref materialSpindle)));
						List<object> _TechnologicalInformation = _MessageParameters;

						// The method does not return here. If Report returns, interpretation
						// carries on with whatever materialDirection holds.
						ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), _TechnologicalInformation);

					}

				} else {

					// Without the material spindle parameter, the spindle number is evaluated from
					// the context and the direction is fixed to a table value.
					materialSpindleNumber = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(265660), ServiceLocator.EmbeddedDataReader.ReadDouble(265664), ServiceLocator.EmbeddedDataReader.ReadInt32(265672) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265676) != 0);
					materialDirection = ServiceLocator.EmbeddedDataReader.ReadInt32(265680);
				}

				// This must come after the material spindle number is known, because the fallback
				// path uses that number to find the spindle register.
				if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9003))) {
					_FirstBound = default(double?);
					ServiceLocator.ParameterReader.Apply(this, ref materialSpindleSpeed, ServiceLocator.StringResources.ReadString(9003), ServiceLocator.EmbeddedDataReader.ReadInt32(265684) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265688) != 0, _FirstBound, ServiceLocator.EmbeddedDataReader.ReadDouble(265692), ServiceLocator.EmbeddedDataReader.ReadDouble(265700));
					if (materialDirection == ServiceLocator.EmbeddedDataReader.ReadInt32(265708)) {
						// The speed taken from the block is scaled by a table value only when the
						// derived direction matches, so the direction found above carries into the
						// speed's sign.
						materialSpindleSpeed *= ServiceLocator.EmbeddedDataReader.ReadInt32(265712);
					}
				} else {
					// The speed parameter name is formatted with the material spindle number to
					// find the register, and the current speed is read from that register.
					string _SpindleCommandType = ServiceLocator.SingletonHolder1074.Format(ServiceLocator.StringResources.ReadString(9003), ServiceLocator.InstanceHolder10.Box(ref materialSpindleNumber));

					SpindleRegister _SpindleRegister = ServiceLocator.InstanceHolder662.FindSpindleRegister(this, _SpindleCommandType);

					materialSpindleSpeed = (int)ServiceLocator.InstanceHolder111.ReadSpindleValue(this, _SpindleRegister);

				}

				// The tool offset is applied after the tool and corrector have been written and
				// the spindle speed resolved.
				ServiceLocator.StaticHolder094.SetOffset(this, toolNumber, correctorNumber);

				// The default for the personal ratio comes from InstanceHolder0495.Read(this) and
				// is placed in the first bound position for the following Invoke.
				ServiceLocator.Sentinel114.Assign(ref _FirstBound, ServiceLocator.InstanceHolder0495.Read(this));
				ServiceLocator.InstanceHolder1198.Invoke(this, ref personalToolRatio, ServiceLocator.StringResources.ReadString(9101), ServiceLocator.EmbeddedDataReader.ReadInt32(265716) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265720) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265724) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265728) != 0, _FirstBound, ServiceLocator.EmbeddedDataReader.ReadDouble(265732), ServiceLocator.EmbeddedDataReader.ReadDouble(265740));
				// A ratio equal to this table value is reported, but execution goes on. Later
				// steps still use the value to compute ratioSign and synchronizationRatio.
				if (personalToolRatio == ServiceLocator.EmbeddedDataReader.ReadDouble(265748)) {

					List<object> _MessageParameters = ServiceLocator.InstanceHolder1006.CreateList();

					ServiceLocator.MapperHolder.Add(_MessageParameters, ServiceLocator.SingletonHolder1074.Format(ServiceLocator.StringResources.ReadString(9101), ServiceLocator.SingletonHolder1002.Box(ref personalToolRatio)));
					List<object> _TechnologicalInformation = _MessageParameters;

					ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), _TechnologicalInformation);

				}

				if (personalToolRatio > ServiceLocator.EmbeddedDataReader.ReadDouble(265756)) {
					ratioSign = ServiceLocator.EmbeddedDataReader.ReadInt32(265764);
				} else {
					ratioSign = ServiceLocator.EmbeddedDataReader.ReadInt32(265768);
				}

				// Because && binds tighter than ||, this reads (sense matches the first value AND
				// speed is below its limit) OR (sense matches the second value AND speed is above
				// its limit). In either case rotationFactor keeps ratioSign; otherwise it is
				// multiplied by a table factor.
				if (toolRotationSense == ServiceLocator.EmbeddedDataReader.ReadInt32(265772) && materialSpindleSpeed < ServiceLocator.EmbeddedDataReader.ReadInt32(265776) || (toolRotationSense == ServiceLocator.EmbeddedDataReader.ReadInt32(265780) && materialSpindleSpeed > ServiceLocator.EmbeddedDataReader.ReadInt32(265784))) {
					rotationFactor = ratioSign;
				} else {
					rotationFactor = ServiceLocator.EmbeddedDataReader.ReadInt32(265788) * ratioSign;
				}

				// The cast to double avoids integer division. For example, 2 tool teeth and 40
				// part teeth give 0.05, where int division would give 0. A part teeth count of
				// zero produces infinity or NaN rather than an exception.
				materialToolStep = cutterTeethNumberOnTool / (double)cutterTeethNumberOnPart;
				// With the step 0.05 and personalToolRatio −3, this is 0.05 × PenRack.Abs(−3) =
				// 0.15. The sign of the ratio reaches the coupling only through ratioSign.
				synchronizationRatio = materialToolStep * ServiceLocator.PenRack.Abs(personalToolRatio);
				// The synchronization ratio is passed to InstanceHolder302.Check together with a
				// table value before any spindle is commanded.
				ServiceLocator.InstanceHolder302.Check(this, synchronizationRatio, ServiceLocator.EmbeddedDataReader.ReadDouble(265792));
				toolSpindleNumber = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(265800), ServiceLocator.EmbeddedDataReader.ReadDouble(265804), ServiceLocator.EmbeddedDataReader.ReadInt32(265812) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265816) != 0);
				// Both the tool spindle number and the coupling factor are evaluated from the
				// context at this point, not taken from the block.
				couplingFactor = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(265820), ServiceLocator.EmbeddedDataReader.ReadDouble(265824), ServiceLocator.EmbeddedDataReader.ReadInt32(265832) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(265836) != 0);

				ServiceLocator.SingletonHolder0985.Set(this, primeSpindle);
				ServiceLocator.StaticHolder056.SetSpindle(this, materialSpindleNumber, materialSpindleSpeed);
				// The order is fixed: prime spindle, then material spindle speed, then coupling.
				// The coupling receives couplingFactor × rotationFactor, the angle offset F and
				// the material spindle number.
				ServiceLocator.SingletonHolder0012.Execute(this, toolSpindleNumber, couplingFactor * rotationFactor, new double?(originAngleAdjustment), new int?(materialSpindleNumber));
				// The return keeps the coupling path from reaching the cancel call below.
				return;

			}

			// Any activation value other than the accepted one cancels the coupling and still
			// restores the prime spindle read at the start.
			ServiceLocator.StaticHolder0592.Cancel(this);
			ServiceLocator.SingletonHolder0985.Set(this, primeSpindle);
		}

	}

}
