/*
 * Turns one parsed G700 eccentric polygon milling call into motion output for the active channel.
 * InterpreteFunction reads the tool number and offset, selects that tool and stores its radius. It
 * then reads and normalizes the A, B, E, F, X, Z and C parameters into fields, aborts on bad
 * combinations, and asks AxesInMovement which of Z, C and X were given. The chosen case decides
 * which targets go into one rapid or feed move. PositionAxis turns the Z parameter, the angle, its
 * sign and the tool radius into the Z and second-axis targets, so it needs those fields set first.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;
    using System;
    using System.Collections.Generic;
    using TISIS.ISOAnalyzer.Resources;

    /// <summary>
    /// Eccentric polygon milling
    /// </summary>
    [Function(HelpIdent = "G700", PostProcessor = true, Name = "ISOAnalyzerG700_DecenteredMovementPolygoningXYZC")]
    [MacroParameters(ParameterName = "Angle", KeyName = "A", LineOrder = 1, Name = "ISOAnalyzerEccentricPolygoningAttackAngleName", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, IsOptional = true, DefaultText = "45", Description = "ISOAnalyzerEccentricPolygoningAttackAngleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_A_DS.png")]
    [MacroParameters(ParameterName = "PressettingToolType", KeyName = "E", LineOrder = 2, Name = "ISOAnalyzerPressettingToolTypeName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerPressettingToolTypeName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_E_DS.png")]
    [MacroParameters(ParameterName = "TypeOfMovment", KeyName = "B", LineOrder = 3, Name = "ISOAnalyzerEccentricPolygoningMoveTypeName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerEccentricPolygoningMoveTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_B_DS.png")]
    [MacroParameters(ParameterName = "CPosition", KeyName = "C", LineOrder = 4, Name = "ISOAnalyzerEccentricPolygoningReachableCPositionName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Description = "ISOAnalyzerEccentricPolygoningReachableCPositionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_C_DS.png")]
    [MacroParameters(ParameterName = "XPosition", KeyName = "X", LineOrder = 5, Name = "ISOAnalyzerEccentricPolygoningEndDiameterName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Description = "ISOAnalyzerEccentricPolygoningEndDiameterDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_X_DS.png")]
    [MacroParameters(ParameterName = "ZPosition", KeyName = "Z", LineOrder = 6, Name = "ISOAnalyzerEccentricPolygoningReachableZPositionName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Description = "ISOAnalyzerEccentricPolygoningReachableZPositionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_Z_DS.png")]
    [MacroParameters(ParameterName = "Feedrate", KeyName = "F", LineOrder = 7, Name = "ISOAnalyzerEccentricPolygoningWorkingFeedName", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, IsOptional = true, Description = "ISOAnalyzerEccentricPolygoningWorkingFeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G700_F_DS.png")]
    public partial class G700_PP_DecenteredMovementPolygoningXYZC : MacroFunctionBase
    {
        // Angle from parameter A after the remapping, scaling and sign steps in
        // InterpreteFunction; PositionAxis reads it for both sine and cosine terms.
        private double ArgA;
        // X parameter value; passed unchanged in the sixth slot of the output move for cases 1, 3,
        // 4 and 7.
        private double EndDiameter;
        // Z parameter value; PositionAxis scales it by the angle to get both the Z and the
        // second-axis targets.
        private double PosUnreachedZ;
        // C parameter value; passed unchanged in the third slot of the output move for cases 1, 2,
        // 4 and 6.
        private double ReachableC;
        // Feed from parameter F, defaulting to the channel's current feed; used only by the
        // non-rapid output moves.
        private double FeedrateF;
        // Value of parameter E; only 0 makes PositionAxis add the tool radius correction.
        private int _ToolType;
        // Value of parameter B; 0 selects a rapid move in every output case, any other value a
        // feed move carrying FeedrateF.
        private int TypeOfMovment;
        // Radius of the selected tool, set before any target is computed; both PositionAxis and
        // DefaultArgumentA read it.
        private double _ToolRadius;
        // Tool number, defaulting to the active tool's number.
        private int _ToolNo;
        // Offset number; its default depends on whether the tool number parameter was reported by
        // CheckIfMacroParameterOtherThanEqualZero.
        private int _ToolOfs;
        // Factor applied to the second-axis target in PositionAxis, set from one of two table
        // values by the angle's sign step.
        private int AngleSign;

        public G700_PP_DecenteredMovementPolygoningXYZC()
            : base()
        {
        }

        // Builds a new instance and fills it from the parsed tokens, so the parameter fields
        // belong to that call and are not shared with the object that creates it.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh object keeps values from an earlier call from leaking into this one.
            G700_PP_DecenteredMovementPolygoningXYZC instance = new G700_PP_DecenteredMovementPolygoningXYZC();
            instance.FillFromTokens(_FunctionCodeElement);
            return instance;
        }

        // Runs in a fixed order: tool selection, parameter reading and normalizing, validity
        // checks, then one output case. Later steps read fields that earlier steps set, for
        // example _ToolRadius, ArgA and AngleSign in PositionAxis.
        protected override void InterpreteFunction()
        {
            // Channel of the active machine and spindle; it supplies the active tool and the
            // default feed.
            InterpretationDataChannel channel = this.Environment.GetChannel(this.Environment.ActiveMachine, this.Environment.ActiveSpindle);
            this.Environment.GetRegisterValue(
                InterpreterRuntime.NumericConstants.GetInt(127568),
                InterpreterRuntime.NumericConstants.GetDouble(127572),
                InterpreterRuntime.NumericConstants.GetInt(127580) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127584) != 0);
            // Active tool gives the defaults for tool number and offset below.
            ActiveToolValue activeTool = channel.ActiveTool;

            // Reads the tool number parameter named by message 1480, falling back to the active
            // tool's number, with limits taken from the constant table.
            this.CheckMacroParameterInteger(
                ref this._ToolNo,
                InterpreterRuntime.StringTable.GetMessage(1480),
                InterpreterRuntime.NumericConstants.GetInt(127588) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127592) != 0,
                GetToolNumberFromValue(activeTool),
                InterpreterRuntime.NumericConstants.GetDouble(127596),
                InterpreterRuntime.NumericConstants.GetDouble(127604));
            // When the tool number parameter was reported, the offset default comes from a table
            // value instead of the active tool, since the active tool's offset need not fit the
            // other tool.
            if (this.CheckIfMacroParameterOtherThanEqualZero(InterpreterRuntime.StringTable.GetMessage(1480)))
            {
                this.CheckMacroParameterInteger(
                    ref this._ToolOfs,
                    InterpreterRuntime.StringTable.GetMessage(9000),
                    InterpreterRuntime.NumericConstants.GetInt(127612) != 0,
                    InterpreterRuntime.NumericConstants.GetInt(127616) != 0,
                    InterpreterRuntime.NumericConstants.GetDouble(127620),
                    InterpreterRuntime.NumericConstants.GetDouble(127628),
                    InterpreterRuntime.NumericConstants.GetDouble(127636));
            }
            else
            {
                // No tool number parameter reported, so the offset defaults to the active tool's
                // own offset.
                this.CheckMacroParameterInteger(
                    ref this._ToolOfs,
                    InterpreterRuntime.StringTable.GetMessage(9000),
                    InterpreterRuntime.NumericConstants.GetInt(127644) != 0,
                    InterpreterRuntime.NumericConstants.GetInt(127648) != 0,
                    GetOffsetOfToolFromValue(activeTool),
                    InterpreterRuntime.NumericConstants.GetDouble(127652),
                    InterpreterRuntime.NumericConstants.GetDouble(127660));
            }

            // Selection must come before GetToolInformation so the radius read next belongs to the
            // chosen tool and offset.
            this.SelectToolAndOffset(this._ToolNo, this._ToolOfs);
            ToolInformation toolInformation = this.GetToolInformation(this._ToolNo, this._ToolOfs);
            this._ToolRadius = UtilCNC.GetToolRadius(toolInformation);
            // A radius below the table threshold aborts before any target depends on it.
            if (this._ToolRadius < InterpreterRuntime.NumericConstants.GetDouble(127668))
            {
                this.Abort(InterpreterRuntime.StringTable.GetMessage(35266), null);
            }

            // Eccentric polygoning
            this.CheckMacroParameterDouble(
                ref this.ArgA,
                "A",
                InterpreterRuntime.NumericConstants.GetInt(127676) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127680) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127696) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127700) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127684),
                InterpreterRuntime.NumericConstants.GetInt(127688),
                InterpreterRuntime.NumericConstants.GetInt(127692));
            // Exact floating-point matches against three table values swap ArgA for a replacement;
            // else-if lets at most one apply, and a value that only comes close is left unchanged.
            if (this.ArgA == InterpreterRuntime.NumericConstants.GetDouble(127704))
            {
                this.ArgA = InterpreterRuntime.NumericConstants.GetDouble(127712);
            }
            else if (this.ArgA == InterpreterRuntime.NumericConstants.GetDouble(127720))
            {
                this.ArgA = InterpreterRuntime.NumericConstants.GetDouble(127728);
            }
            else if (this.ArgA == InterpreterRuntime.NumericConstants.GetDouble(127736))
            {
                this.ArgA = InterpreterRuntime.NumericConstants.GetDouble(127744);
            }

            // Values above this threshold are scaled by a table factor before the sign test below.
            if (this.ArgA > InterpreterRuntime.NumericConstants.GetDouble(127752))
            {
                this.ArgA *= InterpreterRuntime.NumericConstants.GetDouble(127760);
            }

            // At or below the threshold the angle is made non-negative and the sign is kept in
            // AngleSign instead. PositionAxis multiplies only the second-axis target by it, so the
            // sign moves that axis to the other side while Z uses the positive angle.
            if (this.ArgA <= InterpreterRuntime.NumericConstants.GetDouble(127768))
            {
                this.ArgA = Math.Abs(this.ArgA);
                this.AngleSign = InterpreterRuntime.NumericConstants.GetInt(127776);
            }
            else
            {
                this.AngleSign = InterpreterRuntime.NumericConstants.GetInt(127780);
            }

            // Reads B, the movement type, as an integer with a table default and limit.
            this.CheckMacroParameterInteger(
                ref this.TypeOfMovment,
                "B",
                InterpreterRuntime.NumericConstants.GetInt(127784) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127788) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127792),
                InterpreterRuntime.NumericConstants.GetDouble(127796),
                InterpreterRuntime.NumericConstants.GetInt(127804));
            // Reads E, the tool type that decides whether PositionAxis applies the radius
            // correction.
            this.CheckMacroParameterInteger(
                ref this._ToolType,
                "E",
                InterpreterRuntime.NumericConstants.GetInt(127808) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127812) != 0,
                InterpreterRuntime.NumericConstants.GetDouble(127816),
                InterpreterRuntime.NumericConstants.GetDouble(127824),
                InterpreterRuntime.NumericConstants.GetInt(127832));
            // Reads the feed parameter named by message 8338; if it is not given, the channel's
            // current feed becomes the value.
            this.CheckMacroParameterDouble(
                ref this.FeedrateF,
                InterpreterRuntime.StringTable.GetMessage(8338),
                InterpreterRuntime.NumericConstants.GetInt(127836) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127840) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127844) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127848) != 0,
                channel.Feedrate,
                InterpreterRuntime.NumericConstants.GetDouble(127852),
                InterpreterRuntime.NumericConstants.GetDouble(127860));
            // X, Z and C get no default (null), so their presence is judged later by
            // CheckIfMacroParameterOtherThanEqualZero and not by the stored value.
            this.CheckMacroParameterDouble(
                ref this.EndDiameter,
                "X",
                InterpreterRuntime.NumericConstants.GetInt(127868) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127872) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127876) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127880) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(127884),
                InterpreterRuntime.NumericConstants.GetDouble(127892));
            this.CheckMacroParameterDouble(
                ref this.PosUnreachedZ,
                "Z",
                InterpreterRuntime.NumericConstants.GetInt(127900) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127904) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127908) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127912) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(127916),
                InterpreterRuntime.NumericConstants.GetDouble(127924));
            this.CheckMacroParameterDouble(
                ref this.ReachableC,
                "C",
                InterpreterRuntime.NumericConstants.GetInt(127932) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127936) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127940) != 0,
                InterpreterRuntime.NumericConstants.GetInt(127944) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(127948),
                InterpreterRuntime.NumericConstants.GetDouble(127956));

            // With movement type 0, a reported feed parameter aborts with the message built from
            // the current feed value.
            if (this.TypeOfMovment == 0 && this.CheckIfMacroParameterOtherThanEqualZero(InterpreterRuntime.StringTable.GetMessage(8338)))
            {
                List<object> parameters = new List<object>();
                parameters.Add(string.Format(InterpreterRuntime.StringTable.GetMessage(35363), this.FeedrateF.ToString()));
                this.Abort("E_MISSING_ARGUMENT", parameters);
            }
            else if (this.TypeOfMovment == InterpreterRuntime.NumericConstants.GetInt(127964)
                && this.FeedrateF == InterpreterRuntime.NumericConstants.GetDouble(127968))
            {
                List<object> parameters = new List<object>();
                parameters.Add(ApplicationResources.GetString("$StringParamC"));
                this.Abort("E_MISSING_ARGUMENT", parameters);
            }

            // Nested negations abort only when none of Z, C and X is reported, so at least one
            // axis word is needed to go on.
            if (!this.CheckIfMacroParameterOtherThanEqualZero("Z"))
            {
                if (!this.CheckIfMacroParameterOtherThanEqualZero("C"))
                {
                    if (!this.CheckIfMacroParameterOtherThanEqualZero("X"))
                    {
                        List<object> parameters = new List<object>();
                        parameters.Add(EccentricPolygoningResources.EccentricPolygoningAxisMove);
                        this.Abort("E_MISSING_AXIS", parameters);
                    }
                }
            }

            // Code output
            switch (this.AxesInMovement())
            {
                // Case 0 means none of Z, C or X was reported by AxesInMovement; it aborts without
                // output.
                case 0:
                    this.Abort(InterpreterRuntime.StringTable.GetMessage(12811), null);
                    break;
                // All three axes: Z and second-axis targets from PositionAxis, C in the third slot
                // and X in the sixth.
                case 1:
                    // Each case emits in the same order: OutputBlanks, an argument-less rapid
                    // move, the computed move, then tool radius compensation.
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        // Rapid version leaves the feed slot null; the name from message 2873 only
                        // matters in that it is not "Z", so PositionAxis returns the second-axis
                        // target.
                        this.OutputLinearMovementRapidly(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            this.ReachableC,
                            null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        // Feed version adds FeedrateF in the twelfth slot; the axis slots match
                        // the rapid call above.
                        this.OutputLinearMovement(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            this.ReachableC,
                            null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    // Radius compensation is output after the move in every case.
                    this.OutputToolRadiusCompensation();
                    break;
                // Z and C only: X slot stays null, so the end diameter is not written.
                case 2:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            this.ReachableC,
                            null, null, null, null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            this.ReachableC,
                            null, null, null, null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
                // Z and X only: C slot stays null.
                case 3:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            null, null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            null, null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
                // C and X only: the first two slots are null, so PositionAxis is not called and A,
                // E and tool radius do not affect this output.
                case 4:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            null, null,
                            this.ReachableC,
                            null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            null, null,
                            this.ReachableC,
                            null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
                // Z only: just the two PositionAxis targets are written.
                case 5:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            null, null, null, null, null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            this.PositionAxis("Z"),
                            this.PositionAxis(InterpreterRuntime.StringTable.GetMessage(2873)),
                            null, null, null, null, null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
                // C only: no computed targets, just the C value.
                case 6:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            null, null,
                            this.ReachableC,
                            null, null, null, null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            null, null,
                            this.ReachableC,
                            null, null, null, null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
                // X only: just the end diameter in the sixth slot.
                case 7:
                    this.OutputBlanks();
                    this.OutputLinearMovementRapidly();
                    if (this.TypeOfMovment == 0)
                    {
                        this.OutputLinearMovementRapidly(
                            null, null, null, null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            null, null, null);
                    }
                    else
                    {
                        this.OutputLinearMovement(
                            null, null, null, null, null,
                            this.EndDiameter,
                            null, null, null, null, null,
                            this.FeedrateF,
                            null, null, null);
                    }

                    this.OutputToolRadiusCompensation();
                    break;
            }
        }

        // Reads the registers named by the "$StringXMIN2" and "$StringUIP" resources and passes an
        // arcsine in radians to ReGA. Example: XMIN2 20 and tool radius 2 give divisor 20 / 2 + 2
        // = 12; UIP 3 gives 3 * 2 / 12 = 0.5 and asin 0.5 ≈ 0.5236. A ratio outside -1 to 1, or a
        // zero divisor, makes Math.Asin return NaN. It needs _ToolRadius set first.
        protected double DefaultArgumentA()
        {
            AxisRegister xMin2 = this.GetAxisRegister(ApplicationResources.GetString("$StringXMIN2"));
            AxisRegister uip = this.GetAxisRegister(ApplicationResources.GetString("$StringUIP"));
            double radiusDivisor = this.GetValueAsDouble(xMin2) / 2.0 + this._ToolRadius;
            double valueAsDouble = this.GetValueAsDouble(uip);
            return this.ReGA(Math.Asin(valueAsDouble * 2.0 / radiusDivisor));
        }

        // Returns the Z target when _Axis is "Z" and the second-axis target for any other name;
        // both are computed every call. Example with sin A = 0.5, cos A ≈ 0.866, Z = 36, tool type
        // 0 and radius 2: Z target is 0.5 * 36 - (2 - 0.5 * 2) = 18 - 1 = 17. Second-axis target
        // is (0.866 * 36 / 360 + 0.866 * 2) * AngleSign ≈ 1.8186 * AngleSign.
        protected double PositionAxis(string _Axis)
        {
            double zRadiusCorrection = 0.0;
            double secondAxisRadiusCorrection = 0.0;
            // Dividing by 360 and later multiplying by 360 leaves zComponent equal to sin(A) * Z, while
            // secondAxisComponent stays cos(A) * Z / 360. The two axes are therefore scaled differently on
            // purpose by the arithmetic.
            double zOver360 = this.PosUnreachedZ / 360.0;
            double zComponent = CodeFunctions.SIN(this.GetRadians(this.ArgA)) * zOver360 * 360.0;
            double secondAxisComponent = CodeFunctions.COS(this.GetRadians(this.ArgA)) * zOver360;
            // Only tool type 0 adds the radius correction. For other types zRadiusCorrection and secondAxisRadiusCorrection stay 0,
            // and the targets depend on A and Z alone.
            if (this._ToolType == 0)
            {
                // The Z correction shrinks to 0 as sin A approaches 1, while the second-axis
                // correction grows with cos A.
                zRadiusCorrection = this._ToolRadius - CodeFunctions.SIN(this.GetRadians(this.ArgA)) * this._ToolRadius;
                secondAxisRadiusCorrection = CodeFunctions.COS(this.GetRadians(this.ArgA)) * this._ToolRadius;
            }

            double zTarget = zComponent - zRadiusCorrection;
            // AngleSign applies to the whole second-axis sum, correction included; the Z target is
            // never sign-flipped.
            double secondAxisTarget = (secondAxisComponent + secondAxisRadiusCorrection) * this.AngleSign;
            if (_Axis == "Z")
            {
                return zTarget;
            }
            else
            {
                return secondAxisTarget;
            }
        }

        // Turns the reported state of Z, C and X into a case number. 1 is Z, C and X; 2 is Z and
        // C; 3 is Z and X; 4 is C and X; 5 is Z only; 6 is C only; 7 is X only. Each of the seven
        // non-empty combinations matches exactly one branch, so 0 is returned only when none of
        // the three is reported. The switch in InterpreteFunction depends on this exact numbering.
        protected int AxesInMovement()
        {
            int axesCase = 0;
            if (this.CheckIfMacroParameterOtherThanEqualZero("Z") && this.CheckIfMacroParameterOtherThanEqualZero("C") && this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 1;
            }
            else if (this.CheckIfMacroParameterOtherThanEqualZero("Z") && this.CheckIfMacroParameterOtherThanEqualZero("C") && !this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 2;
            }
            else if (this.CheckIfMacroParameterOtherThanEqualZero("Z") && !this.CheckIfMacroParameterOtherThanEqualZero("C") && this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 3;
            }
            else if (!this.CheckIfMacroParameterOtherThanEqualZero("Z") && this.CheckIfMacroParameterOtherThanEqualZero("C") && this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 4;
            }
            else if (this.CheckIfMacroParameterOtherThanEqualZero("Z") && !this.CheckIfMacroParameterOtherThanEqualZero("C") && !this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 5;
            }
            else if (!this.CheckIfMacroParameterOtherThanEqualZero("Z") && this.CheckIfMacroParameterOtherThanEqualZero("C") && !this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 6;
            }
            else if (!this.CheckIfMacroParameterOtherThanEqualZero("Z") && !this.CheckIfMacroParameterOtherThanEqualZero("C") && this.CheckIfMacroParameterOtherThanEqualZero("X"))
            {
                axesCase = 7;
            }

            return axesCase;
        }
    }
}
