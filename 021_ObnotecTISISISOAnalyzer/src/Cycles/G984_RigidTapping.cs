/*
 * Turns one macro code element into a rigid tapping cycle, writing spindle, positioning and feed
 * moves through the interpreter runtime. InterpreteFunction runs the runtime start hook,
 * ReadParameters, SelectSpindle and ExecuteTapping, repeats ExecuteTapping after an angular move
 * when more than one pass is asked for, and then runs the finish hook. ReadParameters fills the
 * instance fields (start and end positions, per-axis distances, pitch, dwell, speeds, feed,
 * scaling flag), and every later method reads that shared state, so it must run first.
 * ExecuteTapping picks the single axis whose distance differs from its stored constant and hands
 * off to TapAlongX, TapAlongY or TapAlongZ, each of which brackets its moves with
 * ActivateSpindleAxis and RestoreSpindleAxis. Every numeric and text constant is read by integer
 * key through the static Read helpers at the end of the class.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Mecanizado de roscado rígido con macho
    /// </summary>
    [Function(Name = "ISOAnalyzerRigidTappingFunctionName", HelpIdent = "G984")]
    [MacroParameters(KeyName = "F", ParameterName = "Pitch",
    LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_F_PTO.png",
    Description = "ISOAnalyzerPitchTappingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double),
    Name = "ISOAnalyzerPitchTappingName")]
    [MacroParameters(KeyName = "S", ParameterName = "SpindleSpeed",
     LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_S_PTO.png",
     Description = "ISOAnalyzerSpindleSpeedForTappingDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double),
     Name = "ISOAnalyzerSpindleSpeedForTappingName")]
    [MacroParameters(KeyName = "M", ParameterName = "NominalDiameter",
     LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_M_PTO.png",
     Description = "ISOAnalyzerNominalDiameterForTappingDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double),
     Name = "ISOAnalyzerNominalDiameterForTappingName")]
    [MacroParameters(KeyName = "D", ParameterName = "Dwell",
         LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_D_PTO.png",
         Description = "ISOAnalyzerDwellForTappingDescription", DefaultText = "0.2", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double),
         Name = "ISOAnalyzerDwellForTappingName")]
    [MacroParameters(KeyName = "C", ParameterName = "DephasingTapping",
     LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_C_PTO.png",
     Description = "ISOAnalyzerDephasingTappingDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double),
     Name = "ISOAnalyzerDephasingTappingName")]
    [MacroParameters(KeyName = "X", ParameterName = "EndOfPositionInX",
         LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_X_PTO.png",
         Description = "ISOAnalyzerEndOfPositionInXDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double),
         Name = "ISOAnalyzerEndOfPositionInXName")]
    [MacroParameters(KeyName = "Y", ParameterName = "EndOfPositionInY",
         LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_Y_PTO.png",
         Description = "ISOAnalyzerEndOfPositionInYDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double),
         Name = "ISOAnalyzerEndOfPositionInYName")]
    [MacroParameters(KeyName = "Z", ParameterName = "EndOfPositionInZ",
         LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_Z_PTO.png",
         Description = "ISOAnalyzerEndOfPositionInZDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double),
         Name = "ISOAnalyzerEndOfPositionInZName")]
    [MacroParameters(KeyName = "N", ParameterName = "NumberOfTimes",
         LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_N_PTO.png",
         Description = "ISOAnalyzerNumberOfTimesDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), DefaultText = "1",
         Name = "ISOAnalyzerNumberOfTimesName")]
    [MacroParameters(KeyName = "O", ParameterName = "AngleBetweenRepetition",
         LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G984_O_PTO.png",
         Description = "ISOAnalyzerAngleBetweenRepetitionDescription", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double),
         Name = "ISOAnalyzerAngleBetweenRepetitionName")]
    public class G984_RigidTapping : MacroFunctionBase
    {
        // Thread pitch loaded by a MacroBlockWriter call in ReadParameters and used as the divisor
        // in every revolutions formula, e.g. a distance of 10 with a pitch of 1.25 gives 8
        // revolutions.
        private double dPitch;
        // Factor passed to SpindleSpeedWriter on every tap path and multiplied into nFeed; its
        // default argument is the runtime feed mode times a stored constant.
        private double dSpeedFactor;
        // Spindle speed after ReadParameters has taken any sign into nSpindleDirection and, in the
        // non-scaled branch, divided it by the unit factor; its magnitude feeds nFeed.
        private double dSpindleSpeed;
        // Value passed to FeedLimitApplier between the feed-in move and the return move of each
        // tap path.
        private double dDwell;
        // End positions are only loaded when the matching parameter is present; otherwise they
        // keep their default 0.0 but still appear in the warning texts of ExecuteTapping.
        private double dEndPositionX;
        private double dEndPositionY;
        private double dEndPositionZ;
        // Positions read from the axis registers before the cycle; they stay 0.0 when the
        // evaluated axis index is zero and serve as the return target of each retract move.
        private double dCurrentPositionX;
        private double dCurrentPositionY;
        private double dCurrentPositionZ;
        // Per-axis travel, current minus end when the end parameter is present, else a stored
        // constant; ExecuteTapping selects the tapping axis from which of these differ from their
        // constants.
        private double dDistanceX;
        private double dDistanceY;
        private double dDistanceZ;
        // Feed for the in and out moves, floored and cast to int in ReadParameters.
        private int nFeed;
        // Revolutions and end angle are recomputed by each Tap method from the distance, pitch and
        // dStartAngle; dStartAngle is where the spindle is positioned before and returned to after
        // the feed move.
        private double dRevolutions;
        private double dStartAngle;
        private double dEndAngle;
        // Spindle indices evaluated in ReadParameters; ActivateSpindleAxis and RestoreSpindleAxis
        // compare them with the current spindle, and TapAlongZ's non-scaled path writes
        // nZAxisSpindle directly.
        private int nMainSpindle;
        private int nAngularAxisSpindle;
        private int nZAxisSpindle;
        // Chooses in TapAlongZ between the plain pitch formula and the one scaled by the unit
        // factor and nUnitSign.
        private bool bScaleByUnits;
        // Pass count loaded by ParameterLoader and also the divisor of the default angle between
        // repetitions.
        private int nNumberOfTimes;
        private double dAngleBetweenRepetition;
        // Sign multiplier in every end-angle formula; it starts from a table value and is replaced
        // by another constant when the spindle speed falls below the threshold in ReadParameters.
        private int nSpindleDirection = ReadInt(263608);
        // Second sign multiplier in the scaled end-angle formulas, replaced in ReadParameters when
        // the unit factor falls below a constant; the non-scaled Z path ignores it.
        private int nUnitSign = ReadInt(263612);
        // Repetition counter, incremented after each extra pass; because CreateInstance builds a
        // new object, this initializer runs again for every interpreted code element.
        private int nRepetition = ReadInt(263616);

        /// <summary>
        /// Create instance of current Function
        /// </summary>
        /// <param name="_FunctionCodeElement">Token represents current function</param>
        /// <returns>Reference to the current function.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance per code element keeps the field state of one cycle from leaking
            // into the next; it is handed to the runtime binder with the element before being
            // returned.
            G984_RigidTapping M02_Function = new G984_RigidTapping();
            InterpreterRuntime.FunctionBinder.Initialize(M02_Function, _FunctionCodeElement);
            return M02_Function;
        }

        // Order matters: the parameters must be read before spindle selection and tapping, since
        // those read the fields that ReadParameters fills.
        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);
            ReadParameters();
            SelectSpindle();
            ExecuteTapping();
            // The first pass has already run above, so the loop is entered only when the pass
            // count exceeds the stored constant; the do-while then rotates by
            // dAngleBetweenRepetition before each further pass.
            if (nNumberOfTimes > ReadInt(262620))
            {
                do
                {
                    InterpreterRuntime.AxisMoveInvoker.Invoke(this, dAngleBetweenRepetition);
                    ExecuteTapping();
                    // The loop stops once the counter, starting from its field initializer value,
                    // reaches nNumberOfTimes.
                    nRepetition += ReadInt(262624);
                } while (nRepetition < nNumberOfTimes);
            }
            // Reached after all passes, including when no repetition was needed.
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        // Fills every field the cycle uses; nNumberOfTimes must be loaded before it divides the
        // default angle, and the speed sign must be split off before the unit scaling and the
        // nFeed computation at the end.
        private void ReadParameters()
        {
            // Three nullable slots reused as optional arguments for the successive
            // MacroBlockWriter calls; each block reassigns or nulls the slots it passes so no
            // value from an earlier block is carried over by mistake.
            double? first = null, second = null, third = null;
            // Spindle indices come from expressions evaluated in the current axis context; the
            // double result is truncated to int by the cast.
            nMainSpindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262628), ReadDouble(262632), ReadFlag(262640), ReadFlag(262644));
            nAngularAxisSpindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262648), ReadDouble(262652), ReadFlag(262660), ReadFlag(262664));
            nZAxisSpindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262668), ReadDouble(262672), ReadFlag(262680), ReadFlag(262684));

            // A zero axis index skips the register read, leaving dCurrentPositionX at 0.0;
            // otherwise the register name is the text under this key formatted with the index.
            int axisX = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262688), ReadDouble(262692), ReadFlag(262700), ReadFlag(262704));
            if (axisX != 0)
            {
                string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2879), InterpreterRuntime.ValueBoxer.Box(ref axisX));
                AxisRegister reg = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, strName);
                dCurrentPositionX = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, reg);
            }

            // Same register lookup for the Y current position, using its own index expression and
            // name text.
            int axisY = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262708), ReadDouble(262712), ReadFlag(262720), ReadFlag(262724));
            if (axisY != 0)
            {
                string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2873), InterpreterRuntime.ValueBoxer.Box(ref axisY));
                AxisRegister reg = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, strName);
                dCurrentPositionY = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, reg);
            }

            // Same register lookup for the Z current position, using its own index expression and
            // name text.
            int axisZ = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(262728), ReadDouble(262732), ReadFlag(262740), ReadFlag(262744));
            if (axisZ != 0)
            {
                string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(3165), InterpreterRuntime.ValueBoxer.Box(ref axisZ));
                AxisRegister reg = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, strName);
                dCurrentPositionZ = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, reg);
            }

            // Loads dStartAngle, passing three default-related values through the nullable slots.
            InterpreterRuntime.NullableAssigner.Assign(ref first, ReadDouble(262756));
            InterpreterRuntime.NullableAssigner.Assign(ref second, ReadInt(262764));
            InterpreterRuntime.NullableAssigner.Assign(ref third, ReadInt(262768));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dStartAngle, ReadText(2876), ReadFlag(262748), ReadFlag(262752), ReadFlag(262772), ReadFlag(262776), first, second, third);

            // Loads dDwell; third and second are overwritten here, while first keeps the value
            // from the start-angle block but is not passed.
            InterpreterRuntime.NullableAssigner.Assign(ref third, ReadDouble(262788));
            InterpreterRuntime.NullableAssigner.Assign(ref second, ReadDouble(262796));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dDwell, ReadText(9000), ReadFlag(262780), ReadFlag(262784), ReadFlag(262804), ReadFlag(262808), third, second, ReadDouble(262812));

            InterpreterRuntime.NullableAssigner.Assign(ref second, ReadDouble(262828));
            // third is cleared so the pitch call does not receive the value left by the dwell
            // block.
            third = null;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dPitch, ReadText(8338), ReadFlag(262820), ReadFlag(262824), ReadFlag(262836), ReadFlag(262840), third, second, ReadDouble(262844));

            // The default argument for the speed factor depends on the runtime feed mode, scaled
            // by a constant.
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.FeedModeReader.Read(this) * ReadDouble(262860));
            InterpreterRuntime.NullableAssigner.Assign(ref third, ReadDouble(262868));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dSpeedFactor, ReadText(7801), ReadFlag(262852), ReadFlag(262856), ReadFlag(262876), ReadFlag(262880), second, third, ReadDouble(262884));

            // Must precede the next block, which divides by nNumberOfTimes.
            InterpreterRuntime.ParameterLoader.Apply(this, ref nNumberOfTimes, ReadText(9092), ReadFlag(262892), ReadFlag(262896), ReadInt(262900), ReadInt(262904), ReadDouble(262908));

            // int divided by int, so the quotient is truncated before it is stored in the nullable
            // double, e.g. 10 / 3 stores 3.
            InterpreterRuntime.NullableAssigner.Assign(ref third, ReadInt(262924) / nNumberOfTimes);
            InterpreterRuntime.NullableAssigner.Assign(ref second, ReadDouble(262928));
            InterpreterRuntime.NullableAssigner.Assign(ref first, ReadInt(262936));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dAngleBetweenRepetition, ReadText(9095), ReadFlag(262916), ReadFlag(262920), ReadFlag(262940), ReadFlag(262944), third, second, first);

            // first is nulled so the spindle speed call does not get the value from the angle
            // block.
            first = null;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dSpindleSpeed, ReadText(9003), ReadFlag(262948), ReadFlag(262952), ReadFlag(262956), ReadFlag(262960), first, ReadDouble(262964), ReadDouble(262972));

            // Below the threshold the direction field takes a constant and the speed keeps only
            // its magnitude, so the sign is applied later through nSpindleDirection rather than
            // through the speed.
            if (dSpindleSpeed < ReadDouble(262980))
            {
                nSpindleDirection = ReadInt(262988);
                dSpindleSpeed = InterpreterRuntime.MathOps.Abs(dSpindleSpeed);
            }

            // With an end position given, travel is current minus end, e.g. current 50 and end 20
            // give 30; without it the travel is a stored constant.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(2879)))
            {
                first = null;
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dEndPositionX, ReadText(2879), ReadFlag(262992), ReadFlag(262996), ReadFlag(263000), ReadFlag(263004), first, ReadDouble(263008), ReadDouble(263016));
                dDistanceX = dCurrentPositionX - dEndPositionX;
            }
            else
            {
                dDistanceX = ReadDouble(263024);
            }

            // Same end-position and travel logic for the Y parameter.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(2873)))
            {
                first = null;
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dEndPositionY, ReadText(2873), ReadFlag(263032), ReadFlag(263036), ReadFlag(263040), ReadFlag(263044), first, ReadDouble(263048), ReadDouble(263056));
                dDistanceY = dCurrentPositionY - dEndPositionY;
            }
            else
            {
                dDistanceY = ReadDouble(263064);
            }

            // Same end-position and travel logic for the Z parameter.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(3165)))
            {
                first = null;
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dEndPositionZ, ReadText(3165), ReadFlag(263072), ReadFlag(263076), ReadFlag(263080), ReadFlag(263084), first, ReadDouble(263088), ReadDouble(263096));
                dDistanceZ = dCurrentPositionZ - dEndPositionZ;
            }
            else
            {
                dDistanceZ = ReadDouble(263104);
            }

            // When none of the three end parameters is present, a warning is reported with one
            // text argument; execution still continues.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(2879))
                && !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(2873))
                && !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(3165)))
            {
                List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(arguments, ReadText(33946));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(13587), arguments);
            }

            // The scaling flag is set only in the first branch; the else branch also divides the
            // start angle and spindle speed by the unit factor, which is read anew at each use.
            if (dCurrentPositionX == ReadDouble(263112) && dCurrentPositionY == ReadDouble(263120) && dDistanceZ != ReadDouble(263128))
            {
                bScaleByUnits = ReadFlag(263136);
                // Inside the first branch the flag is overridden when an evaluated expression and
                // the runtime axis index both match stored constants.
                if (InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(263140), ReadDouble(263144), ReadFlag(263152), ReadFlag(263156)) == ReadDouble(263160)
                    && InterpreterRuntime.AxisIndexReader.GetAxisIndex(this) == ReadInt(263168))
                {
                    bScaleByUnits = ReadFlag(263172);
                }
            }
            else
            {
                bScaleByUnits = ReadFlag(263176);
                dStartAngle /= InterpreterRuntime.UnitFactorReader.Read(this);
                dSpindleSpeed /= InterpreterRuntime.UnitFactorReader.Read(this);
                if (InterpreterRuntime.UnitFactorReader.Read(this) < ReadDouble(263180))
                {
                    nUnitSign = ReadInt(263188);
                }
            }
            // Feed is floor(|speed| * constant * dSpeedFactor) cast to int, e.g. a product of
            // 749.9 gives 749.
            nFeed = (int)InterpreterRuntime.FloorCalculator.Calculate(InterpreterRuntime.MathOps.Abs(dSpindleSpeed) * (ReadDouble(263192) * dSpeedFactor));
        }

        // Switches the spindle register before a tap when needed: for the first name text it
        // activates the current spindle if it differs from nMainSpindle; for the second it
        // activates nZAxisSpindle when useZAxisSpindle is set and that index differs from
        // nAngularAxisSpindle, or otherwise the current spindle if it differs from
        // nAngularAxisSpindle. Any other name does nothing.
        private void ActivateSpindleAxis(string axisName, bool useZAxisSpindle)
        {
            int spindle;

            if (InterpreterRuntime.TextComparer.AreEqual(axisName, ReadText(4852)))
            {
                if (nMainSpindle != InterpreterRuntime.CurrentSpindleReader.Read(this))
                {
                    spindle = InterpreterRuntime.CurrentSpindleReader.Read(this);
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(4852), InterpreterRuntime.ValueBoxer.Box(ref spindle));
                    InterpreterRuntime.SpindleAxisActivator.Activate(this, strName);
                }
            }
            else if (InterpreterRuntime.TextComparer.AreEqual(axisName, ReadText(2876)))
            {
                if (useZAxisSpindle)
                {
                    if (nAngularAxisSpindle != nZAxisSpindle)
                    {
                        string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2876), InterpreterRuntime.ValueBoxer.Box(ref nZAxisSpindle));
                        InterpreterRuntime.SpindleAxisActivator.Activate(this, strName);
                    }
                }
                else if (nAngularAxisSpindle != InterpreterRuntime.CurrentSpindleReader.Read(this))
                {
                    spindle = InterpreterRuntime.CurrentSpindleReader.Read(this);
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2876), InterpreterRuntime.ValueBoxer.Box(ref spindle));
                    InterpreterRuntime.SpindleAxisActivator.Activate(this, strName);
                }
            }
        }

        // Mirrors ActivateSpindleAxis but calls the restorer; the conditions are evaluated again
        // at restore time against the spindle current at that moment, not against the result of
        // the earlier activation.
        private void RestoreSpindleAxis(string axisName, bool useZAxisSpindle)
        {
            int spindle;

            if (InterpreterRuntime.TextComparer.AreEqual(axisName, ReadText(4852)))
            {
                if (nMainSpindle != InterpreterRuntime.CurrentSpindleReader.Read(this))
                {
                    spindle = InterpreterRuntime.CurrentSpindleReader.Read(this);
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(4852), InterpreterRuntime.ValueBoxer.Box(ref spindle));
                    InterpreterRuntime.SpindleAxisRestorer.Restore(this, strName);
                }
            }
            else if (InterpreterRuntime.TextComparer.AreEqual(axisName, ReadText(2876)))
            {
                if (useZAxisSpindle)
                {
                    if (nAngularAxisSpindle != nZAxisSpindle)
                    {
                        string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2876), InterpreterRuntime.ValueBoxer.Box(ref nZAxisSpindle));
                        InterpreterRuntime.SpindleAxisRestorer.Restore(this, strName);
                    }
                }
                else if (nAngularAxisSpindle != InterpreterRuntime.CurrentSpindleReader.Read(this))
                {
                    spindle = InterpreterRuntime.CurrentSpindleReader.Read(this);
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2876), InterpreterRuntime.ValueBoxer.Box(ref spindle));
                    InterpreterRuntime.SpindleAxisRestorer.Restore(this, strName);
                }
            }
        }

        // Only the three single-axis patterns call a Tap method; the two-axis patterns and the
        // remaining case report the same warning key with the involved end positions formatted as
        // text and emit no tapping moves.
        private void ExecuteTapping()
        {
            if (dDistanceX != ReadDouble(263200) && dDistanceY == ReadDouble(263208) && dDistanceZ == ReadDouble(263216))
            {
                TapAlongX();
            }
            else if (dDistanceX == ReadDouble(263224) && dDistanceY != ReadDouble(263232) && dDistanceZ == ReadDouble(263240))
            {
                TapAlongY();
            }
            else if (dDistanceX == ReadDouble(263248) && dDistanceY == ReadDouble(263256) && dDistanceZ != ReadDouble(263264))
            {
                TapAlongZ();
            }
            else if (dDistanceX != ReadDouble(263272) && dDistanceY != ReadDouble(263280) && dDistanceZ == ReadDouble(263288))
            {
                List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.StringConcatenator.Concat(ReadText(2879), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionX), ReadText(42079), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionY)));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(12915), arguments);
            }
            else if (dDistanceX != ReadDouble(263296) && dDistanceY == ReadDouble(263304) && dDistanceZ != ReadDouble(263312))
            {
                List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.StringConcatenator.Concat(ReadText(2879), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionX), ReadText(42094), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionZ)));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(12915), arguments);
            }
            else if (dDistanceX == ReadDouble(263320) && dDistanceY != ReadDouble(263328) && dDistanceZ != ReadDouble(263336))
            {
                List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.StringConcatenator.Concat(ReadText(2873), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionY), ReadText(42094), InterpreterRuntime.DoubleToText.Convert(ref dEndPositionZ)));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(12915), arguments);
            }
            else
            {
                List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
                // The joined warning text is built from an array whose size and slot order come
                // from stored constants, holding the three name texts, end positions and
                // separators.
                string[] parts = new string[ReadInt(263344)];
                parts[ReadInt(263348)] = ReadText(2879);
                parts[ReadInt(263352)] = InterpreterRuntime.DoubleToText.Convert(ref dEndPositionX);
                parts[ReadInt(263356)] = ReadText(42079);
                parts[ReadInt(263360)] = InterpreterRuntime.DoubleToText.Convert(ref dEndPositionY);
                parts[ReadInt(263364)] = ReadText(42094);
                parts[ReadInt(263368)] = InterpreterRuntime.DoubleToText.Convert(ref dEndPositionZ);
                InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.StringArrayJoiner.Join(parts));
                InterpreterRuntime.WarningReporter.Report(this, ReadText(12915), arguments);
            }

            // Runs after whichever branch was taken, including the warning branches, and before
            // the optional angular spindle activation.
            InterpreterRuntime.FeedLimitApplier.Apply(this, ReadDouble(263372));
            // A zero angular-axis index skips this activation.
            if (nAngularAxisSpindle != 0)
            {
                string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2876), InterpreterRuntime.ValueBoxer.Box(ref nAngularAxisSpindle));
                InterpreterRuntime.SpindleAxisActivator.Activate(this, strName);
            }
        }

        // Revolutions are distance / constant / pitch / |unit factor|, and the end angle is
        // revolutions * constant * direction * unit sign + start angle; unlike the Y and Z
        // formulas this one has the extra constant divisor.
        private void TapAlongX()
        {
            dRevolutions = dDistanceX / ReadDouble(263380) / dPitch / InterpreterRuntime.MathOps.Abs(InterpreterRuntime.UnitFactorReader.Read(this));
            dEndAngle = dRevolutions * ReadDouble(263388) * nSpindleDirection * nUnitSign + dStartAngle;
            InterpreterRuntime.TappingPreparer.Prepare(this);
            // The two slots swap roles between the feed-in and return moves, so each Assign must
            // run before the write that consumes it.
            double? first = null, second = null;
            // The spindle mode text decides which argument slot carries the angle: the fourth in
            // this branch, the sixth in the fallback below.
            if (InterpreterRuntime.TextComparer.AreEqual(InterpreterRuntime.SpindleModeReader.Read(this), ReadText(4852)))
            {
                ActivateSpindleAxis(ReadText(4852), ReadFlag(263396));
                InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
                InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
                // Positions the spindle at the start angle before the feed move so the thread
                // starts at a known angle.
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, first, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dEndAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref second, nFeed);
                // Feed-in move to the end position while the spindle turns to dEndAngle at nFeed.
                InterpreterRuntime.LinearMoveWriter.Write(this, dEndPositionX, null, null, first, null, null, null, null, null, null, null, second, null, null, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
                // Return move to the starting position while the spindle turns back to
                // dStartAngle, again at nFeed.
                InterpreterRuntime.LinearMoveWriter.Write(this, dCurrentPositionX, null, null, second, null, null, null, null, null, null, null, first, null, null, null);
                RestoreSpindleAxis(ReadText(4852), ReadFlag(263400));
                // The early return keeps the fallback sequence below from also running.
                return;
            }
            // Fallback sequence for any other spindle mode, identical except that the angle
            // travels in the sixth argument slot.
            ActivateSpindleAxis(ReadText(2876), ReadFlag(263404));
            InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
            InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, first, null, null, null, null, null, null, null, null);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dEndAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref second, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, dEndPositionX, null, null, null, null, first, null, null, null, null, null, second, null, null, null);
            InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
            InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, dCurrentPositionX, null, null, null, null, second, null, null, null, null, null, first, null, null, null);
            RestoreSpindleAxis(ReadText(2876), ReadFlag(263408));
        }

        // Same sequence as TapAlongX along Y, with revolutions = distance / pitch / |unit factor|
        // and no extra constant divisor.
        private void TapAlongY()
        {
            dRevolutions = dDistanceY / dPitch / InterpreterRuntime.MathOps.Abs(InterpreterRuntime.UnitFactorReader.Read(this));
            dEndAngle = dRevolutions * ReadDouble(263412) * nSpindleDirection * nUnitSign + dStartAngle;
            InterpreterRuntime.TappingPreparer.Prepare(this);
            // Three slots are needed because the Y target, the angle and the feed are all nullable
            // arguments here.
            double? first = null, second = null, third = null;
            if (InterpreterRuntime.TextComparer.AreEqual(InterpreterRuntime.SpindleModeReader.Read(this), ReadText(4852)))
            {
                ActivateSpindleAxis(ReadText(4852), ReadFlag(263420));
                InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
                InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, first, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dEndPositionY);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dEndAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref third, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, first, null, second, null, null, null, null, null, null, null, third, null, null, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
                InterpreterRuntime.NullableAssigner.Assign(ref third, dCurrentPositionY);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, third, null, second, null, null, null, null, null, null, null, first, null, null, null);
                RestoreSpindleAxis(ReadText(4852), ReadFlag(263424));
                return;
            }
            ActivateSpindleAxis(ReadText(2876), ReadFlag(263428));
            InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
            InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, first, null, null, null, null, null, null, null, null);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dEndPositionY);
            InterpreterRuntime.NullableAssigner.Assign(ref second, dEndAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref third, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, null, null, null, second, null, null, null, null, null, third, null, null, null);
            InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
            InterpreterRuntime.NullableAssigner.Assign(ref third, dCurrentPositionY);
            InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, third, null, null, null, second, null, null, null, null, null, first, null, null, null);
            RestoreSpindleAxis(ReadText(2876), ReadFlag(263432));
        }

        // The non-scaled branch ignores the unit factor and nUnitSign and writes nZAxisSpindle
        // directly; the scaled branch follows the same two-mode pattern as the X and Y methods.
        private void TapAlongZ()
        {
            InterpreterRuntime.TappingPreparer.Prepare(this);
            double? first = null, second = null, third = null;
            if (!bScaleByUnits)
            {
                // E.g. a distance of 10 with a pitch of 1.25 gives 8 revolutions, then end angle =
                // 8 * constant * nSpindleDirection + dStartAngle.
                dRevolutions = dDistanceZ / dPitch;
                dEndAngle = dRevolutions * ReadDouble(263436) * nSpindleDirection + dStartAngle;
                ActivateSpindleAxis(ReadText(2876), ReadFlag(263444));
                // Uses nZAxisSpindle rather than the current spindle for both the parameter and
                // the speed write.
                InterpreterRuntime.ParameterSetter.Set(this, nZAxisSpindle);
                InterpreterRuntime.SpindleSpeedWriter.Write(this, nZAxisSpindle, dSpeedFactor);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, first, null, null, null, null, null, null, null, null);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dEndPositionZ);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dEndAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref third, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, third, null, null, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
                InterpreterRuntime.NullableAssigner.Assign(ref third, dCurrentPositionZ);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, third, null, null, second, null, null, null, null, null, first, null, null, null);
                RestoreSpindleAxis(ReadText(2876), ReadFlag(263448));
                return;
            }
            // Scaled formula, matching TapAlongY: distance / pitch / |unit factor|, with nUnitSign
            // in the end angle.
            dRevolutions = dDistanceZ / dPitch / InterpreterRuntime.MathOps.Abs(InterpreterRuntime.UnitFactorReader.Read(this));
            dEndAngle = dRevolutions * ReadDouble(263452) * nSpindleDirection * nUnitSign + dStartAngle;
            // As in the other methods, the spindle mode text chooses between the fourth and the
            // sixth argument slot for the angle.
            if (InterpreterRuntime.TextComparer.AreEqual(InterpreterRuntime.SpindleModeReader.Read(this), ReadText(4852)))
            {
                ActivateSpindleAxis(ReadText(4852), ReadFlag(263460));
                InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
                InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, first, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.NullableAssigner.Assign(ref first, dEndPositionZ);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dEndAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref third, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, second, null, null, null, null, null, null, null, third, null, null, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
                InterpreterRuntime.NullableAssigner.Assign(ref third, dCurrentPositionZ);
                InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
                InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, third, second, null, null, null, null, null, null, null, first, null, null, null);
                RestoreSpindleAxis(ReadText(4852), ReadFlag(263464));
                return;
            }
            // Fallback for other spindle modes, with the angle in the sixth argument slot.
            ActivateSpindleAxis(ReadText(2876), ReadFlag(263468));
            InterpreterRuntime.ParameterSetter.Set(this, InterpreterRuntime.CurrentSpindleReader.Read(this));
            InterpreterRuntime.SpindleSpeedWriter.Write(this, InterpreterRuntime.CurrentSpindleReader.Read(this), dSpeedFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dStartAngle);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, first, null, null, null, null, null, null, null, null);
            InterpreterRuntime.NullableAssigner.Assign(ref first, dEndPositionZ);
            InterpreterRuntime.NullableAssigner.Assign(ref second, dEndAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref third, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, third, null, null, null);
            InterpreterRuntime.FeedLimitApplier.Apply(this, dDwell);
            InterpreterRuntime.NullableAssigner.Assign(ref third, dCurrentPositionZ);
            InterpreterRuntime.NullableAssigner.Assign(ref second, dStartAngle);
            InterpreterRuntime.NullableAssigner.Assign(ref first, nFeed);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, third, null, null, second, null, null, null, null, null, first, null, null, null);
            RestoreSpindleAxis(ReadText(2876), ReadFlag(263472));
        }

        // Picks a spindle index, falling back to a second expression when the first evaluates to
        // zero, and acts only when the X-named parameter is present or CheckCrossAxesPosition
        // returns false.
        private void SelectSpindle()
        {
            int spindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(263476), ReadDouble(263480), ReadFlag(263488), ReadFlag(263492));
            if (spindle == 0)
            {
                spindle = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(263496), ReadDouble(263500), ReadFlag(263508), ReadFlag(263512));
            }
            // With || the position check is not evaluated at all when the parameter is present.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(2879)) || !CheckCrossAxesPosition())
            {
                if (spindle != 0)
                {
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(9003), InterpreterRuntime.ValueBoxer.Box(ref spindle));
                    SpindleRegister reg = InterpreterRuntime.SpindleRegisterLookup.FindSpindleRegister(this, strName);
                    // A register state of 0 triggers a notification, and the parameter is set only
                    // if the spindle value also differs from a stored constant; a zero index skips
                    // all of this.
                    if (InterpreterRuntime.SpindleStateReader.Read(this, reg) == 0)
                    {
                        InterpreterRuntime.NotificationReporter.Report(this, ReadText(38526), null);
                        if (InterpreterRuntime.SpindleStateGetter.ReadSpindleValue(this, reg) != ReadDouble(263516))
                        {
                            InterpreterRuntime.ParameterSetter.Set(this, spindle);
                        }
                    }
                }
            }
        }

        // Returns a stored flag unless the Z-named parameter is present and an X or Y position
        // with a nonzero index lies above one constant or below another, in which case another
        // stored flag is returned.
        private bool CheckCrossAxesPosition()
        {
            int axisX = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(263524), ReadDouble(263528), ReadFlag(263536), ReadFlag(263540));
            int axisY = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadInt(263544), ReadDouble(263548), ReadFlag(263556), ReadFlag(263560));
            bool result = ReadFlag(263564);
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, ReadText(3165)))
            {
                if (axisX != 0)
                {
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2879), InterpreterRuntime.ValueBoxer.Box(ref axisX));
                    AxisRegister reg = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, strName);
                    double positionX = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, reg);
                    // A position outside the window set by the two constants replaces the result;
                    // when both axes are outside, the later Y check wins, though both write a flag
                    // of their own.
                    if (positionX > ReadDouble(263568) || positionX < ReadDouble(263576))
                    {
                        result = ReadFlag(263584);
                    }
                }
                if (axisY != 0)
                {
                    string strName = InterpreterRuntime.RegisterNameBuilder.Format(ReadText(2873), InterpreterRuntime.ValueBoxer.Box(ref axisY));
                    AxisRegister reg = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, strName);
                    double positionY = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, reg);
                    if (positionY > ReadDouble(263588) || positionY < ReadDouble(263596))
                    {
                        result = ReadFlag(263604);
                    }
                }
            }
            return result;
        }

        // Integer constants come from the runtime numeric table by key, so changing a key changes
        // the value the cycle uses.
        private static int ReadInt(int key)
        {
            return InterpreterRuntime.NumericConstants.ReadInt32(key);
        }

        private static double ReadDouble(int key)
        {
            return InterpreterRuntime.NumericConstants.ReadDouble(key);
        }

        private static bool ReadFlag(int key)
        {
            // Flags are stored as integers, and any nonzero value reads as true.
            return ReadInt(key) != 0;
        }

        // Text constants such as parameter and register name texts are read by key from the
        // runtime string table.
        private static string ReadText(int key)
        {
            return InterpreterRuntime.StringTable.ReadString(key);
        }
    }
}
