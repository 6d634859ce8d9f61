/*
 * Interprets a G912 part-feeding call. InterpreteFunction first reads every call parameter into
 * the fields. The feedrate, spindle-speed and distance keys are loaded with their bounds, and a
 * warning is raised for an inconsistent combination. The body runs between FunctionStarter and
 * FunctionFinisher and goes to one of three handlers, chosen by feeding mode and part count.
 * SinglePartFeeding and PartialPartFeeding follow the same sequence: optional spindle setup, a
 * guarded loader change, the approach feed limit, one positioning move, the during-move and
 * after-move feed limits, then a return move. Both depend on the fields being filled by
 * InterpreteFunction before they run.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;
    using System.Collections.Generic;

    /// <summary>
    /// Class that represents the <see cref="G912_PartFeeding"/> function.
    /// </summary>
    [FunctionAttribute(HelpIdent = "G912", Name = "ISOAnalyzerG912_PartFeeding")]
    [MacroParametersAttribute(LineOrder = 3, KeyName = "Z", ParameterName = "DistanceFeedingForPartialFeeding", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_Z_ALL.png", Description = "ISOAnalyzerPartFeedingLengthLoadedDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerDistanceFeedingForPartialFeedingName")]
    [MacroParametersAttribute(LineOrder = 1, KeyName = "F", ParameterName = "FeedrateForPartFeeding", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_F_PTO.png", Description = "ISOAnalyzerPartFeedingPartFeedingFeedDescription", DefaultText = "G0", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerFeedrateForPartFeedingName")]
    [MacroParametersAttribute(LineOrder = 2, KeyName = "S", ParameterName = "SpindleSpeedForPartFeeding", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G912_S_PTO.png", Description = "ISOAnalyzerPartFeedingPartFeedingSpindleSpeedDescription", UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpindleSpeedForPartFeedingName")]
    public class G912_PartFeeding : MacroFunctionBase
    {
        /// <summary>
        /// Fields filled by InterpreteFunction from the call and the constant tables and then read
        /// by the feeding methods; until that runs they hold their default zero.
        /// </summary>
        private int m_FeedingMode;
        private int m_PartCount;
        private int m_FeedRate;
        private int m_SpindleSpeed;
        private int m_ReturnFeed;
        private int m_ReturnMode;
        private int m_LoaderOption;
        private int m_ExtraStep;
        /// <summary>
        /// Filled by reference through MacroBlockWriter.Invoke rather than EvaluateParameter;
        /// PartialPartFeeding uses it as the per-part move distance and adds it to the running
        /// length.
        /// </summary>
        private double m_FeedDistance;
        private double m_ApproachFeed;
        private double m_StartPosition;
        private double m_StartOffset;
        private double m_FeedDuringMove;
        private double m_FeedAfterMove;
        private double m_ReturnOffset;
        private double m_ReturnExtra;
        private double m_TotalLength;
        private int m_SpindleNumber;
        /// <summary>
        /// Written at the end of SinglePartFeeding from the register of the axis resolved for the
        /// distance key.
        /// </summary>
        private double m_AxisPosition;
        private double m_LengthLimit;

        #region Constructor

        /// <summary>
        /// Constructor by default.
        /// </summary>
        public G912_PartFeeding()
        {
            // Does nothing
        }

        #endregion

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        /// <param name="_FunctionCodeElement">Token that describes the function to interpret.</param>
        /// <returns>Instance of this type.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance for each code element keeps one call's fields apart from another's;
            // the binder is then given both the instance and the token before the instance is
            // returned.
            G912_PartFeeding l_Instance = new G912_PartFeeding();

            InterpreterRuntime.FunctionBinder.Initialize(l_Instance, _FunctionCodeElement);

            return l_Instance;
        }

        /// <summary>
        /// Interprets the function.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // Each EvaluateParameter call takes a key index, a default and two flag indices; the
            // key and flags are read from the numeric constant table, and the default here comes
            // from a double constant.
            m_SpindleNumber = (int)EvaluateParameter(268904, ReadDoubleConstant(268908), 268916, 268920);
            m_LengthLimit = EvaluateParameter(268924, ReadDoubleConstant(268928), 268936, 268940);
            m_TotalLength = EvaluateParameter(268944, ReadDoubleConstant(268948), 268956, 268960);
            // In the nested form the inner evaluated result becomes the outer call's default, so a
            // second parameter, and then a constant, supply the value in turn.
            m_ReturnOffset = EvaluateParameter(268964, EvaluateParameter(268968, ReadDoubleConstant(268972), 268980, 268984), 268988, 268992);
            m_StartPosition = EvaluateParameter(268996, EvaluateParameter(269000, ReadDoubleConstant(269004), 269012, 269016), 269020, 269024);
            // Read straight from the constant table rather than evaluated from the call, so the
            // first dispatch test below depends only on that constant.
            m_FeedingMode = ReadConstant(269028);
            m_PartCount = (int)EvaluateParameter(269032, ReadDoubleConstant(269036), 269044, 269048);
            m_StartOffset = EvaluateParameter(269052, ReadDoubleConstant(269056), 269064, 269068);
            m_ApproachFeed = EvaluateParameter(269072, EvaluateParameter(269076, ReadDoubleConstant(269080), 269088, 269092), 269096, 269100);
            m_FeedAfterMove = EvaluateParameter(269104, EvaluateParameter(269108, ReadDoubleConstant(269112), 269120, 269124), 269128, 269132);
            m_FeedDuringMove = EvaluateParameter(269136, EvaluateParameter(269140, ReadDoubleConstant(269144), 269152, 269156), 269160, 269164);
            m_ReturnMode = (int)EvaluateParameter(269168, ReadDoubleConstant(269172), 269180, 269184);
            // The default here comes from SingletonHolder0645.GetDefault instead of a constant
            // table entry.
            m_ReturnFeed = (int)EvaluateParameter(269188, ServiceLocator.SingletonHolder0645.GetDefault(this), 269192, 269196);
            m_LoaderOption = (int)EvaluateParameter(269200, ReadDoubleConstant(269204), 269212, 269216);
            m_ExtraStep = (int)EvaluateParameter(269220, ReadDoubleConstant(269224), 269232, 269236);
            m_ReturnExtra = EvaluateParameter(269240, ReadDoubleConstant(269244), 269252, 269256);

            // Feedrate parameter
            string l_FeedRateKey = ReadText(8338);
            // Built from a nonzero test, so both flags always hold a value and are never null
            // despite the nullable type.
            bool? l_FeedRateFirstFlag = ReadConstant(269260) != 0;
            bool? l_FeedRateSecondFlag = ReadConstant(269264) != 0;
            double? l_FeedRateMinimum = null;
            // The minimum is a double constant, while the maximum is an integer constant widened
            // to double on assignment.
            InterpreterRuntime.NullableAssigner.Assign(ref l_FeedRateMinimum, ReadDoubleConstant(269268));
            double? l_FeedRateMaximum = null;
            InterpreterRuntime.NullableAssigner.Assign(ref l_FeedRateMaximum, ReadConstant(269276));
            // Writes m_FeedRate by reference using the key text, both flags and the bounds; the
            // fifth argument is passed as null.
            InterpreterRuntime.ParameterLoader.Apply(this, ref m_FeedRate, l_FeedRateKey, l_FeedRateFirstFlag, l_FeedRateSecondFlag, null, l_FeedRateMinimum, l_FeedRateMaximum);

            // Spindle speed parameter
            string l_SpindleKey = ReadText(9003);
            bool? l_SpindleFirstFlag = ReadConstant(269280) != 0;
            bool? l_SpindleSecondFlag = ReadConstant(269284) != 0;
            // Same loader as the feedrate, but the bounds are passed directly as double constants
            // instead of through nullable locals.
            InterpreterRuntime.ParameterLoader.Apply(this, ref m_SpindleSpeed, l_SpindleKey, l_SpindleFirstFlag, l_SpindleSecondFlag, null, ReadDoubleConstant(269288), ReadDoubleConstant(269296));

            // Feeding distance parameter
            string l_DistanceKey = ReadText(3165);
            bool? l_DistanceFlag1 = ReadConstant(269304) != 0;
            bool? l_DistanceFlag2 = ReadConstant(269308) != 0;
            bool? l_DistanceFlag3 = ReadConstant(269312) != 0;
            bool? l_DistanceFlag4 = ReadConstant(269316) != 0;
            // Fills m_FeedDistance by reference with four flags and two double bounds; the same
            // key text is checked for presence just below.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_FeedDistance, l_DistanceKey, l_DistanceFlag1, l_DistanceFlag2, l_DistanceFlag3, l_DistanceFlag4, null, ReadDoubleConstant(269320), ReadDoubleConstant(269328));

            // Warns only when the distance key is programmed and the part count equals a constant;
            // interpretation continues after the warning.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(3165)))
            {
                if (m_PartCount == ReadConstant(269336))
                {
                    List<object> l_Arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(l_Arguments, ReadText(42258));
                    InterpreterRuntime.WarningReporter.Report(this, ReadText(12915), l_Arguments);
                }
            }

            // FunctionStarter must run before any code is generated, and FunctionFinisher after
            // it.
            InterpreterRuntime.FunctionStarter.Run(this);
            // The same start and end values from InstanceHolder0095 and StaticHolder0662 are
            // passed again as l_Start and l_End in PartialPartFeeding's moves.
            ServiceLocator.StaticHolder094.SetOffset(this, ServiceLocator.InstanceHolder0095.GetStart(this), ServiceLocator.StaticHolder0662.GetEnd(this));

            // The feeding mode is tested first, so the part-count comparison only decides the
            // handler when the mode is not above the constant.
            if (m_FeedingMode > ReadConstant(269340))
            {
                ServiceLocator.InstanceHolder0455.Run(this);
            }
            else if (m_PartCount == ReadConstant(269344))
            {
                ServiceLocator.StaticHolder0552.Run(this);
            }
            else
            {
                ServiceLocator.SingletonHolder0272.Run(this);
            }

            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        /// <summary>
        /// Generates the Append code necessaries to make the single part feeding.
        /// </summary>
        protected void SinglePartFeeding()
        {
            // These two results are discarded; only the third evaluation, kept in l_Limit, is used
            // below.
            EvaluateParameter(269348, ReadDoubleConstant(269352), 269360, 269364);
            EvaluateParameter(269368, ReadDoubleConstant(269372), 269380, 269384);
            double l_Limit = EvaluateParameter(269388, ReadDoubleConstant(269392), 269400, 269404);

            // Uses the same string index as the spindle key, so the spindle is only set up when S
            // was programmed.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(9003)))
            {
                ServiceLocator.SelfHolder120.Run(this, null, null);
                ServiceLocator.StaticHolder056.SetSpindle(this, m_SpindleNumber, m_SpindleSpeed);
            }

            // Both conditions must hold: the absolute value from InstanceHolder1 above a threshold
            // and m_LengthLimit above l_Limit; the result is a notification, not a warning.
            if (InterpreterRuntime.MathOps.Abs(ServiceLocator.InstanceHolder1.GetValue(this)) > ReadDoubleConstant(269408) && m_LengthLimit > l_Limit)
            {
                InterpreterRuntime.NotificationReporter.Report(this, ReadText(42281), null);
            }

            // The loader value changes only when both the machine state and m_LoaderOption match;
            // the same guard, with other constants, repeats after the move.
            if (ServiceLocator.MachineStateChecker.GetState(this) == ReadConstant(269416) && m_LoaderOption == ReadConstant(269420))
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, ReadConstant(269424), ReadConstant(269428), ReadConstant(269432), null);
            }

            // Canyon.Run and the approach feed limit come before the positioning move, so that
            // limit is in effect for the move.
            ServiceLocator.Canyon.Run(this);
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_ApproachFeed);

            if (m_ExtraStep == ReadConstant(269436))
            {
                ServiceLocator.StaticHolder053.Run(this);
            }

            // The target is m_StartPosition + m_StartOffset, for example 100 + 5 = 105 in the
            // third position slot. With the feed key programmed, LinearMoveWriter also gets
            // m_FeedRate; otherwise MoveCommandWriter writes the move without a feed.
            double? l_Position = null;
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(8338)))
            {
                PrepareMove();
                double? l_FeedRate = null;
                InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_StartPosition + m_StartOffset);
                InterpreterRuntime.NullableAssigner.Assign(ref l_FeedRate, m_FeedRate);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, l_Position, null, null, null, null, null, null, null, null, l_FeedRate, null, null, null);
                InterpreterRuntime.StepCompleter.Run(this);
            }
            else
            {
                PrepareMove();
                InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_StartPosition + m_StartOffset);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, l_Position, null, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.StepCompleter.Run(this);
            }

            // The feed limit switches to the during-move value around SingletonHolder0383 and then
            // to the after-move value.
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_FeedDuringMove);
            ServiceLocator.SingletonHolder0383.Run(this);
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_FeedAfterMove);

            if (ServiceLocator.MachineStateChecker.GetState(this) == ReadConstant(269440) && m_LoaderOption == ReadConstant(269444))
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, ReadConstant(269448), ReadConstant(269452), ReadConstant(269456), null);
            }

            // The return target is the Holder109 context value plus m_ReturnOffset plus
            // m_ReturnExtra, for example 50 + 10 + 2 = 62. It is passed with the return mode and
            // return feed.
            ServiceLocator.SelfHolder081.Run(this, ReadConstant(269460),
                ServiceLocator.Holder109.GetValue(InterpreterRuntime.AxisIndexProvider.GetContext(this)) + m_ReturnOffset + m_ReturnExtra,
                m_ReturnMode, m_ReturnFeed, ReadDoubleConstant(269464), ReadConstant(269472) != 0);

            // The axis name is resolved from the distance key text, and its register is then
            // looked up and read into m_AxisPosition.
            string l_AxisName = ServiceLocator.SingletonHolder093.ResolveAxisName(this, ReadText(3165), ReadConstant(269476));
            AxisRegister l_AxisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, l_AxisName);
            m_AxisPosition = ServiceLocator.AxisRegisterReader.Read(this, l_AxisRegister);
        }

        protected void MultiPartsFeeding()
        {
        }

        /// <summary>
        /// Generates the Append code necessaries to make the partial part feeding.
        /// </summary>
        protected void PartialPartFeeding()
        {
            // Count and length so far are evaluated from the call and then advanced for this part
            // before being stored back as context variables.
            int l_Count = (int)EvaluateParameter(269480, ReadDoubleConstant(269484), 269492, 269496);
            double l_Length = EvaluateParameter(269500, ReadDoubleConstant(269504), 269512, 269516);

            // When the feed distance equals a constant, a warning naming the distance key is
            // raised, but the part is still processed.
            if (m_FeedDistance == ReadDoubleConstant(269520))
            {
                List<object> l_Arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(l_Arguments, ReadText(3165));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(13587), l_Arguments);
            }

            // The count is advanced by a constant and stored as a variable in the context, so the
            // next call reads the advanced value.
            l_Count += ReadConstant(269528);
            VariableValue l_CountValue = ServiceLocator.InstanceHolder0511.CreateValue(ReadConstant(269532), l_Count);
            ServiceLocator.InstanceHolder726.Add(InterpreterRuntime.AxisIndexProvider.GetContext(this), l_CountValue);

            // Running length grows by this part's distance, for example 40 + 20 = 60.
            l_Length += m_FeedDistance;
            VariableValue l_LengthValue = ServiceLocator.InstanceHolder0511.CreateValue(ReadConstant(269536), l_Length);
            ServiceLocator.InstanceHolder726.Add(InterpreterRuntime.AxisIndexProvider.GetContext(this), l_LengthValue);

            // Length is only checked when the advanced count reaches m_PartCount; if it then
            // differs from m_TotalLength by more than the tolerance, a warning is raised.
            if (l_Count == m_PartCount)
            {
                if (InterpreterRuntime.MathOps.Abs(l_Length - m_TotalLength) > ReadDoubleConstant(269540))
                {
                    InterpreterRuntime.WarningReporter.Report(this, ReadText(19680), null);
                }
            }

            // The remaining length is stored, then written negated, for example total 100 minus
            // length 60 gives 40, written as -40.
            double l_Remaining = m_TotalLength - l_Length;
            VariableValue l_RemainingValue = ServiceLocator.InstanceHolder0511.CreateValue(ReadConstant(269548), l_Remaining);
            ServiceLocator.InstanceHolder726.Add(InterpreterRuntime.AxisIndexProvider.GetContext(this), l_RemainingValue);

            double? l_Move = null;
            InterpreterRuntime.NullableAssigner.Assign(ref l_Move, -l_Remaining);
            ServiceLocator.StaticHolder0182.Write(this, null, null, l_Move, null);

            // Spindle setup depends on the S key, as in SinglePartFeeding.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(9003)))
            {
                ServiceLocator.SelfHolder120.Run(this, null, null);
                ServiceLocator.StaticHolder056.SetSpindle(this, m_SpindleNumber, m_SpindleSpeed);
            }

            if (ServiceLocator.MachineStateChecker.GetState(this) == ReadConstant(269552) && m_LoaderOption == ReadConstant(269556))
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, ReadConstant(269560), ReadConstant(269564), ReadConstant(269568), null);
            }

            ServiceLocator.Canyon.Run(this);
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_ApproachFeed);

            double? l_Position = null;
            double? l_FeedRate = null;
            int? l_Start = null;
            int? l_End = null;
            // When the count matches a constant, the move goes to m_StartPosition + m_StartOffset
            // in the third slot. Otherwise m_FeedDistance goes in the ninth slot. All four
            // variants pass l_Start and l_End.
            if (l_Count == ReadConstant(269572))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(8338)))
                {
                    PrepareMove();
                    InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_StartPosition + m_StartOffset);
                    InterpreterRuntime.NullableAssigner.Assign(ref l_FeedRate, m_FeedRate);
                    ServiceLocator.SingletonHolder1013.Assign(ref l_Start, ServiceLocator.InstanceHolder0095.GetStart(this));
                    ServiceLocator.SingletonHolder1013.Assign(ref l_End, ServiceLocator.StaticHolder0662.GetEnd(this));
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, null, l_Position, null, null, null, null, null, null, null, null, l_FeedRate, l_Start, l_End, null);
                    InterpreterRuntime.StepCompleter.Run(this);
                }
                else
                {
                    PrepareMove();
                    InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_StartPosition + m_StartOffset);
                    ServiceLocator.SingletonHolder1013.Assign(ref l_Start, ServiceLocator.InstanceHolder0095.GetStart(this));
                    ServiceLocator.SingletonHolder1013.Assign(ref l_End, ServiceLocator.StaticHolder0662.GetEnd(this));
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, l_Position, null, null, null, null, null, null, null, null, l_Start, l_End, null);
                    InterpreterRuntime.StepCompleter.Run(this);
                }
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(8338)))
            {
                PrepareMove();
                InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_FeedDistance);
                InterpreterRuntime.NullableAssigner.Assign(ref l_FeedRate, m_FeedRate);
                ServiceLocator.SingletonHolder1013.Assign(ref l_Start, ServiceLocator.InstanceHolder0095.GetStart(this));
                ServiceLocator.SingletonHolder1013.Assign(ref l_End, ServiceLocator.StaticHolder0662.GetEnd(this));
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, l_Position, null, null, l_FeedRate, l_Start, l_End, null);
                InterpreterRuntime.StepCompleter.Run(this);
            }
            else
            {
                PrepareMove();
                InterpreterRuntime.NullableAssigner.Assign(ref l_Position, m_FeedDistance);
                ServiceLocator.SingletonHolder1013.Assign(ref l_Start, ServiceLocator.InstanceHolder0095.GetStart(this));
                ServiceLocator.SingletonHolder1013.Assign(ref l_End, ServiceLocator.StaticHolder0662.GetEnd(this));
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, l_Position, null, null, l_Start, l_End, null);
                InterpreterRuntime.StepCompleter.Run(this);
            }

            // Same feed-limit sequence as in SinglePartFeeding.
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_FeedDuringMove);
            ServiceLocator.SingletonHolder0383.Run(this);
            InterpreterRuntime.FeedLimitApplier.Apply(this, m_FeedAfterMove);

            if (ServiceLocator.MachineStateChecker.GetState(this) == ReadConstant(269576) && m_LoaderOption == ReadConstant(269580))
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, ReadConstant(269584), ReadConstant(269588), ReadConstant(269592), null);
            }

            // The return move is only written when the count matches this constant; other parts
            // end without one.
            if (l_Count == ReadConstant(269596))
            {
                ServiceLocator.SelfHolder081.Run(this, ReadConstant(269600),
                    ServiceLocator.Holder109.GetValue(InterpreterRuntime.AxisIndexProvider.GetContext(this)) + m_ReturnOffset + m_ReturnExtra,
                    m_ReturnMode, m_ReturnFeed, ReadDoubleConstant(269604), ReadConstant(269612) != 0);
            }
        }

        /// <summary>
        /// Runs the steps that precede every feeding move.
        /// </summary>
        private void PrepareMove()
        {
            // Runs before every positioning move in both feeding methods, in the fixed order
            // PreStepHandler, Holder43, InstanceHolder575.
            InterpreterRuntime.PreStepHandler.Run(this);
            ServiceLocator.Holder43.Run(this);
            ServiceLocator.InstanceHolder575.Run(this);
        }

        /// <summary>
        /// Evaluates a parameter of the call, using the given default value when it is not programmed.
        /// </summary>
        private double EvaluateParameter(int _KeyIndex, double _DefaultValue, int _FirstFlagIndex, int _SecondFlagIndex)
        {
            // The key and both flags are read from the constant table, and each flag becomes true
            // when nonzero; evaluation uses the context from AxisIndexProvider.
            return InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadConstant(_KeyIndex), _DefaultValue,
                ReadConstant(_FirstFlagIndex) != 0, ReadConstant(_SecondFlagIndex) != 0);
        }

        /// <summary>
        /// Reads an integer from the numeric constant table at the given index.
        /// </summary>
        private static int ReadConstant(int _Index)
        {
            return InterpreterRuntime.NumericConstants.ReadInt32(_Index);
        }

        /// <summary>
        /// Reads a double from the numeric constant table at the given index.
        /// </summary>
        private static double ReadDoubleConstant(int _Index)
        {
            return InterpreterRuntime.NumericConstants.ReadDouble(_Index);
        }

        /// <summary>
        /// Reads a text from the string table; it is used for parameter keys and for message
        /// identifiers.
        /// </summary>
        private static string ReadText(int _Index)
        {
            return InterpreterRuntime.StringTable.ReadString(_Index);
        }
    }
}
