/*
 * Turns the G924 part pick-off call into a single interpreter result whose action list comes from
 * running a fixed chain of helper functions in order. The feed rate and horizontal offset come
 * from machine parameters unless the optional FeedRatePickOff or Length arguments override them.
 * The chain sets distance and feed modes and configures the spindle. It then makes a linear or
 * rapid move to the negated offset, closes a collet, pauses, and switches the feed mode back, with
 * an optional stop before and after. Each helper gets this instance as CallFunction, and only its
 * actions are copied into the result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase 
{
    [Function(HelpIdent = "G924", Name = "ISOAnalyzerG924_TakenPart")]
    public partial class PartPickOff : SimpleFunction
    {
        /// <summary>
        /// Set to LC_ZERO by the constructor; the collet function in Interprete gets its own
        /// InversingFactor value, independent of this one.
        /// </summary>
        public int InversingFactor { get; set; }

        /// <summary>
        /// When given, replaces the machine-parameter feed; a resulting feed not above LC_ZERO
        /// selects the rapid move instead of the linear one.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartPickOffFeedRatePickOffDescription", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G924_A_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPartPickOffFeedRatePickOffName")]
        public FunctionParameter<double> FeedRatePickOff { get; set; }

        /// <summary>
        /// Only the absolute value of this argument is used, so its sign never changes the
        /// direction of the move.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartPickOffLengthDescription", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G924_Z_ALL.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartPickOffLengthName")]
        public FunctionParameter<double> Length { get; set; }
        
        /// <summary>
        /// Both parameters are built with only their resource names; Interprete tests them with
        /// IsFunctionParameterEmpty before reading a value.
        /// </summary>
        public PartPickOff()
        {
            FeedRatePickOff = new FunctionParameter<double>(Properties.Resources.iTHRU_FEEDRATE);
            
            Length = new FunctionParameter<double>(Properties.Resources.iSPINDLE_FORWARD_ROTATION);
            
            InversingFactor = Properties.Resources.LC_ZERO;
        }
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The list holds exactly one result, and every helper's actions are appended to that
            // result in call order.
            List<InterpreterResult> lReturnValues = new List<InterpreterResult>();
            InterpreterResult lResult = new InterpreterResult();
            lReturnValues.Add(lResult);
            lResult.InterpretedFunction = this;
            lResult.BeforeExecution = FunctionExecuteOptionalStop.Interprete(_InterpretationData);

            // Default feed, used as is unless the FeedRatePickOff argument is present.
            double lFeedRatePickOf = GetValueFromFactorSelectedOrByParameter(_InterpretationData, Properties.Resources.LC_ZERO, Properties.Resources.LC_ZERO, Properties.Resources.LC_ONE == Properties.Resources.LC_ZERO, Properties.Resources.LC_ZERO == Properties.Resources.LC_ZERO);
            if (!IsFunctionParameterEmpty(this.FeedRatePickOff)) {
                lFeedRatePickOf = this.GetFunctionParameterValue(this.FeedRatePickOff, _InterpretationData, lResult);
            }
            // The default offset from the pickup position parameter is not passed through
            // Math.Abs; only the Length override is, so Length -12.5 gives 12.5.
            double lHorizontalOffset = GetFunctionParameterValue(_InterpretationData, Properties.Resources._ART__ORDER_PICKUP_POS_CARAC_X, Properties.Resources.LC_ZERO);
            if (!IsFunctionParameterEmpty(this.Length)) {
                lHorizontalOffset = Math.Abs(this.GetFunctionParameterValue(this.Length, _InterpretationData, lResult));
            }

            // Added before the move so its actions precede the move's actions in the list.
            SetDistanceModeAbsoluteFunction lActionMoveModeAbsolute = new SetDistanceModeAbsoluteFunction();
            lActionMoveModeAbsolute.CallFunction = this;
            // SelectMany flattens the actions of every returned result; the helpers' own
            // BeforeExecution and AfterExecution values are not carried over.
            foreach (ActionBlock lActionInstance in lActionMoveModeAbsolute.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }

            // Feed by time is set before the move that uses the pick-off feed, and is switched
            // back by SetFeedModeLengthByRotation near the end.
            SetFeedModeLengthByTime lActionModeFeedByTime = new SetFeedModeLengthByTime();
            lActionModeFeedByTime.CallFunction = this;
            foreach (ActionBlock lActionInstance in lActionModeFeedByTime.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }
            // The cast truncates toward zero, so a parameter value of 2.9 becomes factor 2; the
            // same holds for the toggle factor below.
            int lSpindleFactor = (int)GetValueFromFactorSelectedOrByParameter(_InterpretationData, Properties.Resources._ART__ORDER_PICKUP_WORKSPINDLE_SPEED_FORWARD, Properties.Resources.LC_ZERO, Properties.Resources.LC_ONE == Properties.Resources.LC_ZERO, Properties.Resources.LC_ZERO == Properties.Resources.LC_ZERO);
            int lSpindleToggleFactor = (int)GetValueFromFactorSelectedOrByParameter(_InterpretationData, Properties.Resources._ART__ORDER_PICKUP_WORKSPINDLE_TOGGLE, Properties.Resources.LC_ZERO, Properties.Resources.LC_ONE == Properties.Resources.LC_ZERO, Properties.Resources.LC_ZERO == Properties.Resources.LC_ZERO);
            ToolSetFunction lToolSet = new ToolSetFunction();
            lToolSet.CallFunction = this;
            // The rotation factor and toggle factor reach ToolSetFunction as arguments named "ccc"
            // and "ccm" before it is interpreted.
            lToolSet.AddractionToSpindleRotation(new Arguments.FunctionArgument("ccc", lSpindleFactor));
            lToolSet.AddractionToToggleSpindle(new Arguments.FunctionArgument("ccm", lSpindleToggleFactor));
            foreach (ActionBlock lActionInstance in lToolSet.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }
            // A positive feed gives a linear move at that feed; zero or a negative feed falls to
            // the rapid move, which gets no feed parameter.
            if (lFeedRatePickOf > Properties.Resources.LC_ZERO)
            {
                NormalLinearMove lActionMoveNormal = new NormalLinearMove();
                lActionMoveNormal.CallFunction = this;
                lActionMoveNormal.FunctionParameterF = new FunctionParameter<double>(Properties.Resources.iFEEDRATE, lFeedRatePickOf, null);
                // The target is the negated offset times GetSeedExecutionEffectValue(): with
                // offset 12.5, a value of 1 gives -12.5 and -1 gives 12.5.
                lActionMoveNormal.FunctionParameters[Properties.Resources.iSPINDLE_FORWARD_ROTATION] = new FunctionParameter<double>(Properties.Resources.iSPINDLE_FORWARD_ROTATION, -lHorizontalOffset * this.GetSeedExecutionEffectValue(), null);
                foreach (ActionBlock lActionInstance in lActionMoveNormal.Interprete(_InterpretationData).SelectMany(it => it.Actions))
                {
                    lResult.Actions.Add(lActionInstance);
                }
            }
            else
            {
                RapidMoveFunction lActionRapidMove = new RapidMoveFunction();
                lActionRapidMove.CallFunction = this;
                // Same target formula as the linear branch, so both branches end at the same
                // coordinate and differ only in move type and feed.
                lActionRapidMove.FunctionParameters[Properties.Resources.iSPINDLE_FORWARD_ROTATION] = new FunctionParameter<double>(Properties.Resources.iSPINDLE_FORWARD_ROTATION, -lHorizontalOffset * this.GetSeedExecutionEffectValue(), null);
                foreach (ActionBlock lActionInstance in lActionRapidMove.Interprete(_InterpretationData).SelectMany(it => it.Actions))
                {
                    lResult.Actions.Add(lActionInstance);
                }
            }
            

            // The collet is closed only after the move actions, on spindle number LC_ONE with the
            // clamping measurement time resource.
            CloseColletFunction lActionCloseCollet = new CloseColletFunction();
            lActionCloseCollet.CallFunction = this;
            lActionCloseCollet.FunctionParameterSpindleNumber = Properties.Resources.LC_ONE;
            lActionCloseCollet.InversingFactor = Properties.Resources.LC_ONE;
            lActionCloseCollet.MeasuringTime = Properties.Resources._ART__ORDER_PICKUP_WORKSPINDLE_CLAMPING_MEASUREMENT_TIME;
            foreach (ActionBlock lActionInstance in lActionCloseCollet.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }
            PauseFunctionIsoC lActionPause = new PauseFunctionIsoC();
            lActionPause.CallFunction = this;
            // Delay comes from the pickup pause parameter, defaulting to LC_ZERO when that
            // parameter yields nothing.
            lActionPause.FunctionParameterDelay.Value = GetFunctionParameterValue(_InterpretationData, Properties.Resources._ART__ORDER_PICKUP_PAUSE_TIME, Properties.Resources.LC_ZERO);
            foreach (ActionBlock lActionInstance in lActionPause.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }

            // Restores feed per rotation after the pause, so code after G924 is not left in the
            // by-time feed mode set earlier.
            SetFeedModeLengthByRotation lActionModeFeedLength = new SetFeedModeLengthByRotation();
            lActionModeFeedLength.CallFunction = this;
            foreach (ActionBlock lActionInstance in lActionModeFeedLength.Interprete(_InterpretationData).SelectMany(it => it.Actions))
            {
                lResult.Actions.Add(lActionInstance);
            }

            lResult.AfterExecution = FunctionExecuteOptionalStop.Interprete(_InterpretationData);

            return lReturnValues;
        }
        /// <summary>
        /// A fresh instance is filled from the parsed code element, so arguments from one G924 call
        /// never carry into another.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PartPickOff lReturnValue = new PartPickOff();
            lReturnValue.FillFrom(_FunctionCodeElement);
            return lReturnValue;
        }
    }
}
