/*
 * Reads the engraving cycle's call parameters into fields of G973_NumericalEngraving, then checks
 * how they combine. Each value comes from an explicit parameter through MacroBlockWriter.Invoke or
 * ParameterLoader.Apply. Three of them can instead come from an axis register whose index is
 * evaluated in the current axis context. The nullable locals boundA, boundB and boundC are shared
 * scratch slots passed to these loaders, so each is reset or reassigned right before the call that
 * uses it. Later reads depend on earlier ones, and the method ends by deriving BlockText, Count
 * and unitScale and by reporting conflicting or missing depth and distance parameters.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Constants = InterpreterRuntime.NumericConstants;
    using Strings = InterpreterRuntime.StringTable;

    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Fills the fields in a fixed order, and moving a block can change what a later call
        /// receives: CenterX uses DefaultNumberValue, totalNumberWidth uses NumberHeight, and
        /// unitScale uses DepthValue or Distance, all read earlier in this method.
        /// </summary>
        private void ExecuteEngraving()
        {
            // The tool lookup is driven by a channel built from the machine and the spindle
            // selected for this macro's axis context; the result is held in activeTool.
            ActiveToolValue activeTool = ServiceLocator.InstanceHolder11312.GetActiveTool(
                ServiceLocator.SingletonHolder0733.CreateChannel(
                    ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)),
                    ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this))));

            // Axis flags are first set from one group of four constants; the block below sets them
            // again from a second group only under a parameter condition.
            ServiceLocator.SelfHolder062.SetAxisFlags(this,
                Constants.ReadInt32(238492) != 0,
                Constants.ReadInt32(238496) != 0,
                Constants.ReadInt32(238500) != 0,
                Constants.ReadInt32(238504) != 0);
            // The same parameter name is tested again before FeedForPenetration is read, so its
            // presence both changes the axis flags here and selects the explicit-value branch for
            // the feed.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(3165)))
            {
                ServiceLocator.SelfHolder062.SetAxisFlags(this,
                    Constants.ReadInt32(238508) != 0,
                    Constants.ReadInt32(238512) != 0,
                    Constants.ReadInt32(238516) != 0,
                    Constants.ReadInt32(238520) != 0);
            }

            // MachiningMode is the evaluated number narrowed by the (int) cast.
            MachiningMode = (int)InterpreterRuntime.NumberParser.Evaluate(
                InterpreterRuntime.AxisIndexProvider.GetContext(this),
                Constants.ReadInt32(238524),
                Constants.ReadDouble(238528),
                Constants.ReadInt32(238536) != 0,
                Constants.ReadInt32(238540) != 0);
            // DefaultNumberValue is read under the same parameter name later used for CenterX, and
            // it becomes the first nullable slot of the CenterX call, so this read must come
            // before that call.
            DefaultNumberValue = ServiceLocator.InstanceHolder36.GetParameterValue(this, Strings.ReadString(2876));

            // boundA starts null, and each explicit-value branch below sets it to null again
            // before passing it, so those calls receive no value in that slot.
            double? boundA = default;

            // Each of the three blocks that follow has two paths. When the named parameter is
            // present, MacroBlockWriter.Invoke reads it into the field with four flag constants, a
            // null first slot and two numeric constants. Otherwise a register index is evaluated
            // and, if it is nonzero, the field is loaded from the matching axis register.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(2879)))
            {
                boundA = default(double?);
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref InitialValue, Strings.ReadString(2879),
                    new bool?(Constants.ReadInt32(238544) != 0),
                    new bool?(Constants.ReadInt32(238548) != 0),
                    new bool?(Constants.ReadInt32(238552) != 0),
                    new bool?(Constants.ReadInt32(238556) != 0),
                    boundA,
                    new double?(Constants.ReadDouble(238560)),
                    new double?(Constants.ReadDouble(238568)));
            }
            else
            {
                // If Evaluate yields a floating value, the (int) cast truncates toward zero, so
                // 0.7 gives 0 and skips the lookup, while 3.2 gives 3.
                int registerIndex = (int)InterpreterRuntime.NumberParser.Evaluate(
                    InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    Constants.ReadInt32(238576),
                    Constants.ReadDouble(238580),
                    Constants.ReadInt32(238588) != 0,
                    Constants.ReadInt32(238592) != 0);
                // An index of zero means no register is used, and InitialValue then keeps whatever
                // it held before this method ran.
                if (registerIndex != 0)
                {
                    // The register name joins this parameter's name with the boxed index; for
                    // example, an index of 3 is formatted together with the same string that was
                    // tested as the parameter name above. The lookup and the position read both go
                    // through that name.
                    string registerName = InterpreterRuntime.RegisterNameBuilder.Format(Strings.ReadString(2879), InterpreterRuntime.ValueBoxer.Box(ref registerIndex));
                    AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
                    InitialValue = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
                }
            }

            // Same present-or-register pattern as InitialValue, writing DefaultStart with its own
            // set of constants.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(2873)))
            {
                boundA = default(double?);
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref DefaultStart, Strings.ReadString(2873),
                    new bool?(Constants.ReadInt32(238596) != 0),
                    new bool?(Constants.ReadInt32(238600) != 0),
                    new bool?(Constants.ReadInt32(238604) != 0),
                    new bool?(Constants.ReadInt32(238608) != 0),
                    boundA,
                    new double?(Constants.ReadDouble(238612)),
                    new double?(Constants.ReadDouble(238620)));
            }
            else
            {
                int registerIndex = (int)InterpreterRuntime.NumberParser.Evaluate(
                    InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    Constants.ReadInt32(238628),
                    Constants.ReadDouble(238632),
                    Constants.ReadInt32(238640) != 0,
                    Constants.ReadInt32(238644) != 0);
                if (registerIndex != 0)
                {
                    string registerName = InterpreterRuntime.RegisterNameBuilder.Format(Strings.ReadString(2873), InterpreterRuntime.ValueBoxer.Box(ref registerIndex));
                    AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
                    DefaultStart = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
                }
            }

            // Same pattern for FeedForPenetration. The value loaded here is the one compared
            // against a threshold further down when EngravingType is nonzero.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(3165)))
            {
                boundA = default(double?);
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref FeedForPenetration, Strings.ReadString(3165),
                    new bool?(Constants.ReadInt32(238648) != 0),
                    new bool?(Constants.ReadInt32(238652) != 0),
                    new bool?(Constants.ReadInt32(238656) != 0),
                    new bool?(Constants.ReadInt32(238660) != 0),
                    boundA,
                    new double?(Constants.ReadDouble(238664)),
                    new double?(Constants.ReadDouble(238672)));
            }
            else
            {
                int registerIndex = (int)InterpreterRuntime.NumberParser.Evaluate(
                    InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    Constants.ReadInt32(238680),
                    Constants.ReadDouble(238684),
                    Constants.ReadInt32(238692) != 0,
                    Constants.ReadInt32(238696) != 0);
                if (registerIndex != 0)
                {
                    string registerName = InterpreterRuntime.RegisterNameBuilder.Format(Strings.ReadString(3165), InterpreterRuntime.ValueBoxer.Box(ref registerIndex));
                    AxisRegister register = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
                    FeedForPenetration = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, register);
                }
            }

            // EngravingType is loaded through ParameterLoader.Apply, which takes two flags and
            // three nullable slots instead of the four flags used by MacroBlockWriter.Invoke.
            bool? engravingTypeFlag1 = new bool?(Constants.ReadInt32(238700) != 0);
            bool? engravingTypeFlag2 = new bool?(Constants.ReadInt32(238704) != 0);
            // Here boundA and boundB get constant values while boundC stays null, and the three
            // are passed in the order boundC, boundA, boundB.
            InterpreterRuntime.NullableAssigner.Assign(ref boundA, Constants.ReadDouble(238708));
            double? boundB = default;
            InterpreterRuntime.NullableAssigner.Assign(ref boundB, Constants.ReadInt32(238716));
            double? boundC = default(double?);
            InterpreterRuntime.ParameterLoader.Apply(this, ref EngravingType, Strings.ReadString(4855), engravingTypeFlag1, engravingTypeFlag2, boundC, boundA, boundB);

            // EngravingType selects which field is loaded. Zero reads DefaultSensValue, and any
            // other value reads SensOfNumber and runs the feed check. The field not chosen keeps
            // its prior value.
            if (EngravingType == 0)
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref DefaultSensValue, Strings.ReadString(7801),
                    new bool?(Constants.ReadInt32(238720) != 0),
                    new bool?(Constants.ReadInt32(238724) != 0),
                    new double?(Constants.ReadInt32(238728)),
                    new double?(Constants.ReadInt32(238732)),
                    new double?(Constants.ReadInt32(238736)));
            }
            else
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref SensOfNumber, Strings.ReadString(9000),
                    new bool?(Constants.ReadInt32(238740) != 0),
                    new bool?(Constants.ReadInt32(238744) != 0),
                    new double?(Constants.ReadInt32(238748)),
                    new double?(Constants.ReadInt32(238752)),
                    new double?(Constants.ReadInt32(238756)));
                // This warning passes null as its argument list, unlike the depth and distance
                // warnings below.
                if (FeedForPenetration > Constants.ReadDouble(238760))
                {
                    InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(37393), null);
                }
            }

            // engravingType, a separate field from EngravingType, is loaded here and compared
            // against a constant below to choose numberHeight.
            InterpreterRuntime.ParameterLoader.Apply(this, ref engravingType, Strings.ReadString(9080),
                new bool?(Constants.ReadInt32(238768) != 0),
                new bool?(Constants.ReadInt32(238772) != 0),
                new double?(Constants.ReadInt32(238776)),
                new double?(Constants.ReadInt32(238780)),
                new double?(Constants.ReadInt32(238784)));

            // boundB still holds the constant assigned for EngravingType, so it is cleared before
            // NumberValue is read with a null first slot.
            boundB = default(double?);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref NumberValue, Strings.ReadString(9092),
                new bool?(Constants.ReadInt32(238788) != 0),
                new bool?(Constants.ReadInt32(238792) != 0),
                new bool?(Constants.ReadInt32(238796) != 0),
                new bool?(Constants.ReadInt32(238800) != 0),
                boundB,
                new double?(Constants.ReadDouble(238804)),
                new double?(Constants.ReadDouble(238812)));

            bool? centerFlag1 = new bool?(Constants.ReadInt32(238820) != 0);
            bool? centerFlag2 = new bool?(Constants.ReadInt32(238824) != 0);
            // CenterX is read under the same parameter name as DefaultNumberValue, with
            // DefaultNumberValue in its first nullable slot and two constants in the others.
            InterpreterRuntime.NullableAssigner.Assign(ref boundB, DefaultNumberValue);
            InterpreterRuntime.NullableAssigner.Assign(ref boundA, Constants.ReadDouble(238828));
            InterpreterRuntime.NullableAssigner.Assign(ref boundC, Constants.ReadDouble(238836));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref CenterX, Strings.ReadString(2876),
                centerFlag1,
                centerFlag2,
                new bool?(Constants.ReadInt32(238844) != 0),
                new bool?(Constants.ReadInt32(238848) != 0),
                boundB, boundA, boundC);

            // For NumberHeight the first slot is null and boundC carries a constant; boundC is
            // then reused for the width call.
            bool? heightFlag1 = new bool?(Constants.ReadInt32(238852) != 0);
            bool? heightFlag2 = new bool?(Constants.ReadInt32(238856) != 0);
            InterpreterRuntime.NullableAssigner.Assign(ref boundC, Constants.ReadDouble(238860));
            bool? heightFlag3 = new bool?(Constants.ReadInt32(238868) != 0);
            bool? heightFlag4 = new bool?(Constants.ReadInt32(238872) != 0);
            boundA = default(double?);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref NumberHeight, Strings.ReadString(8338),
                heightFlag1, heightFlag2, heightFlag3, heightFlag4,
                boundA, boundC,
                new double?(Constants.ReadDouble(238876)));

            bool? widthFlag1 = new bool?(Constants.ReadInt32(238884) != 0);
            bool? widthFlag2 = new bool?(Constants.ReadInt32(238888) != 0);
            // NumberHeight, just read, becomes the first slot of the totalNumberWidth call, so the
            // height call must stay before it.
            InterpreterRuntime.NullableAssigner.Assign(ref boundC, NumberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref boundA, Constants.ReadDouble(238892));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref totalNumberWidth, Strings.ReadString(9089),
                widthFlag1,
                widthFlag2,
                new bool?(Constants.ReadInt32(238900) != 0),
                new bool?(Constants.ReadInt32(238904) != 0),
                boundC, boundA,
                new double?(Constants.ReadDouble(238908)));

            // boundA is cleared because it still holds the constant from the width call.
            boundA = default(double?);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref engravingDepth, Strings.ReadString(9614),
                new bool?(Constants.ReadInt32(238916) != 0),
                new bool?(Constants.ReadInt32(238920) != 0),
                new bool?(Constants.ReadInt32(238924) != 0),
                new bool?(Constants.ReadInt32(238928) != 0),
                boundA,
                new double?(Constants.ReadDouble(238932)),
                new double?(Constants.ReadDouble(238940)));

            bool? depthFlag1 = new bool?(Constants.ReadInt32(238948) != 0);
            bool? depthFlag2 = new bool?(Constants.ReadInt32(238952) != 0);
            // DepthValue and Distance each get a null first slot through boundC and a constant
            // through boundA. Both are read whether or not their parameter was given, and the
            // presence checks below decide which one is used.
            InterpreterRuntime.NullableAssigner.Assign(ref boundA, Constants.ReadDouble(238956));
            bool? depthFlag3 = new bool?(Constants.ReadInt32(238964) != 0);
            bool? depthFlag4 = new bool?(Constants.ReadInt32(238968) != 0);
            boundC = default(double?);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref DepthValue, Strings.ReadString(9074),
                depthFlag1, depthFlag2, depthFlag3, depthFlag4,
                boundC, boundA,
                new double?(Constants.ReadDouble(238972)));

            bool? distanceFlag1 = new bool?(Constants.ReadInt32(238980) != 0);
            bool? distanceFlag2 = new bool?(Constants.ReadInt32(238984) != 0);
            InterpreterRuntime.NullableAssigner.Assign(ref boundA, Constants.ReadDouble(238988));
            bool? distanceFlag3 = new bool?(Constants.ReadInt32(238996) != 0);
            bool? distanceFlag4 = new bool?(Constants.ReadInt32(239000) != 0);
            boundC = default(double?);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref Distance, Strings.ReadString(9086),
                distanceFlag1, distanceFlag2, distanceFlag3, distanceFlag4,
                boundC, boundA,
                new double?(Constants.ReadDouble(239004)));

            // numberHeight, separate from NumberHeight, takes one of two constants depending on
            // whether engravingType equals a given constant.
            if (engravingType == Constants.ReadInt32(239012))
            {
                numberHeight = Constants.ReadDouble(239016);
            }
            else
            {
                numberHeight = Constants.ReadDouble(239024);
            }

            // BlockText is NumberValue turned into text by DoubleToText.Box, and Count is what
            // GetLength returns for that text.
            BlockText = InterpreterRuntime.DoubleToText.Box(ref NumberValue);
            Count = ServiceLocator.SingletonHolder0212.GetLength(BlockText);

            // Depth and distance are alternatives. Supplying both reports a warning whose single
            // argument is a text built from both names and their values.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9074)))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9086)))
                {
                    List<object> conflictArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(conflictArguments, ServiceLocator.SingletonHolder0822.Format(
                        Strings.ReadString(9074),
                        InterpreterRuntime.DoubleToText.Box(ref DepthValue),
                        Strings.ReadString(36222),
                        InterpreterRuntime.DoubleToText.Box(ref Distance)));
                    InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(13810), conflictArguments);
                }
            }
            // Supplying neither reports a different warning with one fixed argument. In that case
            // both final branches are skipped, so this method leaves unitScale unset.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9074)))
            {
                if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9086)))
                {
                    List<object> missingArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(missingArguments, Strings.ReadString(37494));
                    InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(13587), missingArguments);
                }
            }

            // Depth takes priority over distance. When depth is present, unitScale is DepthValue
            // divided by DefaultStartPointYValue, and the return skips the distance branch. So
            // when both are given, the conflict is reported but depth still decides unitScale.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9074)))
            {
                unitScale = DepthValue / DefaultStartPointYValue;
                return;
            }
            // CalculateRatio supplies unitScale only when depth is absent and distance is present.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9086)))
            {
                unitScale = CalculateRatio();
            }
        }
    }
}
