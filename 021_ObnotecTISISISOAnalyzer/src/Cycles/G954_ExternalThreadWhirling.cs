/*
 * Interprets one G954 call by turning its lettered parameters into a spindle set-up followed by a
 * cutting move and a retract move. CreateInstance builds a fresh instance and fills it from the
 * code element, then InterpreteFunction does all the work in a fixed order. It reads the current
 * positions of three axis registers, pulls each parameter into its field, and adjusts the retract
 * and end values against those positions. From these it derives radial travel, turn count,
 * rotation angle and feed, then writes the spindle and motion steps. SensOfWork chooses whether
 * the motion runs on EndPositionZ or on EndPositionSecondAxis.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    // Each MacroParameters entry binds a key letter to a private field through nameof, with
    // LineOrder running from A at 1 to X at 11. B, D, F and Z are marked required and the other
    // seven are optional. Only C carries a DefaultText. The Function attribute sitting among them
    // has no effect on that order.
    [MacroParameters(
        LineOrder = 11,
        KeyName = "X",
        ParameterName = nameof(EndPositionX),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_X_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingEndDiameterDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = true,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerOutsideWhirlingEndDiameterName")]
    [MacroParameters(
        LineOrder = 10,
        KeyName = "Z",
        ParameterName = nameof(EndPositionZ),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_Z_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingEndThreadingDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerOutsideWhirlingEndThreadingName")]
    [MacroParameters(
        LineOrder = 9,
        KeyName = "S",
        ParameterName = nameof(ToolSpindleSpeed),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_S_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingToolSpeedDescription",
        UnitType = EnumUnitType.SpindleSpeed,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingToolSpeedName")]
    [MacroParameters(
        LineOrder = 8,
        KeyName = "M",
        ParameterName = nameof(ToolOrderRotation),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_M_ALL.png",
        Description = "ISOAnalyzerSpecialFunctionToolRotationDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingToolSpeedDirectionName")]
    [MacroParameters(
        LineOrder = 7,
        KeyName = "H",
        ParameterName = nameof(StopRotationTool),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_H_ALL.png",
        Description = "ISOAnalyzerPolygonningModeStopRotationToolDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingStopToolSpeedName")]
    [MacroParameters(
        LineOrder = 6,
        KeyName = "F",
        ParameterName = nameof(LenghtPitch),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_F_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingThreadPitchDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerOutsideWhirlingThreadPitchName")]
    [MacroParameters(
        LineOrder = 5,
        KeyName = "E",
        ParameterName = nameof(TypeOfRetract),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_E_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingWithdrawalToolTypeDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingWithdrawalToolTypeName")]
    [MacroParameters(
        LineOrder = 4,
        KeyName = "D",
        ParameterName = nameof(RetractDistance),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_D_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingWithdrawalToolDescription",
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerOutsideWhirlingWithdrawalToolName")]
    [Function(
        HelpIdent = "G954",
        Name = "ISOAnalyzerG954_ExternalThreadWhirling")]
    [MacroParameters(
        LineOrder = 3,
        KeyName = "C",
        ParameterName = nameof(AngleOffset),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_C_ALL.png",
        Description = "ISOAnalyzerSpecialFunctionDephasingDescription",
        DefaultText = "0",
        UnitType = EnumUnitType.Angle,
        IsOptional = true,
        ParameterType = typeof(double),
        Name = "ISOAnalyzerOutsideWhirlingDephasingName")]
    [MacroParameters(
        LineOrder = 2,
        KeyName = "B",
        ParameterName = nameof(SpindleSpeedMaterial),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_B_ALL.png",
        Description = "ISOAnalyzerSpecialFunctionMaterialSpeedDescription",
        UnitType = EnumUnitType.SpindleSpeed,
        IsOptional = false,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingMaterialSpindleSpeedName")]
    [MacroParameters(
        LineOrder = 1,
        KeyName = "A",
        ParameterName = nameof(SensOfWork),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_A_ALL.png",
        Description = "ISOAnalyzerOutsideWhirlingDirectionDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerOutsideWhirlingDirectionName")]
    public partial class G954_ExternalThreadWhirling : MacroFunctionBase
    {
        // Assigns nothing, so every field keeps its default until FillFromCodeElement and
        // InterpreteFunction set it.
        public G954_ExternalThreadWhirling()
        {
        }

        #region attribution

        // Key A. A value of 0 selects the first-axis path in the retract check, the default for a
        // missing Z, and the motion branch. Any other value selects the second-axis path.
        private int SensOfWork;
        // Key B. It is the only parameter that feeds into Feed, where it is multiplied by an
        // embedded integer.
        private int SpindleSpeedMaterial;
        // Key C. It goes into the last argument of StaticHolder0182.Write before the moves. After
        // the moves, an embedded value is written into that same slot.
        private double AngleOffset;
        // Key X. Only its absolute value reaches the motion writes, always negated. RadialTravel
        // uses it either as an absolute value or signed, depending on the current X position.
        private double EndPositionX;
        // Key S. It is handed to the spindle call only when M is present.
        private int ToolSpindleSpeed;
        // Key M. It is split into ToolSpindleNumber and ToolRotationCode before any spindle
        // output.
        private int ToolOrderRotation;
        // Key H. When it equals an embedded integer, one extra SingletonHolder0985 call is made
        // after the moves.
        private int StopRotationTool;
        // Key Z. When Z is given it is rescaled; when Z is absent and SensOfWork is 0, it is
        // replaced by the current first-axis position.
        private double EndPositionZ;
        // Key F. Its absolute value divides RadialTravel and lengthens the retract target. Its
        // sign, compared to a threshold, chooses the rotation-angle formula.
        private double LenghtPitch;
        // Key E. It is compared against one embedded integer to choose between two RetractFactor
        // values.
        private int TypeOfRetract;
        // Key D. It can be replaced by its absolute value times an embedded factor. It is then
        // passed into the retract move, scaled in one branch and unscaled in the other.
        private double RetractDistance;
        #endregion attribution

        private int SelectedSpindle;
        // These three positions are read from the axis registers before any parameter is read. The
        // retract check, the missing-Z defaults, RadialTravel and the final X write all use these
        // pre-cycle values.
        private double CurrentPositionFirstAxis;
        private double CurrentPositionSecondAxis;
        private double CurrentPositionX;
        // The end point for the second-axis branch. It is set only when SensOfWork selects that
        // path.
        private double EndPositionSecondAxis;
        // The signed X distance covered by the thread. Divided by the pitch, it gives TurnCount.
        private double RadialTravel;
        // A fractional count of pitches, for example 18 / 1.5 = 12.
        private double TurnCount;
        private double RotationAngle;
        private double Feed;
        // Derived from M as a decimal through three conversions. It selects the spindle in both
        // the speed call and the H stop call.
        private decimal ToolSpindleNumber;
        // What remains of M after subtracting ToolSpindleNumber scaled by an embedded factor. It
        // decides which spindle call is made.
        private double ToolRotationCode;
        // Multiplies both the extra X travel and the extra rotation in the retract move.
        private double RetractFactor;

        // Returns a new instance rather than filling this one, so each parsed call keeps its own
        // parameter and derived-value state.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new G954_ExternalThreadWhirling();

            function.FillFromCodeElement(_FunctionCodeElement);

            return function;
        }

        // All steps run in source order. Axis positions come first, then parameters and their
        // adjustments, then derived values, then output. A later step can depend on any earlier
        // field, so moving a read below its first use changes the result.
        protected override void InterpreteFunction()
        {
            // Runs before any axis or parameter is touched. It passes this instance and four flags
            // read from embedded data.
            ServiceLocator.SelfHolder062.Invoke(
                this,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266268) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266272) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266276) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266280) != 0);

            // Four integers come from QueueHolder.Evaluate, each built with the same context and
            // its own embedded arguments. The first three become axis register indices. The fourth
            // is the spindle number passed to SingletonHolder0985 and SliderHolder before the
            // moves and passed to SingletonHolder0985 again at the very end.
            int firstAxisIndex = (int)ServiceLocator.QueueHolder.Evaluate(
                ServiceLocator.InstanceHolder0392.GetContext(this),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266284),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266288),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266296) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266300) != 0);
            int secondAxisIndex = (int)ServiceLocator.QueueHolder.Evaluate(
                ServiceLocator.InstanceHolder0392.GetContext(this),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266304),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266308),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266316) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266320) != 0);
            int xAxisIndex = (int)ServiceLocator.QueueHolder.Evaluate(
                ServiceLocator.InstanceHolder0392.GetContext(this),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266324),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266328),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266336) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266340) != 0);
            int spindleNumber = (int)ServiceLocator.QueueHolder.Evaluate(
                ServiceLocator.InstanceHolder0392.GetContext(this),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266344),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266348),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266356) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266360) != 0);

            // Taken from the same context that the evaluations above use.
            SelectedSpindle = ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this));

            // The register name is the format resource with the boxed index filled in. Resource
            // 2879 is also the parameter key that EndPositionZ is read under, and 3165 is the key
            // for EndPositionX.
            string firstAxisRegisterName = ServiceLocator.SingletonHolder1074.Format(
                ServiceLocator.StringResources.ReadString(2879),
                ServiceLocator.InstanceHolder10.Box(ref firstAxisIndex));
            // The register found by that name is passed straight to ReadAxisPosition. The result
            // is stored for every later comparison on this axis.
            AxisRegister firstAxisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, firstAxisRegisterName);
            CurrentPositionFirstAxis = ServiceLocator.ToolHolder.ReadAxisPosition(this, firstAxisRegister);

            string secondAxisRegisterName = ServiceLocator.SingletonHolder1074.Format(
                ServiceLocator.StringResources.ReadString(2873),
                ServiceLocator.InstanceHolder10.Box(ref secondAxisIndex));
            AxisRegister secondAxisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, secondAxisRegisterName);
            CurrentPositionSecondAxis = ServiceLocator.ToolHolder.ReadAxisPosition(this, secondAxisRegister);

            string xAxisRegisterName = ServiceLocator.SingletonHolder1074.Format(
                ServiceLocator.StringResources.ReadString(3165),
                ServiceLocator.InstanceHolder10.Box(ref xAxisIndex));
            AxisRegister xAxisRegister = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, xAxisRegisterName);
            CurrentPositionX = ServiceLocator.ToolHolder.ReadAxisPosition(this, xAxisRegister);

            // ParameterReader.Apply fills an int field by reference under a resource key. Each
            // call passes two embedded flags and then one of two tail forms. A, E and H use an
            // integer, a double and an integer. B, M and S use null followed by two doubles.
            ServiceLocator.ParameterReader.Apply(
                this,
                ref SensOfWork,
                ServiceLocator.StringResources.ReadString(4852),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266364) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266368) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266372),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266376),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266384));

            ServiceLocator.ParameterReader.Apply(
                this,
                ref SpindleSpeedMaterial,
                ServiceLocator.StringResources.ReadString(4855),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266388) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266392) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266396),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266404));

            // InstanceHolder1198.Invoke fills a double field by reference, passing four flags. C
            // uses a double and two integers after them. D, F, X and Z use null and two doubles.
            ServiceLocator.InstanceHolder1198.Invoke(
                this,
                ref AngleOffset,
                ServiceLocator.StringResources.ReadString(2876),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266412) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266416) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266436) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266440) != 0,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266420),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266428),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266432));

            ServiceLocator.InstanceHolder1198.Invoke(
                this,
                ref RetractDistance,
                ServiceLocator.StringResources.ReadString(9000),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266444) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266448) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266452) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266456) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266460),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266468));

            // Whether D is rewritten depends on the current position of the axis that SensOfWork
            // selects, compared with its own threshold. When rewritten, the sign given in the
            // program is dropped and only the embedded factor's sign remains. For example, D of
            // -0.5 and D of 0.5 both become 0.5 times that factor.
            if (SensOfWork == 0)
            {
                if (CurrentPositionFirstAxis < ServiceLocator.EmbeddedDataReader.ReadDouble(266476))
                {
                    RetractDistance = ServiceLocator.PenRack.Abs(RetractDistance) * ServiceLocator.EmbeddedDataReader.ReadDouble(266484);
                }
            }
            else if (CurrentPositionSecondAxis < ServiceLocator.EmbeddedDataReader.ReadDouble(266492))
            {
                RetractDistance = ServiceLocator.PenRack.Abs(RetractDistance) * ServiceLocator.EmbeddedDataReader.ReadDouble(266500);
            }

            ServiceLocator.ParameterReader.Apply(
                this,
                ref TypeOfRetract,
                ServiceLocator.StringResources.ReadString(9089),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266508) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266512) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266516),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266520),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266528));

            // The else branch also covers E being absent, because in that case TypeOfRetract holds
            // whatever Apply left in it.
            if (TypeOfRetract == ServiceLocator.EmbeddedDataReader.ReadInt32(266532))
            {
                RetractFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(266536);
            }
            else
            {
                RetractFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(266544);
            }

            // The pitch is read before it is needed for TurnCount. Its absolute value is the
            // divisor there, so a zero pitch yields an infinite or NaN TurnCount under double
            // division.
            ServiceLocator.InstanceHolder1198.Invoke(
                this,
                ref LenghtPitch,
                ServiceLocator.StringResources.ReadString(8338),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266552) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266556) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266560) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266564) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266568),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266576));

            // H, M and S are read one after another. The presence check below needs both M and S
            // to have been read.
            ServiceLocator.ParameterReader.Apply(
                this,
                ref StopRotationTool,
                ServiceLocator.StringResources.ReadString(9074),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266584) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266588) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266592),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266596),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266604));

            ServiceLocator.ParameterReader.Apply(
                this,
                ref ToolOrderRotation,
                ServiceLocator.StringResources.ReadString(7801),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266608) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266612) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266616),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266624));

            ServiceLocator.ParameterReader.Apply(
                this,
                ref ToolSpindleSpeed,
                ServiceLocator.StringResources.ReadString(9003),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266632) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266636) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266640),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266648));

            // The tool rotation code and the tool speed must be given together
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(7801))
                && !ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9003)))
            {
                // Reached only when M is given without S. The list names S as the missing key for
                // the report under message resource 13587.
                List<object> missingParameters = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(missingParameters, ServiceLocator.StringResources.ReadString(9003));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), missingParameters);
            }
            else if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(7801))
                && ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9003)))
            {
                // The mirror case, where S is given without M. When both are present or both are
                // absent, no report is made here.
                List<object> missingParameters = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(missingParameters, ServiceLocator.StringResources.ReadString(7801));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), missingParameters);
            }

            // X and Z are read last, after every key that they could interact with has been
            // filled.
            ServiceLocator.InstanceHolder1198.Invoke(
                this,
                ref EndPositionX,
                ServiceLocator.StringResources.ReadString(3165),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266656) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266660) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266664) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266668) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266672),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266680));

            ServiceLocator.InstanceHolder1198.Invoke(
                this,
                ref EndPositionZ,
                ServiceLocator.StringResources.ReadString(2879),
                ServiceLocator.EmbeddedDataReader.ReadInt32(266688) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266692) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266696) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(266700) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266704),
                ServiceLocator.EmbeddedDataReader.ReadDouble(266712));

            // With Z given, a SensOfWork equal to the embedded integer yields Z divided by an
            // embedded divisor as the second-axis end. That value is then replaced by its absolute
            // value times a factor when the current second-axis position is below the threshold.
            // For any other SensOfWork, Z keeps only its magnitude times an embedded factor.
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(2879)))
            {
                if (SensOfWork == ServiceLocator.EmbeddedDataReader.ReadInt32(266720))
                {
                    EndPositionSecondAxis = EndPositionZ / ServiceLocator.EmbeddedDataReader.ReadDouble(266724);
                    if (CurrentPositionSecondAxis < ServiceLocator.EmbeddedDataReader.ReadDouble(266732))
                    {
                        EndPositionSecondAxis = ServiceLocator.PenRack.Abs(EndPositionSecondAxis) * ServiceLocator.EmbeddedDataReader.ReadDouble(266740);
                    }
                }
                else
                {
                    EndPositionZ = ServiceLocator.PenRack.Abs(EndPositionZ) * ServiceLocator.EmbeddedDataReader.ReadDouble(266748);
                }
            }
            else if (SensOfWork == 0)
            {
                EndPositionZ = CurrentPositionFirstAxis;
            }
            else
            {
                EndPositionSecondAxis = CurrentPositionSecondAxis;
            }

            // Which formula is used depends only on the current X against a threshold. For
            // example, a current X of 10 and an X end of 8 give 10 + 8 = 18 in the first branch,
            // while a current X of -10 and an X end of 8 give -10 - 8 = -18 in the second.
            if (CurrentPositionX >= ServiceLocator.EmbeddedDataReader.ReadDouble(266756))
            {
                RadialTravel = CurrentPositionX + ServiceLocator.PenRack.Abs(EndPositionX);
            }
            else
            {
                RadialTravel = CurrentPositionX - EndPositionX;
            }

            // The absolute value of the pitch makes the sign of TurnCount follow only
            // RadialTravel. For example, 18 with F = -1.5 gives 12.
            TurnCount = RadialTravel / ServiceLocator.PenRack.Abs(LenghtPitch);
            // A pitch below the threshold multiplies the turns by two embedded factors; any other
            // pitch multiplies them by one.
            if (LenghtPitch < ServiceLocator.EmbeddedDataReader.ReadDouble(266764))
            {
                RotationAngle = TurnCount * ServiceLocator.EmbeddedDataReader.ReadDouble(266772) * ServiceLocator.EmbeddedDataReader.ReadDouble(266780);
            }
            else
            {
                RotationAngle = TurnCount * ServiceLocator.EmbeddedDataReader.ReadDouble(266788);
            }

            // The product is formed in int arithmetic before it is widened to double. In an
            // unchecked context, a very large B therefore wraps around instead of growing.
            Feed = SpindleSpeedMaterial * ServiceLocator.EmbeddedDataReader.ReadInt32(266796);

            // M is converted, combined with an embedded decimal through Ferry, and passed through
            // InstanceHolder1252. The result is the decimal that selects the tool spindle.
            ToolSpindleNumber = ServiceLocator.InstanceHolder1252.Invoke(
                ServiceLocator.Ferry.Invoke(
                    ServiceLocator.InstanceHolder0586.Invoke(ToolOrderRotation),
                    new decimal(ServiceLocator.EmbeddedDataReader.ReadInt32(266800))));
            // Subtracting the spindle number scaled by an embedded factor leaves the rotation code
            // that is tested below.
            ToolRotationCode = ToolOrderRotation - ServiceLocator.ThreadPoolHolder.Invoke(ToolSpindleNumber) * ServiceLocator.EmbeddedDataReader.ReadDouble(266804);

            // Runs once, after every derived value is ready and before any spindle or motion
            // output.
            ServiceLocator.TokenHolder50.Run(this);

            // The spindle is set only when M was given. When M is absent, S alone produces no
            // spindle call here, and the report above is the only effect.
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(7801)))
            {
                // An exact double equality decides which of two calls receives the same spindle
                // and speed.
                if (ToolRotationCode == ServiceLocator.EmbeddedDataReader.ReadDouble(266812))
                {
                    ServiceLocator.InstanceHolder953.Invoke(this, ServiceLocator.InstanceHolder556.Invoke(ToolSpindleNumber), ToolSpindleSpeed);
                }
                else
                {
                    ServiceLocator.StaticHolder056.SetSpindle(this, ServiceLocator.InstanceHolder556.Invoke(ToolSpindleNumber), ToolSpindleSpeed);
                }
            }

            // The evaluated spindle number is passed to SingletonHolder0985 and SliderHolder
            // before the cycle. It is passed to SingletonHolder0985 again at the end, after the
            // optional H call.
            ServiceLocator.SingletonHolder0985.Invoke(this, spindleNumber);
            ServiceLocator.SliderHolder.Invoke(this, spindleNumber, null);
            // The C offset goes into the fifth argument, so it is in place before the motion
            // steps.
            ServiceLocator.StaticHolder0182.Write(this, null, null, null, AngleOffset);
            // Three calls run in a fixed order with only this instance. They come after the offset
            // write and before the first positioning write.
            ServiceLocator.InstanceHolder0502.Invoke(this);
            ServiceLocator.SingletonHolder0873.Prepare(this);
            ServiceLocator.InstanceHolder575.Invoke(this);
            // InstanceHolder466.Write takes fifteen optional slots after this instance. Here an
            // embedded value fills the sixth slot, and every other slot is null.
            ServiceLocator.InstanceHolder466.Write(
                this, null, null, null, null, null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(266820),
                null, null, null, null, null, null, null, null);
            ServiceLocator.Registry.Invoke(this);

            // The test is the same SensOfWork == 0 used for the retract check. Each branch first
            // writes one embedded value through InstanceHolder466, into slot two in this branch
            // and slot one in the other, and then makes two SingletonHolder0444 writes.
            if (SensOfWork == 0)
            {
                ServiceLocator.InstanceHolder466.Write(
                    this, null,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(266828),
                    null, null, null, null, null, null, null, null, null, null, null, null);

                // This is the cutting move. It puts EndPositionZ in slot one, the negated
                // magnitude of X in slot three, RotationAngle in slot six and Feed in slot twelve.
                // The X target is therefore negative whatever sign X was given.
                ServiceLocator.SingletonHolder0444.Write(
                    this,
                    EndPositionZ,
                    null,
                    -ServiceLocator.PenRack.Abs(EndPositionX),
                    null,
                    null,
                    RotationAngle,
                    null, null, null, null, null,
                    Feed,
                    null, null, null);

                // This is the retract move. X goes further by |F| times RetractFactor, the angle
                // advances by an embedded amount times RetractFactor, and D times a factor fills
                // slot seven. For example, X 8, F 1.5 and a factor of 1 give an X target of -9.5.
                ServiceLocator.SingletonHolder0444.Write(
                    this,
                    null,
                    null,
                    -(ServiceLocator.PenRack.Abs(EndPositionX) + ServiceLocator.PenRack.Abs(LenghtPitch) * RetractFactor),
                    null,
                    null,
                    RotationAngle + ServiceLocator.EmbeddedDataReader.ReadDouble(266836) * RetractFactor,
                    RetractDistance * ServiceLocator.EmbeddedDataReader.ReadDouble(266844),
                    null, null, null, null,
                    Feed,
                    null, null, null);
            }
            else
            {
                // The second-axis branch writes its embedded value into slot one instead of slot
                // two.
                ServiceLocator.InstanceHolder466.Write(
                    this,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(266852),
                    null, null, null, null, null, null, null, null, null, null, null, null, null);

                // The same cutting move, except that EndPositionSecondAxis fills slot two and slot
                // one stays null.
                ServiceLocator.SingletonHolder0444.Write(
                    this,
                    null,
                    EndPositionSecondAxis,
                    -ServiceLocator.PenRack.Abs(EndPositionX),
                    null,
                    null,
                    RotationAngle,
                    null, null, null, null, null,
                    Feed,
                    null, null, null);

                // The same retract geometry as the other branch, but D goes unscaled into slot
                // eight rather than scaled into slot seven.
                ServiceLocator.SingletonHolder0444.Write(
                    this,
                    null,
                    null,
                    -(ServiceLocator.PenRack.Abs(EndPositionX) + ServiceLocator.PenRack.Abs(LenghtPitch) * RetractFactor),
                    null,
                    null,
                    RotationAngle + ServiceLocator.EmbeddedDataReader.ReadDouble(266860) * RetractFactor,
                    null,
                    RetractDistance,
                    null, null, null,
                    Feed,
                    null, null, null);
            }

            // X is sent back to the position captured before the cycle, through slot three of
            // InstanceHolder466.
            ServiceLocator.InstanceHolder466.Write(
                this, null, null,
                CurrentPositionX,
                null, null, null, null, null, null, null, null, null, null, null);
            // An embedded value replaces the C offset in the same slot written before the moves.
            ServiceLocator.StaticHolder0182.Write(this, null, null, null, ServiceLocator.EmbeddedDataReader.ReadDouble(266868));

            // The extra spindle call happens only when H equals the embedded integer. When
            // ToolSpindleNumber compared with zero makes Heath2 true, the number passed is the
            // axis index times one embedded integer plus another. For example, an index of 2 gives
            // 2 times the multiplier plus the offset. Otherwise, the spindle derived from M is
            // used.
            if (StopRotationTool == ServiceLocator.EmbeddedDataReader.ReadInt32(266876))
            {
                if (ServiceLocator.Heath2.Invoke(ToolSpindleNumber, decimal.Zero))
                {
                    ServiceLocator.SingletonHolder0985.Invoke(
                        this,
                        ServiceLocator.TokenHolder92.GetAxisIndex(this) * ServiceLocator.EmbeddedDataReader.ReadInt32(266880) + ServiceLocator.EmbeddedDataReader.ReadInt32(266884));
                }
                else
                {
                    ServiceLocator.SingletonHolder0985.Invoke(this, ServiceLocator.InstanceHolder556.Invoke(ToolSpindleNumber));
                }
            }

            // The spindle number evaluated at the start is passed again, after any H call, before
            // the closing InstanceHolder374 run.
            ServiceLocator.SingletonHolder0985.Invoke(this, spindleNumber);
            ServiceLocator.InstanceHolder374.Run(this);
        }
    }
}
