/*
 * Interprets a threading cycle call. It reads the address-letter parameters declared in the
 * attributes, works out the tool path and timing of one threading pass together with the roughing
 * and finishing infeed, and writes the resulting moves through the interpreter's writers.
 * InterpreteFunction runs the private steps in a fixed order, and the steps share data only
 * through the instance fields. CycleReadParameters fills the inputs, CycleCalculateValues derives
 * positions, offsets, lengths, times and feeds from them, and the four motion methods emit blocks
 * from those results. The X and Z positions found before any move is written are stored and moved
 * back to at the end.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each MacroParameters attribute binds one address letter to a parameter, with its unit type,
    // value type, whether it is optional, any default text and its LineOrder. The default texts M
    // for X and F for K refer to other letters, which matches the code: X2 is loaded with
    // NominalDiameter available and Ras with Paso available.
    [Function(HelpIdent = "G933", Name = "ISOAnalyzerG933_ThreadingFunctionName")]
    [MacroParameters(KeyName = "Z", ParameterName = "EndThreadingZ", LineOrder = 13, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_Z_ALL.png", Description = "ISOAnalyzerEndThreadingZDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerEndThreadingZName")]
    [MacroParameters(KeyName = "X", ParameterName = "EndThreadingX", LineOrder = 12, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_X_ALL.png", Description = "ISOAnalyzerEndThreadingXDescription", DefaultText = "M", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerEndThreadingXName")]
    [MacroParameters(KeyName = "K", ParameterName = "RetractAdvance", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_K_PTO.png", Description = "ISOAnalyzerRetractAdvanceThreadingDescription", DefaultText = "F", UnitType = EnumUnitType.InverseTime, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerRetractAdvanceThreadingName")]
    [MacroParameters(KeyName = "M", ParameterName = "NominalDiameter", LineOrder = 11, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_M_ALL.png", Description = "ISOAnalyzerNominalDiameterThreadingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerNominalDiameterThreadingName")]
    [MacroParameters(KeyName = "E", ParameterName = "NumberEmptyPass", LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_E_ALL.png", Description = "ISOAnalyzerNumberEmptyPassThreadingDescription", DefaultText = "1", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerNumberEmptyPassThreadingName")]
    [MacroParameters(KeyName = "F", ParameterName = "Pitch", LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_F_ALL.png", Description = "ISOAnalyzerPitchThreadingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerPitchThreadingName")]
    [MacroParameters(KeyName = "H", ParameterName = "HeightOfPitch", LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_H_ALL.png", Description = "ISOAnalyzerHeightOfPitchThreadingDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHeightOfPitchThreadingName")]
    [MacroParameters(KeyName = "D", ParameterName = "NumberFinishPass", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_D_ALL.png", Description = "ISOAnalyzerNumberFinishPassThreadingDescription", DefaultText = "0", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerNumberFinishPassThreadingName")]
    [MacroParameters(KeyName = "C", ParameterName = "FinishPassHeight", LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_C_ALL.png", Description = "ISOAnalyzerFinishPassHeightThreadingDescription", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerFinishPassHeightThreadingName")]
    [MacroParameters(KeyName = "A", ParameterName = "StartPointZ", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_A_ALL.png", Description = "ISOAnalyzerStartPointZThreadingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerStartPointZThreadingName")]
    [MacroParameters(KeyName = "B", ParameterName = "DraftPassHeight", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_B_ALL.png", Description = "ISOAnalyzerDraftPassHeightThreadingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerDraftPassHeightThreadingName")]
    [MacroParameters(KeyName = "I", ParameterName = "InputAngle", LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_I_ALL.png", Description = "ISOAnalyzerInputAngleThreadingDescription", DefaultText = "45", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInputAngleThreadingName")]
    [MacroParameters(KeyName = "J", ParameterName = "OutputAngle", LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G933_J_ALL.png", Description = "ISOAnalyzerOutputAngleThreadingDescription", DefaultText = "45", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerOutputAngleThreadingName")]
    public class G933_Threading : MacroFunctionBase
    {
        double Paso;	// Paso de rosca (longitud de avance por cada vuelta)
        double Ras;		// Avance de retroceso
        double Z1;	//	Punto inicial del roscado en Z.
        double Pf; //Profundidad de la pasada de desbaste
        double Pa;	//	Profundidad de la pasada de acabado
        int Npd;		// Pasadas de acabado. 
        int J;			// Pasadas en vacío
        double Hrosca;	//Altura de la rosca
        double O2; // Ángulo de entrada de rosca.
        double O1;	// Ángulo de salida de rosca.
        double NominalDiameter;
        double X2;	//  Punto final del roscado en X (Diámetro).
        double Z2;	// Punto final del roscado en Z.
        // Set in CycleReadParameters from one of two integer constants, depending on whether the
        // starting X is below NominalDiameter. It then multiplies every X offset and the Z
        // approach formula, so it sets the side of the diameter the cycle works on.
        int Vf;
        // Set in CycleCalculateValues from one of two integer constants, depending on whether the
        // starting Z is below Z2. It multiplies every Z offset, so it sets the direction of travel
        // along Z.
        int Vz;
        // Read from a constant. Radial amounts such as Hrosca, Pa and SafetyDistance are
        // multiplied by it to express them on the X scale, and X differences are divided by it
        // again when segment lengths are measured.
        int DiameterFactor;
        // Computed in CycleCalculateValues, not read from a parameter. When it is zero, the
        // roughing infeed is written as a move without a feed.
        int Nup;		// Pasadas de desbaste.
        // Starting positions. X0 is taken before any parameter is read and Z0 at the start of the
        // calculations, both before any move is written, and CycleReturn moves back to them.
        double X0;
        double Z0;
        // Position reached by CycleApproach. It equals NominalDiameter plus DiameterFactor * Vf *
        // (Hrosca + SafetyDistance), so it lies one full thread height plus the safety distance
        // off the nominal diameter.
        double ApproachX;
        double ApproachZ;
        // Offsets of the four segments of one threading pass (entry, thread, exit, return),
        // written in that order by CycleThreadPass.
        double EntryX;
        double EntryZ;
        double ThreadX;
        double ThreadZ;
        double ExitX;
        double ExitZ;
        double ReturnX;
        double ReturnZ;
        // Feeds for the angled entry and exit segments, derived from Paso and the entry and exit
        // angles.
        double EntryFeed;
        double ExitFeed;
        // Read from a constant in CycleCalculateValues. It is added to the thread height in the
        // approach, entry, exit and infeed geometry, so every pass starts and ends clear of the
        // thread depth.
        double SafetyDistance;
        // X where the roughing infeed stops. It equals NominalDiameter + DiameterFactor * Vf *
        // (Npd * Pa + SafetyDistance), which leaves the total finishing depth Npd * Pa still to
        // cut.
        double DraftEndX;
        // PassTime is the time of one four-segment pass. The empty, draft and finish totals are
        // PassTime multiplied by J, Nup and Npd.
        double PassTime;
        double EntryTime;
        double ThreadTime;
        double ExitTime;
        double ReturnTime;
        double EmptyPassesTime;
        double SpindleSpeed;
        double EntryLength;
        double ThreadLength;
        double ExitLength;
        double ReturnLength;
        // Infeed feeds chosen so that the draft and finish infeed moves take as long as the
        // matching group of passes; see CycleCalculateValues.
        double DraftFeed;
        double FinishFeed;
        double DraftPassesTime;
        double FinishPassesTime;
        // Z shifts that go with the roughing and finishing infeed moves, taken along PlungeAngle.
        double DraftShiftZ;
        double FinishShiftZ;
        double DraftLength;
        double FinishLength;
        // PlungeAngle is a constant minus BaseAngle, and BaseAngle is itself read from a constant
        // at the end of CycleReadParameters.
        double PlungeAngle;
        double BaseAngle;

        /// <summary>
        /// Create an instance of the cycle.
        /// </summary>
        /// <param name="_FunctionCodeElement">CodeElement of the cycle.</param>
        /// <returns>Instance of G933_Threading.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance is created per code element, so field values from one cycle call
            // never carry over into another.
            G933_Threading f = new G933_Threading();
            // Binds the code element to the new instance before it is returned; interpretation
            // later runs on this instance.
            FunctionBinder.Initialize(f, _FunctionCodeElement);
            return f;
        }

        /// <summary>
        /// Interpretation of the cycle.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // The six steps must stay in this order. The calculations read every field loaded from
            // parameters, and each motion step writes positions and feeds that only exist after
            // CycleCalculateValues has run.
            FunctionStarter.Run(this);

            CycleReadParameters();
            CycleCalculateValues();
            CycleApproach();
            CycleInfeed();
            CycleThreadPass();
            CycleReturn();

            FunctionFinisher.Run(this);
        }        

        #region Private Methods

        // Loads the cycle inputs into fields. The order matters because later reads use earlier
        // ones: the defaults for Hrosca and Ras are built from Paso, X2 uses NominalDiameter, and
        // the NominalDiameter/X2 adjustment needs Hrosca.
        void CycleReadParameters()
        {
            // Evaluates the X axis index through the axis context and uses it to look up the X
            // axis register. Its current position becomes X0 and is also compared with
            // NominalDiameter further down.
            int xIndex = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(261780), NumericConstants.ReadDouble(261784),
                                                    NumericConstants.ReadInt32(261792) != 0, NumericConstants.ReadInt32(261796) != 0);
            string xAxisName = RegisterNameBuilder.Format(StringTable.ReadString(2879), ValueBoxer.Box(ref xIndex));
            AxisRegister xAxis = AxisRegisterLookup.FindAxisRegister(this, xAxisName);
            double currentX = AxisPositionReader.ReadAxisPosition(this, xAxis);
            X0 = currentX;

            // These three nullables are reused across the MacroBlockWriter calls below, so each
            // call gets whatever was last assigned to them. For example, value2 is still null when
            // Pf is loaded, and value1 still holds the value assigned for Pf until it is
            // reassigned before Pa.
            double? value1 = null;
            double? value2 = null;
            double? value3 = null;

            // Loads Z1 into its field by reference. All value slots are null or constants here,
            // because no other parameter has been read yet.
            MacroBlockWriter.Invoke(this, ref Z1, StringTable.ReadString(4852),
                                    NumericConstants.ReadInt32(261800) != 0, NumericConstants.ReadInt32(261804) != 0,
                                    NumericConstants.ReadInt32(261808) != 0, NumericConstants.ReadInt32(261812) != 0,
                                    value1, NumericConstants.ReadDouble(261816), NumericConstants.ReadDouble(261824));

            NullableAssigner.Assign(ref value1, NumericConstants.ReadDouble(261840));
            MacroBlockWriter.Invoke(this, ref Pf, StringTable.ReadString(4855),
                                    NumericConstants.ReadInt32(261832) != 0, NumericConstants.ReadInt32(261836) != 0,
                                    NumericConstants.ReadInt32(261848) != 0, NumericConstants.ReadInt32(261852) != 0,
                                    value2, value1, NumericConstants.ReadDouble(261856));

            // Npd is loaded before Pa so that the warning below can check a nonzero pass count
            // against an absent finish height.
            ParameterLoader.Apply(this, ref Npd, StringTable.ReadString(9000),
                                  NumericConstants.ReadInt32(261864) != 0, NumericConstants.ReadInt32(261868) != 0,
                                  NumericConstants.ReadDouble(261872), NumericConstants.ReadDouble(261880), NumericConstants.ReadDouble(261888));

            NullableAssigner.Assign(ref value1, NumericConstants.ReadDouble(261904));
            MacroBlockWriter.Invoke(this, ref Pa, StringTable.ReadString(2876),
                                    NumericConstants.ReadInt32(261896) != 0, NumericConstants.ReadInt32(261900) != 0,
                                    NumericConstants.ReadInt32(261912) != 0, NumericConstants.ReadInt32(261916) != 0,
                                    value1, NumericConstants.ReadDouble(261920), NumericConstants.ReadDouble(261928));

            // The same string entry used to load Pa is used to test whether it was given. If
            // finish passes were requested without an explicit finish height, a warning is
            // reported with Pa's name and value and Npd. The cycle still continues with the loaded
            // Pa.
            if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2876)))
            {
                if (Npd != 0)
                {
                    List<object> arguments = ObjectListFactory.CreateList();
                    ListAdder.Add(arguments, MessageFormatter.Format(StringTable.ReadString(2876), DoubleToText.Box(ref Pa), StringTable.ReadString(36417), ValueBoxer.Box(ref Npd)));
                    WarningReporter.Report(this, StringTable.ReadString(12915), arguments);
                }
            }

            ParameterLoader.Apply(this, ref J, StringTable.ReadString(9089),
                                  NumericConstants.ReadInt32(261936) != 0, NumericConstants.ReadInt32(261940) != 0,
                                  NumericConstants.ReadInt32(261944), NumericConstants.ReadDouble(261948), NumericConstants.ReadDouble(261956));
            // Counts below one constant are replaced by another constant, so J never falls below
            // that limit whatever the parameter gives.
            if (J < NumericConstants.ReadInt32(261964))
            {
                J = NumericConstants.ReadInt32(261968);
            }

            // value1 is cleared so that Paso is loaded without the value left over from the Pa
            // call.
            value1 = null;
            MacroBlockWriter.Invoke(this, ref Paso, StringTable.ReadString(8338),
                                    NumericConstants.ReadInt32(261972) != 0, NumericConstants.ReadInt32(261976) != 0,
                                    NumericConstants.ReadInt32(261980) != 0, NumericConstants.ReadInt32(261984) != 0,
                                    value1, NumericConstants.ReadDouble(261988), NumericConstants.ReadDouble(261996));

            // Hrosca is offered Paso multiplied by a constant, so Paso must already be loaded. If
            // Paso were read later, this slot would be built from an unset field.
            NullableAssigner.Assign(ref value1, Paso * NumericConstants.ReadDouble(262012));
            MacroBlockWriter.Invoke(this, ref Hrosca, StringTable.ReadString(9074),
                                    NumericConstants.ReadInt32(262004) != 0, NumericConstants.ReadInt32(262008) != 0,
                                    NumericConstants.ReadInt32(262020) != 0, NumericConstants.ReadInt32(262024) != 0,
                                    value1, NumericConstants.ReadDouble(262028), NumericConstants.ReadDouble(262036));

            NullableAssigner.Assign(ref value1, NumericConstants.ReadInt32(262052));
            NullableAssigner.Assign(ref value2, NumericConstants.ReadDouble(262056));
            NullableAssigner.Assign(ref value3, NumericConstants.ReadInt32(262064));
            MacroBlockWriter.Invoke(this, ref O2, StringTable.ReadString(9077),
                                    NumericConstants.ReadInt32(262044) != 0, NumericConstants.ReadInt32(262048) != 0,
                                    NumericConstants.ReadInt32(262068) != 0, NumericConstants.ReadInt32(262072) != 0,
                                    value1, value2, value3);

            // If the loaded entry angle equals this constant, it is replaced by another one. The
            // exit angle O1 gets the same treatment below.
            if (O2 == NumericConstants.ReadDouble(262076))
            {
                O2 = NumericConstants.ReadDouble(262084);
            }

            NullableAssigner.Assign(ref value3, NumericConstants.ReadInt32(262100));
            NullableAssigner.Assign(ref value2, NumericConstants.ReadDouble(262104));
            NullableAssigner.Assign(ref value1, NumericConstants.ReadInt32(262112));
            MacroBlockWriter.Invoke(this, ref O1, StringTable.ReadString(9080),
                                    NumericConstants.ReadInt32(262092) != 0, NumericConstants.ReadInt32(262096) != 0,
                                    NumericConstants.ReadInt32(262116) != 0, NumericConstants.ReadInt32(262120) != 0,
                                    value3, value2, value1);

            if (O1 == NumericConstants.ReadDouble(262124))
            {
                O1 = NumericConstants.ReadDouble(262132);
            }

            // Ras is offered Paso and Paso scaled by a constant, so its allowed values follow the
            // pitch.
            NullableAssigner.Assign(ref value1, Paso);
            NullableAssigner.Assign(ref value2, NumericConstants.ReadDouble(262148) * Paso);
            MacroBlockWriter.Invoke(this, ref Ras, StringTable.ReadString(9083),
                                    NumericConstants.ReadInt32(262140) != 0, NumericConstants.ReadInt32(262144) != 0,
                                    NumericConstants.ReadInt32(262156) != 0, NumericConstants.ReadInt32(262160) != 0,
                                    value1, value2, NumericConstants.ReadDouble(262164));

            // value2 is cleared before NominalDiameter is loaded, then set to NominalDiameter for
            // X2. This ties X2 to the nominal diameter as the attributes' default text M suggests.
            value2 = null;
            MacroBlockWriter.Invoke(this, ref NominalDiameter, StringTable.ReadString(7801),
                                    NumericConstants.ReadInt32(262172) != 0, NumericConstants.ReadInt32(262176) != 0,
                                    NumericConstants.ReadInt32(262180) != 0, NumericConstants.ReadInt32(262184) != 0,
                                    value2, NumericConstants.ReadDouble(262188), NumericConstants.ReadDouble(262196));

            NullableAssigner.Assign(ref value2, NominalDiameter);
            MacroBlockWriter.Invoke(this, ref X2, StringTable.ReadString(2879),
                                    NumericConstants.ReadInt32(262204) != 0, NumericConstants.ReadInt32(262208) != 0,
                                    NumericConstants.ReadInt32(262212) != 0, NumericConstants.ReadInt32(262216) != 0,
                                    value2, NumericConstants.ReadDouble(262220), NumericConstants.ReadDouble(262228));

            // Compares the X found before the cycle with the nominal diameter. When it is below,
            // NominalDiameter and X2 are both reduced by Hrosca times constants, and Vf takes the
            // first constant; otherwise they are kept and Vf takes the second.
            if (currentX < NominalDiameter)
            {
                NominalDiameter -= Hrosca * NumericConstants.ReadDouble(262236);
                X2 -= Hrosca * NumericConstants.ReadDouble(262244);
                Vf = NumericConstants.ReadInt32(262252);
            }
            else
            {
                Vf = NumericConstants.ReadInt32(262256);
            }

            // value2 is cleared again so that Z2 is not loaded with NominalDiameter in that slot.
            value2 = null;
            MacroBlockWriter.Invoke(this, ref Z2, StringTable.ReadString(3165),
                                    NumericConstants.ReadInt32(262260) != 0, NumericConstants.ReadInt32(262264) != 0,
                                    NumericConstants.ReadInt32(262268) != 0, NumericConstants.ReadInt32(262272) != 0,
                                    value2, NumericConstants.ReadDouble(262276), NumericConstants.ReadDouble(262284));

            BaseAngle = NumericConstants.ReadDouble(262292);
        }

        // Derives every position, offset, length, time and feed from the loaded parameters, the
        // spindle value and the current Z. Nothing is written here; the motion methods only read
        // these fields.
        void CycleCalculateValues()
        {
            int spindleIndex = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(262300), NumericConstants.ReadDouble(262304),
                                                          NumericConstants.ReadInt32(262312) != 0, NumericConstants.ReadInt32(262316) != 0);
            string spindleName = RegisterNameBuilder.Format(StringTable.ReadString(9003), ValueBoxer.Box(ref spindleIndex));
            SpindleRegister spindle = SpindleRegisterLookup.FindSpindleRegister(this, spindleName);
            // The spindle register value is cast to int before being wrapped, so a fractional
            // register value loses its fraction. When it equals the constant checked below, only a
            // warning is reported, and every time below is still divided by this speed.
            SpindleSpeed = SpeedValue.Wrap((int)SpindleStateGetter.ReadSpindleValue(this, spindle));

            if (SpindleSpeed == NumericConstants.ReadDouble(262320))
            {
                WarningReporter.Report(this, StringTable.ReadString(26904), null);
            }

            int zIndex = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(262328), NumericConstants.ReadDouble(262332),
                                                    NumericConstants.ReadInt32(262340) != 0, NumericConstants.ReadInt32(262344) != 0);
            string zAxisName = RegisterNameBuilder.Format(StringTable.ReadString(3165), ValueBoxer.Box(ref zIndex));
            AxisRegister zAxis = AxisRegisterLookup.FindAxisRegister(this, zAxisName);
            double currentZ = AxisPositionReader.ReadAxisPosition(this, zAxis);
            Z0 = currentZ;

            // Vz is chosen by which side of the end point Z2 the tool starts on, so the same
            // offsets work in either Z direction.
            if (currentZ < Z2)
            {
                Vz = NumericConstants.ReadInt32(262348);
            }
            else
            {
                Vz = NumericConstants.ReadInt32(262352);
            }

            SafetyDistance = NumericConstants.ReadDouble(262356);
            PlungeAngle = NumericConstants.ReadDouble(262364) - BaseAngle;
            DiameterFactor = NumericConstants.ReadInt32(262372);
            // The depth left after the finishing share, Hrosca + SafetyDistance - Npd * Pa, is
            // divided by the roughing depth Pf, passed through FloorCalculator.Floor and cast to
            // int. For example, 1.5 left and Pf 0.25 give 6.
            Nup = (int)FloorCalculator.Floor((Hrosca + SafetyDistance - Npd * Pa) / Pf);
            // Equivalent to NominalDiameter + DiameterFactor * Vf * (Hrosca + SafetyDistance).
            ApproachX = NominalDiameter + DiameterFactor * Hrosca * Vf + DiameterFactor * SafetyDistance * Vf;

            // Both branches give the same formula with the X difference negated. ApproachZ is Z1
            // shifted by the radial approach distance, divided by a constant and by the inverted
            // entry angle, in the Vz direction.
            if (Vf == NumericConstants.ReadInt32(262376))
            {
                ApproachZ = Z1 + (ApproachX - NominalDiameter) / NumericConstants.ReadDouble(262380) / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, O2)) * Vz;
            }
            else
            {
                ApproachZ = Z1 + (NominalDiameter - ApproachX) / NumericConstants.ReadDouble(262388) / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, O2)) * Vz;
            }

            // The ratio is used as a divisor only when its magnitude exceeds the threshold;
            // otherwise the feed falls back to Paso, so a near-zero ratio never produces a huge
            // feed. The same rule is applied to the exit angle O1 below.
            double ratio = AngleRatio.Compute(UnitConverter.ConvertToUnit(this, O2));
            EntryFeed = MathOps.Abs(ratio) > NumericConstants.ReadDouble(262396) ? Paso / ratio : Paso;
            ratio = AngleRatio.Compute(UnitConverter.ConvertToUnit(this, O1));
            ExitFeed = MathOps.Abs(ratio) > NumericConstants.ReadDouble(262404) ? Paso / ratio : Paso;

            // Entry and exit both cover Hrosca + SafetyDistance. Z is taken through the matching
            // angle, and X is scaled by DiameterFactor, with Vf and Vz setting signs together with
            // constant factors.
            EntryZ = (Hrosca + SafetyDistance) / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, O2)) * (Vz * NumericConstants.ReadInt32(262412));
            EntryX = (Hrosca + SafetyDistance) * DiameterFactor * (Vf * NumericConstants.ReadInt32(262416));
            // ThreadZ is the full threaded length along Z. For example, Z1 10 and Z2 -20 give 30,
            // times Vz and a constant.
            ThreadZ = MathOps.Abs(Z1 - Z2) * (Vz * NumericConstants.ReadInt32(262420));
            ExitZ = (Hrosca + SafetyDistance) / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, O1)) * (Vz * NumericConstants.ReadInt32(262424));
            ExitX = (Hrosca + SafetyDistance) * DiameterFactor * Vf;
            // The return Z is the sum of the three forward Z magnitudes, so the return segment
            // covers the whole entry, thread and exit distance. For example, 1.5 + 30 + 1.5 gives
            // 33 times Vz.
            ReturnZ = (MathOps.Abs(EntryZ) + MathOps.Abs(ThreadZ) + MathOps.Abs(ExitZ)) * Vz;

            // ThreadX is the taper between the adjusted nominal diameter and X2, so it is zero for
            // a straight thread. The return X is ThreadX scaled by a constant, or by Vf and a
            // constant, depending on the branch.
            if (Vf == NumericConstants.ReadInt32(262428))
            {
                ThreadX = (X2 - NominalDiameter) * Vf;
                ReturnX = ThreadX * (Vf * NumericConstants.ReadInt32(262432));
            }
            else
            {
                ThreadX = X2 - NominalDiameter;
                ReturnX = ThreadX * NumericConstants.ReadDouble(262436);
            }

            // Because ApproachX - DraftEndX reduces to DiameterFactor * Vf * (Hrosca - Npd * Pa),
            // the roughing infeed covers the thread height minus the finishing share. The
            // finishing infeed then covers DiameterFactor * Vf * Npd * Pa down to NominalDiameter
            // plus the safety offset.
            DraftEndX = NominalDiameter + Npd * Pa * DiameterFactor * Vf + DiameterFactor * SafetyDistance * Vf;
            DraftShiftZ = MathOps.Abs(ApproachX - DraftEndX) / DiameterFactor / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, PlungeAngle)) * (Vz * NumericConstants.ReadInt32(262444));
            FinishShiftZ = MathOps.Abs(DraftEndX - (NominalDiameter + DiameterFactor * SafetyDistance * Vf)) / DiameterFactor / AngleFunction.Invert(UnitConverter.ConvertToUnit(this, PlungeAngle)) * (Vz * NumericConstants.ReadInt32(262448));

            // Each length is the root of the sum of its Z component and its X component divided by
            // DiameterFactor, each passed through PowerCalculator with a constant exponent.
            DraftLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(ApproachX - DraftEndX) / DiameterFactor, NumericConstants.ReadDouble(262452))
                                                 + PowerCalculator.Compute(MathOps.Abs(DraftShiftZ), NumericConstants.ReadDouble(262460)));
            FinishLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(DraftEndX - (NominalDiameter + DiameterFactor * SafetyDistance * Vf)) / DiameterFactor, NumericConstants.ReadDouble(262468))
                                                  + PowerCalculator.Compute(MathOps.Abs(FinishShiftZ), NumericConstants.ReadDouble(262476)));
            EntryLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(EntryZ), NumericConstants.ReadDouble(262484))
                                                 + PowerCalculator.Compute(MathOps.Abs(EntryX / DiameterFactor), NumericConstants.ReadDouble(262492)));

            // When the taper is below the threshold, the thread length is just the Z travel, and
            // the two-component formula is skipped. The return length below is handled the same
            // way.
            if (MathOps.Abs(ThreadX) < NumericConstants.ReadDouble(262500))
            {
                ThreadLength = MathOps.Abs(ThreadZ);
            }
            else
            {
                ThreadLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(ThreadZ), NumericConstants.ReadDouble(262508))
                                                      + PowerCalculator.Compute(MathOps.Abs(ThreadX / DiameterFactor), NumericConstants.ReadDouble(262516)));
            }

            ExitLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(ExitZ), NumericConstants.ReadDouble(262524))
                                                + PowerCalculator.Compute(MathOps.Abs(ExitX / DiameterFactor), NumericConstants.ReadDouble(262532)));

            if (MathOps.Abs(ReturnX) < NumericConstants.ReadDouble(262540))
            {
                ReturnLength = MathOps.Abs(ReturnZ);
            }
            else
            {
                ReturnLength = RootCalculator.Compute(PowerCalculator.Compute(MathOps.Abs(ReturnZ), NumericConstants.ReadDouble(262548))
                                                      + PowerCalculator.Compute(MathOps.Abs(ReturnX / DiameterFactor), NumericConstants.ReadDouble(262556)));
            }

            // Each segment time is its length divided by the feed per revolution times the spindle
            // speed, scaled by a constant. The thread segment uses Paso and the return segment
            // uses Ras.
            EntryTime = EntryLength / (EntryFeed * SpindleSpeed) * NumericConstants.ReadDouble(262564);
            ThreadTime = ThreadLength / (Paso * SpindleSpeed) * NumericConstants.ReadDouble(262572);
            ExitTime = ExitLength / (ExitFeed * SpindleSpeed) * NumericConstants.ReadDouble(262580);
            ReturnTime = ReturnLength / (Ras * SpindleSpeed) * NumericConstants.ReadDouble(262588);
            PassTime = EntryTime + ThreadTime + ExitTime + ReturnTime;
            // One pass is the sum of the four segment times. For example, a PassTime of 0.5 with J
            // 2 gives an EmptyPassesTime of 1.0.
            EmptyPassesTime = PassTime * J;
            DraftPassesTime = PassTime * Nup;
            FinishPassesTime = PassTime * Npd;
            // Spreads each infeed over the time of its group of passes. With Nup or Npd at zero,
            // the total time is zero, but that feed is then never written, because CycleInfeed
            // only uses DraftFeed when Nup is nonzero and FinishFeed when Npd is nonzero.
            DraftFeed = MathOps.Abs(DraftLength) / (DraftPassesTime / NumericConstants.ReadDouble(262596)) / SpindleSpeed;
            FinishFeed = MathOps.Abs(FinishLength) / (FinishPassesTime / NumericConstants.ReadDouble(262604)) / SpindleSpeed;
        }

        // Moves to the approach point computed in CycleCalculateValues, then writes an M code and
        // closes the step. The preparer and motion-end calls come before the move so it is written
        // as a new block.
        void CycleApproach()
        {
            FunctionPreparer.Run(this);
            PostStepHandler.Prepare(this);
            MotionEnder.Run(this);

            double? approachZ = null;
            NullableAssigner.Assign(ref approachZ, ApproachZ);
            MoveCommandWriter.Write(this, ApproachX, null, approachZ, null, null, null, null, null, null, null, null, null, null, null);

            MCodeWriter.Write(this, NumericConstants.ReadInt32(262612), null);
            StepFinisher.Run(this);
        }

        // The X infeed is written in two stages: roughing to DraftEndX and then finishing to the
        // nominal diameter plus the safety offset, each with its Z shift along PlungeAngle. The
        // tool then goes back out to ApproachX.
        void CycleInfeed()
        {
            PostStepHandler.Prepare(this);

            double? shiftZ = null;
            double? feed = null;

            // With roughing passes the infeed is a linear move at DraftFeed. Without them, the
            // same target and shift are written as a move with no feed, which also keeps the
            // zero-time DraftFeed from being used.
            if (Nup != 0)
            {
                NullableAssigner.Assign(ref shiftZ, DraftShiftZ);
                NullableAssigner.Assign(ref feed, DraftFeed);
                LinearMoveWriter.Write(this, DraftEndX, null, null, null, null, null, null, null, shiftZ, null, null, feed, null, null, null);
            }
            else
            {
                NullableAssigner.Assign(ref shiftZ, DraftShiftZ);
                MoveCommandWriter.Write(this, DraftEndX, null, null, null, null, null, null, null, shiftZ, null, null, null, null, null);
            }

            // The finish infeed is added only when Npd is nonzero; otherwise the tool stays at
            // DraftEndX before moving back out.
            if (Npd != 0)
            {
                NullableAssigner.Assign(ref shiftZ, FinishShiftZ);
                NullableAssigner.Assign(ref feed, FinishFeed);
                LinearMoveWriter.Write(this, NominalDiameter + DiameterFactor * SafetyDistance * Vf, null, null, null, null, null, null, null, shiftZ, null, null, feed, null, null, null);
            }

            // EmptyPassesTime is applied before the move back out to ApproachX, so the empty
            // passes are counted in this cycle's timing.
            FeedLimitApplier.Apply(this, EmptyPassesTime);
            MoveCommandWriter.Write(this, ApproachX, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        // Writes one threading pass as four segments (entry, thread, exit and return), each with
        // its own X, Z and feed. The thread segment is fed at Paso and the return at Ras.
        void CycleThreadPass()
        {
            SectionStarter.Run(this);

            double? z = null;
            double? feed = null;

            // z and feed are reassigned before every segment, so each SegmentWriter call gets its
            // own values rather than the previous segment's.
            NullableAssigner.Assign(ref z, EntryZ);
            NullableAssigner.Assign(ref feed, EntryFeed);
            SegmentWriter.Write(this, EntryX, null, z, null, null, null, feed);

            NullableAssigner.Assign(ref z, ThreadZ);
            NullableAssigner.Assign(ref feed, Paso);
            SegmentWriter.Write(this, ThreadX, null, z, null, null, null, feed);

            NullableAssigner.Assign(ref z, ExitZ);
            NullableAssigner.Assign(ref feed, ExitFeed);
            SegmentWriter.Write(this, ExitX, null, z, null, null, null, feed);

            NullableAssigner.Assign(ref z, ReturnZ);
            NullableAssigner.Assign(ref feed, Ras);
            SegmentWriter.Write(this, ReturnX, null, z, null, null, null, feed);
        }

        // Closes the section opened in CycleThreadPass, writes an M code and returns to X0/Z0, the
        // positions found before the cycle started.
        void CycleReturn()
        {
            SectionCloser.Run(this);
            MCodeWriter.Write(this, NumericConstants.ReadInt32(262616), null);
            PostStepHandler.Prepare(this);

            double? z = null;
            NullableAssigner.Assign(ref z, Z0);
            MoveCommandWriter.Write(this, X0, null, z, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion       
    }
}
