/*
 * Generates the G961 inclined-pin milling cycle as a chain of linear moves. It reads nine letter
 * parameters into fields, derives scaling factors, a signed angular step and loop state from them,
 * and then steps a parameter angle, turning each value into an X, Y, Z point. InterpreteFunction
 * fixes the order: parameters, derived data, a one-time preparation, then the main loop, with
 * instance fields carrying every value between these methods. The main loop is a state machine on
 * a phase field: each pass either writes a move at the F feed or resets the counter, bound and
 * phase, and it stops when the phase equals a fixed constant.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// G961. Ciclo de mecanizado de pasadores inclinados 
    /// Parámetros: A, B, D, E, F, H, X, Y, Z
    /// </summary>
    [Function(HelpIdent = "G961", PostProcessor = true, Name = "ISOAnalyzerG961_InclinedPinsMilling")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "WorkPlane", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_A_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingWorkPlaneDescription", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerInclinedPinsMillingWorkPlaneName")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "MachiningAngle", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_B_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingMachiningAngleDescription", UnitType = EnumUnitType.Angle, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingMachiningAngleName")]
    [MacroParameters(LineOrder = 3, KeyName = "D", ParameterName = "MachiningDirection", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_D_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingMachiningDirectionDescription", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerInclinedPinsMillingMachiningDirectionName")]
    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "NPointsDescribedCircle", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_E_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingNPointsDescribedCircleDescription", DefaultText="120", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerInclinedPinsMillingNPointsDescribedCircleName")]
    [MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "FeedSpeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_F_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingFeedSpeedDescription", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingFeedSpeedName")]
    [MacroParameters(LineOrder = 6, KeyName = "H", ParameterName = "PoorRoundingDirection", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_H_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingPoorRoundingDirectionDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingPoorRoundingDirectionName")]
    [MacroParameters(LineOrder = 7, KeyName = "X", ParameterName = "EllipseRadiusX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_X_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingEllipseRadiusXDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingEllipseRadiusXName")]
    [MacroParameters(LineOrder = 8, KeyName = "Y", ParameterName = "EllipseRadiusY", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_Y_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingEllipseRadiusYDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingEllipseRadiusYName")]
    [MacroParameters(LineOrder = 9, KeyName = "Z", ParameterName = "StartingPositionZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G961_Z_PTO.png", Description = "ISOAnalyzerInclinedPinsMillingStartingPositionZDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInclinedPinsMillingStartingPositionZName")]
    public partial class G961_PP_InclinedPinsMilling : MacroFunctionBase
    {
        #region Constructor

        // Parameterless so that CreateInstance can build a fresh object; all working state lives
        // in fields that are filled later by InterpreteFunction.
        public G961_PP_InclinedPinsMilling()
            : base()
        {
        }

        #endregion

        #region IBlockExpression

        /// <summary>
        /// Crea una nueva instancia de la función
        /// </summary>
        public override Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object per call means the counter, phase, bound and point fields start from
            // their defaults rather than from a previous use of the cycle.
            G961_PP_InclinedPinsMilling lobjResult = new G961_PP_InclinedPinsMilling();
            // The binder attaches the new object to the given code element before it is returned,
            // so the caller receives an instance already tied to that block.
            InterpreterRuntime.FunctionBinder.Initialize(lobjResult, _FunctionCodeElement);
            return lobjResult;
        }

        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);

            // The four steps must keep this order. InitializeData reads the parameter fields,
            // PrepareMachining runs before any move is written, and MainProcess depends on the
            // step, phase and remaining-angle values that InitializeData sets.
            GetMacroParameters();
            InitializeData();
            PrepareMachining();
            MainProcess();

            // Reached only after MainProcess returns, that is, once the loop has hit its exit
            // phase; nothing here catches exceptions, so a throw in an earlier step skips this
            // hook.
            Singletons.FunctionEndHook.Run(this);
        }

        // Each parameter field is filled through a ref argument. The three integer parameters go
        // through ParameterLoader.Apply, and the six double parameters go through
        // MacroBlockWriter.Invoke with four flags, an optional default and two numbers; every flag
        // and number comes from the shared constant tables.
        void GetMacroParameters()
        {
            // Null means no default. The angle, feed and both radius calls pass null literally,
            // while the H and Z calls receive this variable after it has been set.
            double? ldblDefaultValue = null;

            // A is read first because it later decides which radius takes the angle factor and
            // whether Z follows the Y value in MainProcess.
            InterpreterRuntime.ParameterLoader.Apply(this, ref iCalcMethod, InterpreterRuntime.StringTable.ReadString(4852),
                InterpreterRuntime.NumericConstants.ReadInt32(140624) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140628) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140632), InterpreterRuntime.NumericConstants.ReadInt32(140636), InterpreterRuntime.NumericConstants.ReadInt32(140640));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dMachiningAngle, InterpreterRuntime.StringTable.ReadString(4855),
                InterpreterRuntime.NumericConstants.ReadInt32(140644) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140648) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140652) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140656) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(140660), InterpreterRuntime.NumericConstants.ReadDouble(140668));

            InterpreterRuntime.ParameterLoader.Apply(this, ref iMachiningDirection, InterpreterRuntime.StringTable.ReadString(9000),
                InterpreterRuntime.NumericConstants.ReadInt32(140676) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140680) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140684), InterpreterRuntime.NumericConstants.ReadInt32(140688), InterpreterRuntime.NumericConstants.ReadInt32(140692));
            // A direction of 0 has no sign and would give a zero angular step, so it takes the
            // default direction.
            if (iMachiningDirection == 0)
            {
                // The fallback reuses the constant passed as the loader's first integer argument
                // just above, so the replacement value matches what the loader was given.
                iMachiningDirection = InterpreterRuntime.NumericConstants.ReadInt32(140684);
            }

            // Nothing here rejects a zero or negative count. A negative count flips the sign of
            // the step in InitializeData in the same way the direction does.
            InterpreterRuntime.ParameterLoader.Apply(this, ref iPointsDescribedCircle, InterpreterRuntime.StringTable.ReadString(9089),
                InterpreterRuntime.NumericConstants.ReadInt32(140696) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140700) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140704), InterpreterRuntime.NumericConstants.ReadDouble(140708), InterpreterRuntime.NumericConstants.ReadDouble(140716));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dFeedSpeed, InterpreterRuntime.StringTable.ReadString(8338),
                InterpreterRuntime.NumericConstants.ReadInt32(140724) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140728) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140732) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140736) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(140740), InterpreterRuntime.NumericConstants.ReadDouble(140748));

            // The H default is set just before its call; the same variable is reassigned for Z
            // further down, so each call sees only its own default.
            InterpreterRuntime.NullableAssigner.Assign(ref ldblDefaultValue, InterpreterRuntime.NumericConstants.ReadDouble(140764));
            // H later shifts the two radii by the same amount in opposite directions, before
            // either radius is scaled.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dPoorRounding_Direction, InterpreterRuntime.StringTable.ReadString(9074),
                InterpreterRuntime.NumericConstants.ReadInt32(140756) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140760) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140772) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140776) != 0,
                ldblDefaultValue, InterpreterRuntime.NumericConstants.ReadDouble(140780), InterpreterRuntime.NumericConstants.ReadDouble(140788));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dEllipseRadiusX, InterpreterRuntime.StringTable.ReadString(2879),
                InterpreterRuntime.NumericConstants.ReadInt32(140796) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140800) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140804) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140808) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(140812), InterpreterRuntime.NumericConstants.ReadDouble(140820));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dEllipseRadiusY, InterpreterRuntime.StringTable.ReadString(2873),
                InterpreterRuntime.NumericConstants.ReadInt32(140828) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140832) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140836) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140840) != 0,
                null, InterpreterRuntime.NumericConstants.ReadDouble(140844), InterpreterRuntime.NumericConstants.ReadDouble(140852));

            // La posición actual del eje sirve de valor por defecto para la posición inicial
            string lstrAxisName = Singletons.SingletonHolder093.ResolveAxisName(this, InterpreterRuntime.StringTable.ReadString(3165), Singletons.TokenHolder92.GetAxisIndex(this));
            // The axis name is resolved with the same string key that is later passed for the Z
            // parameter, so the default comes from the register of that axis.
            AxisRegister lobjAxisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, lstrAxisName);
            double ldblCurrentPosition = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, lobjAxisRegister);

            // Reuses the variable that held the H default; without this reassignment the Z call
            // would receive the H value as its default.
            InterpreterRuntime.NullableAssigner.Assign(ref ldblDefaultValue, ldblCurrentPosition);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dStartingPositionZ, InterpreterRuntime.StringTable.ReadString(3165),
                InterpreterRuntime.NumericConstants.ReadInt32(140860) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140864) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(140868) != 0, InterpreterRuntime.NumericConstants.ReadInt32(140872) != 0,
                ldblDefaultValue, InterpreterRuntime.NumericConstants.ReadDouble(140876), InterpreterRuntime.NumericConstants.ReadDouble(140884));
        }

        // Turns the raw parameters into the values the loop uses: two angle factors, adjusted
        // radii, a signed step and the starting counter, bound and phase.
        void InitializeData()
        {
            // Both factors start from the same unit-converted machining angle. This one scales Z
            // in MainProcess, and the next one scales a single radius below.
            dAngleFactorZ = Singletons.InstanceHolder0603.Invert(Singletons.InstanceHolder1213.ConvertToUnit(this, dMachiningAngle));
            dAngleFactorRadius = Singletons.SingletonHolder23.Evaluate(Singletons.InstanceHolder1213.ConvertToUnit(this, dMachiningAngle));

            // H widens Y and narrows X by the same amount, for example Y = 10, X = 10 and H = 0.5
            // give Y = 10.5 and X = 9.5.
            dEllipseRadiusY += dPoorRounding_Direction;
            dEllipseRadiusX -= dPoorRounding_Direction;

            // Only one radius takes the factor: X when A differs from the constant, Y otherwise.
            // With X = 9.5 and a factor of 0.5, X becomes 4.75 while Y stays 10.5.
            if (iCalcMethod != InterpreterRuntime.NumericConstants.ReadInt32(140892)) dEllipseRadiusX *= dAngleFactorRadius;
            else dEllipseRadiusY *= dAngleFactorRadius;

            // Step angle equals a full-turn constant divided by the point count, with the sign set
            // by the direction parameter. A count of 0 divides a double by zero, which gives
            // infinity instead of throwing. A direction of 0 was replaced by the default above.
            dDeltaT = InterpreterRuntime.NumericConstants.ReadDouble(140896) / iPointsDescribedCircle * iMachiningDirection;

            // These are the starting counter, bound and phase. The restart branch in MainProcess
            // reassigns the same three fields in the middle of the loop, so keep both sets
            // consistent when changing either.
            i = InterpreterRuntime.NumericConstants.ReadInt32(140904);
            dRemainingAngle = InterpreterRuntime.NumericConstants.ReadDouble(140908);
            iAuxDpoorRounding = InterpreterRuntime.NumericConstants.ReadInt32(140916);
        }

        // Runs once, after the parameters and derived values are known and before the first move
        // is written.
        void PrepareMachining()
        {
            InterpreterRuntime.PostStepHandler.Prepare(this);
            Singletons.InstanceHolder575.Execute(this);
            Singletons.InstanceHolder1039.Reset(this);
        }

        // Each pass takes dT as the step times the counter, builds a point from it and then acts
        // on the phase. Points inside the bound are written; past the bound, the phase either
        // restarts the sweep or advances before the point is written.
        void MainProcess()
        {
            // Nullable so it fits the writer's optional feed argument; it is set to F before each
            // write.
            double? ldblFeed = null;

            do
            {
                // The counter selects the angle: a step of 3 with i = 4 gives dT = 12, and a
                // negative direction makes dT negative.
                dT = dDeltaT * i;

                // In the early phases the Z base comes from a fixed constant rather than dT, so X
                // and Z keep a fixed base while only Y varies with dT, unless the A test below
                // replaces Z.
                if (iAuxDpoorRounding <= InterpreterRuntime.NumericConstants.ReadInt32(140920))
                {
                    dZ = Singletons.SingletonHolder23.Evaluate(InterpreterRuntime.NumericConstants.ReadDouble(140924)) * dEllipseRadiusX;
                }
                else
                {
                    dZ = Singletons.SingletonHolder23.Evaluate(dT) * dEllipseRadiusX;
                }
                // X is derived from the Z base before the A substitution and the offset, so those
                // later changes to dZ never reach X.
                dX = dZ * InterpreterRuntime.NumericConstants.ReadDouble(140932);
                dY = Singletons.InstanceHolder102.Cosine(dT) * dEllipseRadiusY;

                if (iCalcMethod == InterpreterRuntime.NumericConstants.ReadInt32(140940))
                {
                    dZ = dY;
                }
                // Scaling and offset are applied last, for example a base of 2, a factor of 0.5
                // and a start of 30 give Z = 31.
                dZ = dZ * dAngleFactorZ + dStartingPositionZ;

                // Points whose absolute dT is below the current bound are written without any
                // phase change; the bound itself is moved only in the last branch.
                if (InterpreterRuntime.MathOps.Abs(dT) < dRemainingAngle)
                {
                    InterpreterRuntime.NullableAssigner.Assign(ref ldblFeed, dFeedSpeed);
                    InterpreterRuntime.LinearMoveWriter.Write(this, dX, dY, dZ, null, null, null, null, null, null, null, null, ldblFeed, null, null, null);
                }
                else if (iAuxDpoorRounding == InterpreterRuntime.NumericConstants.ReadInt32(140944))
                {
                    // At this phase the point past the bound is not written. The counter, bound
                    // and phase are reset from constants, and the increment at the end of the loop
                    // still applies to the new counter.
                    i = InterpreterRuntime.NumericConstants.ReadInt32(140948);
                    dRemainingAngle = InterpreterRuntime.NumericConstants.ReadDouble(140952);
                    iAuxDpoorRounding = InterpreterRuntime.NumericConstants.ReadInt32(140960);
                }
                else
                {
                    // Below the threshold the phase only advances by a rounded step. At or above
                    // it, one phase value is first replaced, then the phase advances and the bound
                    // is shifted by a constant.
                    if (iAuxDpoorRounding < InterpreterRuntime.NumericConstants.ReadInt32(140964))
                    {
                        // The integer phase goes through a double sum and rounding before the cast
                        // back to int.
                        iAuxDpoorRounding = (int)InterpreterRuntime.MathRounder.Round(iAuxDpoorRounding + InterpreterRuntime.NumericConstants.ReadDouble(140968));
                    }
                    else
                    {
                        if (iAuxDpoorRounding == InterpreterRuntime.NumericConstants.ReadInt32(140976))
                        {
                            // A matching phase is replaced before the shared increment, so the
                            // increment starts from the replacement value rather than from the
                            // matched one.
                            iAuxDpoorRounding = InterpreterRuntime.NumericConstants.ReadInt32(140980);
                        }
                        iAuxDpoorRounding = (int)InterpreterRuntime.MathRounder.Round(iAuxDpoorRounding + InterpreterRuntime.NumericConstants.ReadDouble(140984));
                        // The bound accumulates, so each pass through this branch moves it by the
                        // same constant again.
                        dRemainingAngle = InterpreterRuntime.NumericConstants.ReadDouble(140992) + dRemainingAngle;
                    }

                    // Unlike the restart branch, this branch emits the point that crossed the
                    // bound, after the phase change above.
                    InterpreterRuntime.NullableAssigner.Assign(ref ldblFeed, dFeedSpeed);
                    InterpreterRuntime.LinearMoveWriter.Write(this, dX, dY, dZ, null, null, null, null, null, null, null, null, ldblFeed, null, null, null);
                }

                // Runs on every pass, including after a restart. The exit test sees the phase as
                // updated in this pass, so a pass that reaches the terminal phase in the last
                // branch still writes its move before the loop ends.
                i += InterpreterRuntime.NumericConstants.ReadInt32(141000);
            } while (iAuxDpoorRounding != InterpreterRuntime.NumericConstants.ReadInt32(141004));
        }

        #endregion

        #region Variables

        // Recuperación de los parámetros
        // Plano de trabajo (opcional)
        int iCalcMethod;

        // Ángulo de mecanizado (obligatorio)
        double dMachiningAngle;

        // Sentido de mecanizado (opcional)
        int iMachiningDirection;

        // Puntos del círculo descrito (opcional)
        int iPointsDescribedCircle;

        // Avance (obligatorio)
        double dFeedSpeed;

        // Dirección del radio en esquina mala (opcional)
        double dPoorRounding_Direction;

        // Radio de la elipse en X (obligatorio)
        double dEllipseRadiusX;

        // Radio de la elipse en Y (obligatorio)
        double dEllipseRadiusY;

        // Posición inicial sobre el eje Z (opcional)
        double dStartingPositionZ;

        // Factor del ángulo de mecanizado aplicado a la posición Z
        double dAngleFactorZ;

        // Factor del ángulo de mecanizado aplicado al radio
        double dAngleFactorRadius;

        // Cálculo del delta t
        double dDeltaT;

        // Contador de pasos
        int i;

        // Cálculo del ángulo restante
        double dRemainingAngle;

        // Fase del recorrido
        int iAuxDpoorRounding;

        // Cálculo de t
        double dT;

        // Cálculo de la posición X
        double dX;

        // Cálculo de la posición Y
        double dY;

        // Cálculo de la posición Z
        double dZ;

        #endregion
    }
}
