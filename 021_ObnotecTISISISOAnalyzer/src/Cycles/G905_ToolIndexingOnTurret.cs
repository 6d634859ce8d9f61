/*
 * Interprets a turret tool-indexing macro call and performs the indexing. The class attributes
 * declare the parameters: a required tool number and an optional corrector number, three
 * positions, a feedrate, a spindle speed and an indexing direction. CreateInstance builds one
 * instance per code element. InterpreteFunction validates the context, resolves the current tool
 * system and the rotary axis, computes the fixation points of the new and current tools, and may
 * warn about a long indexing duration. The tool system, rotary axis and fixation points it stores
 * are shared state that CheckCorrectNewToolNumber, DegresIndexing and IndexingTurret read, so
 * InterpreteFunction must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each MacroParameters entry binds an address letter to a field-named parameter with its type,
    // unit type, help image and display position. LineOrder numbers the entries 1 to 8. Only the T
    // entry has IsOptional false, so the tool number is the single parameter a call must supply.
    [FunctionAttribute(HelpIdent = "G905", Name = "ISOAnalyzerG905_ToolIndexingOnTurret")]
    [MacroParameters(
        KeyName = "T",
        ParameterName = "NewToolNumber",
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretNewToolNumberName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretNewToolNumberDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_T_ALL.png",
        UnitType = EnumUnitType.None,
        LineOrder = 1,
        IsOptional = false
        )]
    [MacroParameters(
        KeyName = "D",
        ParameterName = "NewCorrectorToolNumber",
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretCorrectorToolNumberName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretCorrectorToolNumberDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_D_ALL.png",
        UnitType = EnumUnitType.None,
        LineOrder = 2,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "X",
        ParameterName = "PositionX",
        ParameterType = typeof(double),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionXName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionXDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_X_ALL.png",
        UnitType = EnumUnitType.Length,
        LineOrder = 3,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "Y",
        ParameterName = "PositionY",
        ParameterType = typeof(double),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionYName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionYDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_Y_ALL.png",
        UnitType = EnumUnitType.Length,
        LineOrder = 4,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "Z",
        ParameterName = "PositionZ",
        ParameterType = typeof(double),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretPositionZName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretPositionZDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_Z_ALL.png",
        UnitType = EnumUnitType.Length,
        LineOrder = 5,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "F",
        ParameterName = "Feedrate",
        ParameterType = typeof(double),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretFeedName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretFeedDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_F_ALL.png",
        UnitType = EnumUnitType.Feed,
        LineOrder = 6,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "S",
        ParameterName = "ToolSpindleSpeed",
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretToolSpindleSpeedName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretToolSpindleSpeedDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_S_ALL.png",
        UnitType = EnumUnitType.SpindleSpeed,
        LineOrder = 7,
        IsOptional = true
    )]
    [MacroParameters(
        KeyName = "E",
        ParameterName = "SensOfIndexing",
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG905_ToolIndexingOnTurretSensOfIndexingName",
        Description = "ISOAnalyzerG905_ToolIndexingOnTurretSensOfIndexingDescription",
        Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G905_E_ALL.png",
        UnitType = EnumUnitType.None,
        LineOrder = 8,
        IsOptional = true
    )]
    public partial class G905_ToolIndexingOnTurret : MacroFunctionBase
    {
        #region Attributes
        // Tool number from the T parameter. It is combined with the corrector number to compute
        // the new fixation point and to load tool information. It also appears in the error and
        // warning message texts.
        protected int m_NewToolNumber;
        #endregion

        #region Attributes
        // Corrector number from the optional D parameter. It travels everywhere alongside the tool
        // number: to CheckForMissingTool, ComputeFixationPointNewTool, LoadToolInformation, the
        // move calls and the message texts.
        protected int m_NewCorrectorToolNumber;
        #endregion

        #region Attributs
        // Fixation point of the target station, set in InterpreteFunction.
        // CheckCorrectNewToolNumber requires it to lie in the half-open range from
        // UserSystemFixationPoint to UserSystemFixationPoint plus NumberOfWeldingSectors.
        // DegresIndexing and IndexingTurret use its offset from UserSystemFixationPoint as a
        // station index.
        protected int m_FixationPointNewTool;
        #endregion

        #region Attributs
        // Fixation point of the tool currently in place. A value of zero is treated as unknown and
        // is replaced by the tool system's UserSystemFixationPoint.
        protected int m_FixationPointCurrentTool;
        #endregion

        #region Attributes
        // Feedrate from the F parameter. Zero selects the rapid branch MoveIndexingG0. Any other
        // value selects MoveIndexingG1, which passes the feedrate to _MoveFeed.
        protected double m_Feedrate;
        #endregion

        #region Attributes
        // Indexing direction from the E parameter. DegresIndexing compares it with the positive
        // and negative enum values to force the sign of the angle. Any other value keeps the
        // shortest-path angle.
        protected int m_SensOfIndexing;
        #endregion

        #region Attributes
        // Target position values. They are passed to the move calls only in the branches where
        // _CheckIsProgrammedEx reports the matching entry as programmed; otherwise that argument
        // is null.
        protected double m_XPosition;
        #endregion

        #region Attributes
        protected double m_YPosition;
        #endregion

        #region Attributes
        protected double m_ZPosition;
        #endregion

        #region Attributes
        // Spindle speed from the S parameter. IndexingTurret passes it to _S_Rotation only when
        // its entry is programmed.
        protected int m_ToolSpindleSpeed;
        #endregion

        #region Attributs
        // Tool system of the current channel, chosen by IsCurrentToolSystem. Because
        // FirstOrDefault is used, it is null when no tool system number matches.
        protected ToolSystemInformation m_ToolSystemInformation;
        #endregion

        #region Attributs
        // Axis whose address equals the tool system's rotation axis address. It is handed to every
        // _MoveBack and _MoveFeed call in the indexing moves.
        protected Axis m_RotaryAxis;
        #endregion

        #region Ctor
        // Parameterless so an instance can exist before any code element is bound. CreateInstance
        // pairs construction with Init.
        public G905_ToolIndexingOnTurret()
        {
        }
        #endregion

        #region IInterpretableFunction Members
        // Returns a new instance per code element rather than reusing this one. The fields hold
        // per-call state, and a shared instance would carry values from one call into the next.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new G905_ToolIndexingOnTurret();
            result.Init(_FunctionCodeElement);
            return result;
        }

        protected override void InterpreteFunction()
        {
            // Only the value 1 of this cast result lets the duration warning below fire.
            int SpindleIsFixed = (int)AnalyzeSpindle(channel, InterpreterRuntime.NumericConstants.ReadInt32(196600), InterpreterRuntime.NumericConstants.ReadDouble(196604),
                InterpreterRuntime.NumericConstants.ReadInt32(196612) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196616) != 0);

            InterpretationDataChannel interpretationDataChannel = GetInterpretationDataChannel(channel, channelLoadType);

            CheckAlreadyInsideMacro();

            CheckConfigurationProgramExistenceInProgramList(InterpreterRuntime.StringTable.ReadString(41277));

            // When the channel has no axis with the first configured direction, an axis is looked
            // up by name and a second direction. The returned axis is not stored, so only the
            // lookup call itself has an effect.
            if (!interpretationDataChannel.HasAxisWithDirection((EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(196620)))
            {
                GetAxisByNameAndDirection(InterpreterRuntime.StringTable.ReadString(41282), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(196624));
            }

            // Tool systems are matched by ToolSystemNumber against the channel's number. This
            // assignment must come before the rotary axis search, because IsRotationAxisRegister
            // reads m_ToolSystemInformation.
            m_ToolSystemInformation = GetMachineStructure(channel).ToolSystemsInformation.FirstOrDefault(IsCurrentToolSystem);

            // If no register matches, FirstOrDefault returns a default KeyValuePair whose Key is
            // null, and that null is caught by the check below.
            KeyValuePair<Axis, AxisRegister> rotaryAxisRegister = GetInterpretationDataChannel(channel, channelLoadType).AxisRegisters.FirstOrDefault(IsRotationAxisRegister);
            m_RotaryAxis = rotaryAxisRegister.Key;
            if (m_RotaryAxis == null)
            {
                RaiseLineError("Axis role Y", null);
            }

            // Computed from the T and D values before the range check, which tests this result.
            m_FixationPointNewTool = ComputeFixationPointNewTool(m_NewToolNumber, m_NewCorrectorToolNumber);
            m_FixationPointCurrentTool = GetFixationPointCurrentTool();
            // Example: with UserSystemFixationPoint 1, an unknown current fixation point of 0 is
            // treated as station 1, the origin used by the indexing arithmetic.
            if (m_FixationPointCurrentTool == 0)
            { m_FixationPointCurrentTool = m_ToolSystemInformation.UserSystemFixationPoint; }

            // Example: with UserSystemFixationPoint 1 and 12 welding sectors, fixation points 1 to
            // 12 pass. A value of 13 or 0 raises the line error.
            CheckCorrectNewToolNumber();

            ToolInformation toolInformation = LoadToolInformation(m_NewToolNumber, m_NewCorrectorToolNumber);
            string axisName = GetAxisLabelWithRole(InterpreterRuntime.StringTable.ReadString(2879), GetAxisIndex());
            // The duration is scaled by 1000 and compared with 60000. Example: a duration of 75
            // gives 75000 and warns when SpindleIsFixed is 1. A duration of 60 gives exactly 60000
            // and does not warn, because the test is strictly greater.
            if ((GetDurationIndexingOfTurret(toolInformation, axisName) * 1000) > 60000 && SpindleIsFixed == 1)
            {
                List<object> _block = new List<object>();
                // The message argument is a string-table prefix followed by tool and corrector
                // joined by a colon. Example: T5 with D2 gives the prefix then 5:2.
                _block.Add(string.Concat(InterpreterRuntime.StringTable.ReadString(1480), m_NewToolNumber.ToString(), ":", m_NewCorrectorToolNumber.ToString()));
                List<object> _message = _block;
                RaiseLineWarning("ISOAnalyzerG905_ToolIndexingOnTurretIndexingToolProceedDurationMsgName", _message);
            }

            // Runs as the final step, after all lookups, checks and the warning.
            CheckAlreadyInsideMacroInDepth();
        }

        // Checks each parameter field by reference against flags and bounds read from the numeric
        // constant table, in the order given by the inline letter comments. CheckForMissingTool
        // sits between the D and X checks, so it receives the tool and corrector numbers after
        // both have been processed.
        protected virtual void ControlAndInitializeParameters()
        {
            //T
            CheckParametersStaticValueEx(ref m_NewToolNumber, InterpreterRuntime.StringTable.ReadString(1480), InterpreterRuntime.NumericConstants.ReadInt32(196648) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196652) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(196656), InterpreterRuntime.NumericConstants.ReadDouble(196664));
            //D
            CheckParametersStaticValueEx(ref m_NewCorrectorToolNumber, InterpreterRuntime.StringTable.ReadString(9000), InterpreterRuntime.NumericConstants.ReadInt32(196672) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196676) != 0, InterpreterRuntime.NumericConstants.ReadDouble(196680), InterpreterRuntime.NumericConstants.ReadDouble(196688), InterpreterRuntime.NumericConstants.ReadDouble(196696));
            CheckForMissingTool(m_NewToolNumber, m_NewCorrectorToolNumber);
            //X
            CheckParametersStaticValueEx(ref m_XPosition, InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.NumericConstants.ReadInt32(196704) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196708) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196712) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196716) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(196720), InterpreterRuntime.NumericConstants.ReadDouble(196728));
            //Y
            CheckParametersStaticValueEx(ref m_YPosition, InterpreterRuntime.StringTable.ReadString(2873), InterpreterRuntime.NumericConstants.ReadInt32(196736) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196740) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196744) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196748) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(196752), InterpreterRuntime.NumericConstants.ReadDouble(196760));
            //Z
            CheckParametersStaticValueEx(ref m_ZPosition, InterpreterRuntime.StringTable.ReadString(3165), InterpreterRuntime.NumericConstants.ReadInt32(196768) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196772) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196776) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196780) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(196784), InterpreterRuntime.NumericConstants.ReadDouble(196792));
            //F
            CheckParametersStaticValueEx(ref m_Feedrate, InterpreterRuntime.StringTable.ReadString(8338), InterpreterRuntime.NumericConstants.ReadInt32(196800) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196804) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196828) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196832) != 0, InterpreterRuntime.NumericConstants.ReadDouble(196808), InterpreterRuntime.NumericConstants.ReadDouble(196816), InterpreterRuntime.NumericConstants.ReadInt32(196824));
            //S
            CheckParametersStaticValueEx(ref m_ToolSpindleSpeed, InterpreterRuntime.StringTable.ReadString(9003), InterpreterRuntime.NumericConstants.ReadInt32(196836) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196840) != 0, InterpreterRuntime.NumericConstants.ReadDouble(196844), InterpreterRuntime.NumericConstants.ReadDouble(196852), InterpreterRuntime.NumericConstants.ReadDouble(196860));
            //E
            CheckParametersStaticValueEx(ref m_SensOfIndexing, InterpreterRuntime.StringTable.ReadString(9089), InterpreterRuntime.NumericConstants.ReadInt32(196868) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196872) != 0, InterpreterRuntime.NumericConstants.ReadDouble(196876), InterpreterRuntime.NumericConstants.ReadInt32(196884), InterpreterRuntime.NumericConstants.ReadInt32(196888));
        }

        // Accepts fixation points from UserSystemFixationPoint inclusive up to
        // UserSystemFixationPoint plus NumberOfWeldingSectors exclusive. Anything outside that
        // range raises a line error naming the tool and corrector.
        public void CheckCorrectNewToolNumber()
        {
            if ((m_FixationPointNewTool >= m_ToolSystemInformation.NumberOfWeldingSectors + m_ToolSystemInformation.UserSystemFixationPoint) || (m_FixationPointNewTool < m_ToolSystemInformation.UserSystemFixationPoint))
            {
                List<object> _block = new List<object>();
                // Example: T5 with D2 produces a space, then 5:2, then a line break.
                _block.Add(string.Concat(new string[] { " ", m_NewToolNumber.ToString(), ":", m_NewCorrectorToolNumber.ToString(), "\r\n" }));
                List<object> _message = _block;
                RaiseLineError("ISOAnalyzerG905_ToolIndexingOnTurretWeldingSectorVcNoValideMsgName", _message);
            }
        }

        // The station count equals the welding sector count of the resolved tool system, so a null
        // m_ToolSystemInformation makes this call fail.
        public int NumberPositionsOnTheTurret()
        {
            return m_ToolSystemInformation.NumberOfWeldingSectors;
        }

        // Returns the signed rotary angle to reach the new station. Example: with 12 stations,
        // UserSystemFixationPoint 1, new fixation point 10 and the axis at 30 degrees, the result
        // is 9 times 30 minus 30, which is 240. That normalises to minus 120. With a positive
        // direction it becomes 240.
        public double DegresIndexing()
        {
            double DegresIndexing = 0;
            // The current angle comes from the register found by the label of the axis with the
            // rotary role, not from m_RotaryAxis.
            string RotaryAxisName = GetAxisLabelWithRole(InterpreterRuntime.StringTable.ReadString(4858), EnumAxisRole.RoleRotary);
            AxisRegister AxisRegister = GetAxisRegisterByName(RotaryAxisName);
            int UserSystemFixationPoint = m_ToolSystemInformation.UserSystemFixationPoint;
            // Indexing angle is the new station's offset from the user fixation point times the
            // degrees per station, minus the rotary axis's current angle reduced modulo 360. The
            // division 360.0 / NumberPositionsOnTheTurret() is floating-point division, so a station
            // count that does not divide 360 keeps the fraction: 7 stations gives 51.43 degrees per
            // step. A station count of zero gives an infinite step here.
            DegresIndexing = (m_FixationPointNewTool - UserSystemFixationPoint) * (360.0 / NumberPositionsOnTheTurret()) - GetModuloTourAsDegree(AxisRegister) % 360;

            // Normalises the angle into the range above minus 180 up to 180, giving the shorter
            // way round. Example: 240 becomes minus 120, and minus 200 becomes 160. A value of
            // exactly 180 stays 180.
            if (DegresIndexing > 180)
            {
                DegresIndexing = -(360 - DegresIndexing);
            }
            else if (DegresIndexing <= (-180))
            {
                DegresIndexing = 360 - Math.Abs(DegresIndexing);
            }

            // A negative direction forces a positive angle the long way round. Example: 90 becomes
            // minus 270. An angle of exactly zero is unaffected by this check and the next one.
            if (DegresIndexing > 0 && m_SensOfIndexing == EnumCentesimalParameterValue.CentesimalValueParameterNegative)
            {
                DegresIndexing = -(360 - Math.Abs(DegresIndexing));
            }

            // A positive direction forces a negative angle the long way round. Example: minus 120
            // becomes 240.
            if (DegresIndexing < 0 && m_SensOfIndexing == EnumCentesimalParameterValue.CentesimalValueParameterPositive)
            {
                DegresIndexing = 360 - Math.Abs(DegresIndexing);
            }

            return DegresIndexing;
        }

        // Emits the rapid indexing move. A call with all three positions programmed raises an
        // error and stops. Pair checks are tested before single checks, so two programmed
        // positions always take a pair branch. When nothing is programmed, the move carries only
        // the rotation angle, the tool data and the rotary axis.
        protected virtual void MoveIndexingG0()
        {
            if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                List<object> _block = new List<object>();
                // Lists the three position values separated by commas, wrapped in a leading space
                // and a trailing line break.
                _block.Add(string.Concat(new string[] { " ", m_XPosition.ToString(), ",", m_YPosition.ToString(), ",", m_ZPosition.ToString(), "\r\n" }));
                List<object> _message = _block;
                RaiseLineError("ISOAnalyzerG905_ToolIndexingOnTurretXYZpositioningNotAllowedIsolatedMsgName", _message);
                return;
            }

            if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)))
            {
                SelectPlaneXY(false, false);
                // Unused axes get null so the move leaves them unprogrammed. Every branch passes
                // GetRotationAngle, the tool and corrector numbers and m_RotaryAxis in the same
                // trailing arguments.
                _MoveBack(m_XPosition, m_YPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneXZ(false);
                _MoveBack(m_XPosition, default(double?), m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneYZ(false);
                _MoveBack(default(double?), m_YPosition, m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)))
            {
                SelectPlaneXY(false, false);
                _MoveBack(m_XPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)))
            {
                SelectPlaneXY(false, false);
                _MoveBack(default(double?), m_YPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneXZ(false);
                // When m_ZPosition is passed alone, SelectPlaneXZ is used, the same plane as the
                // branch that passes m_XPosition with m_ZPosition.
                _MoveBack(default(double?), default(double?), m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else
                _MoveBack(default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
        }

        // Mirrors MoveIndexingG0 branch for branch but uses _MoveFeed with m_Feedrate inserted
        // after the rotation angle. Its error text starts with the string-table entry used in the
        // first check instead of a space, and has no trailing line break.
        protected virtual void MoveIndexingG1()
        {
            if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                List<object> _block = new List<object>();
                _block.Add(string.Concat(new string[] { InterpreterRuntime.StringTable.ReadString(2879), m_XPosition.ToString(), ",", m_YPosition.ToString(), ",", m_ZPosition.ToString() }));
                List<object> _message = _block;
                RaiseLineError("ISOAnalyzerG905_ToolIndexingOnTurretXYZpositioningNotAllowedIsolatedMsgName", _message);
                return;
            }

            if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)))
            {
                SelectPlaneXY(false, false);
                _MoveFeed(m_XPosition, m_YPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneXZ(false);
                _MoveFeed(m_XPosition, default(double?), m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)) && _CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneYZ(false);
                _MoveFeed(default(double?), m_YPosition, m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2879)))
            {
                SelectPlaneXY(false, false);
                _MoveFeed(m_XPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(2873)))
            {
                SelectPlaneXY(false, false);
                _MoveFeed(default(double?), m_YPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(3165)))
            {
                SelectPlaneXZ(false);
                _MoveFeed(default(double?), default(double?), m_ZPosition, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
            }
            else
                _MoveFeed(default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), GetRotationAngle(), m_Feedrate, m_NewToolNumber, m_NewCorrectorToolNumber, m_RotaryAxis);
        }

        // Runs the indexing sequence. Setup checks and indexing preparation come first, then the
        // rapid or feed move. A verification that the rotary axis is at zero follows, then channel
        // and spindle settings, and finally the deferred moves. A nonzero rotation angle adds
        // extra axis settings and feed limits before and after the move.
        public void IndexingTurret()
        {
            CheckMacroSettingMustBeForbidden();
            double degrees = 0;
            // degrees ends up equal to GetRotationAngle in both cases. A zero angle skips both
            // bracketing blocks below.
            if (GetRotationAngle() != 0)
            {
                degrees = GetRotationAngle();
            }

            if (degrees != 0)
            {
                CheckSpindleAndSpindle(InterpreterRuntime.NumericConstants.ReadInt32(197168));

                MoveRotaryAxeG25G26(InterpreterRuntime.NumericConstants.ReadInt32(197172), null);

                // Only the fourth position argument is given; all other axes and the tool
                // arguments are null.
                _MoveBack(null, null, null, InterpreterRuntime.NumericConstants.ReadDouble(197176), null, null, null, null, null, null, null, null, null, null);

                MacroSetValueAxis(InterpreterRuntime.NumericConstants.ReadInt32(197184), InterpreterRuntime.NumericConstants.ReadInt32(197188), InterpreterRuntime.NumericConstants.ReadInt32(197192), null);
                ApplyFeedLimit(InterpreterRuntime.NumericConstants.ReadDouble(197196));
                MacroSetValueAxis(InterpreterRuntime.NumericConstants.ReadInt32(197204), InterpreterRuntime.NumericConstants.ReadInt32(197208), InterpreterRuntime.NumericConstants.ReadInt32(197212), null);
            }

            // These four steps run in a fixed order before the move is issued: rotary axis
            // verification, tool existence check, indexing state, then preparation.
            VerifyRotaryAxis();

            CheckTurretSystemToolMustExist();

            SetIndexingState(null, null);

            PrepareIndexing();

            // A feedrate of exactly zero, including an F that was never set, selects the rapid
            // move.
            if (m_Feedrate == 0)
            {
                MoveIndexingG0();
            }
            else
            {
                MoveIndexingG1();
            }

            // Checked after the move, whichever branch issued it.
            VerifyRotaryAxisAtZero();
            if (degrees != 0)
            {
                ApplyFeedLimit(InterpreterRuntime.NumericConstants.ReadDouble(197232));
                // The third value is the new station's offset plus a constant. Example: fixation
                // point 10 with UserSystemFixationPoint 1 gives 9 plus that constant.
                MacroSetValueAxis(InterpreterRuntime.NumericConstants.ReadInt32(197240), InterpreterRuntime.NumericConstants.ReadInt32(197244), m_FixationPointNewTool - m_ToolSystemInformation.UserSystemFixationPoint + InterpreterRuntime.NumericConstants.ReadInt32(197248), null);
                MacroSetValueAxis(InterpreterRuntime.NumericConstants.ReadInt32(197252), InterpreterRuntime.NumericConstants.ReadInt32(197256), InterpreterRuntime.NumericConstants.ReadInt32(197260), null);
                ApplyFeedLimit(InterpreterRuntime.NumericConstants.ReadDouble(197264));
                MacroSetValueAxis(InterpreterRuntime.NumericConstants.ReadInt32(197272), InterpreterRuntime.NumericConstants.ReadInt32(197276), InterpreterRuntime.NumericConstants.ReadInt32(197280), null);
            }

            MacroSetAutoChannel(InterpreterRuntime.StringTable.ReadString(41277));

            // The spindle speed is applied only when its entry was programmed in the call, so a
            // zero default speed is never sent.
            if (_CheckIsProgrammedEx(InterpreterRuntime.StringTable.ReadString(9003)))
            {
                _S_Rotation(InterpreterRuntime.NumericConstants.ReadInt32(197284), m_ToolSpindleSpeed);
            }

            // Runs last, after every move and setting above has been issued.
            ApplyDefferedMoves();
        }
        #endregion
        // Predicate for the tool system search. Null entries never match, so the search does not
        // fail on them.
        private bool IsCurrentToolSystem(ToolSystemInformation toolSystemInformation)
        {
            if (toolSystemInformation != null)
            {
                return toolSystemInformation.ToolSystemNumber == GetToolSystemNumber(channel);
            }

            return false;
        }

        // Used as the FirstOrDefault predicate in InterpreteFunction, which calls it only after
        // m_ToolSystemInformation has been assigned.
        private bool IsRotationAxisRegister(KeyValuePair<Axis, AxisRegister> axisRegister)
        {
            // The rotary axis is recognised by its address matching the tool system's rotation
            // axis address, not by its name. When no tool system was resolved, no register
            // matches.
            return m_ToolSystemInformation != null && axisRegister.Key.Address == m_ToolSystemInformation.AddressRotationAxis;
        }
    }
}
