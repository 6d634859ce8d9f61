/*
 * Expands one sensing macro into a fixed sequence of existing functions: a tool set, a move to
 * reference, a rapid X move, an optional pause, a feed-controlled linear X move, and a final rapid
 * X move. Each sub-function is interpreted against the same interpretation data, and its items are
 * merged into a single result that this macro returns. Length values and the compensation limit
 * are divided by a conversion factor, which is picked from the machine's unit system. The
 * channel's feed mode is saved before the linear move and restored at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    [Function(Name = "ISOAnalyzerSwissST26SensingName")]
    public partial class TemperatureCompensationSensing : SimpleFunction
    {
        /// <summary>
        /// Every parameter object is created here with its resource display name, so Interprete can
        /// test HasValue on each one directly.
        /// </summary>
        public TemperatureCompensationSensing()
        {
            Delay = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerSwissST26SensingTemporisationName);
            Feed = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerMoveFunctionFeedName);
            CompensationValue = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerSwissST26SensingCompensationValueName);
            MeasureValueGang1 = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerSwissST26SensingMeasureValueGang1Name);
            MeasureValueGang2 = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerSwissST26SensingMeasureValueGang2Name);
        }

        /// <summary>
        /// The five parameters are all optional, and LineOrder numbers them 1 to 5.
        /// </summary>
        [FunctionParameter(IsOptional = true, LineOrder = 1, Name = "ISOAnalyzerSwissST26SensingTemporisationName", UnitType = EnumUnitType.Time)]
        public FunctionParameter<double> Delay
        {
            get;
            set;
        }

        [FunctionParameter(IsOptional = true, LineOrder = 2, Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Feed
        {
            get;
            set;
        }

        /// <summary>
        /// Interprete reads this value only to check it against a limit; it never feeds into any
        /// move.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerSwissST26SensingCompensationValueName", Description = "ISOAnalyzerSwissST26SensingCompensationValueDescription", IsOptional = true, LineOrder = 3, UnitType = EnumUnitType.None)]
        public FunctionParameter<double> CompensationValue
        {
            get;
            set;
        }

        [FunctionParameter(IsOptional = true, LineOrder = 4, Name = "ISOAnalyzerSwissST26SensingMeasureValueGang1Name")]
        public FunctionParameter<double> MeasureValueGang1
        {
            get;
            set;
        }

        [FunctionParameter(IsOptional = true, LineOrder = 5, Name = "ISOAnalyzerSwissST26SensingMeasureValueGang2Name")]
        public FunctionParameter<double> MeasureValueGang2
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a list holding exactly one result. StartPosition is taken before any
        /// sub-function runs and EndPosition after the last one, so the result spans the whole
        /// macro.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The used channel must be present in InterpretationParams. Otherwise the default pair
            // has a null Value, and the feed-mode read further down fails.
            var channelIdToInterprete = _InterpretationData.InterpretationParams.FirstOrDefault(k => k.Key == _InterpretationData.UsedChannelId);
            var interpretationDataChannel = channelIdToInterprete.Value;

            var interpreterResults = new List<InterpreterResult>();
            var interpreterResult = new InterpreterResult();
            interpreterResults.Add(interpreterResult);
            interpreterResult.InterpretedFunction = this;
            interpreterResult.StartPosition = _InterpretationData.CurrentPosition;

            // The factor starts from a stored default and is replaced when the unit system matches
            // a stored code. With factor f, each stored length L below is used as L / f.
            double convertFactor = EmbeddedDataReader.ReadDouble(126524);
            if (_InterpretationData.MachineParams.UnitSystem == EmbeddedDataReader.ReadInt32(126532))
            {
                convertFactor = EmbeddedDataReader.ReadDouble(126536);
            }

            // The check uses the absolute value, so negative compensations are limited too. An
            // excessive value only adds an error to the result, and interpretation still goes on
            // to produce every move.
            if (CompensationValue.HasValue)
            {
                if (Math.Abs(this.GetFunctionParameterValue(CompensationValue, _InterpretationData, interpreterResult)) > EmbeddedDataReader.ReadDouble(126552) / convertFactor)
                {
                    var els = new List<object>();
                    els.Add(EmbeddedDataReader.ReadDouble(126560) / convertFactor);
                    var interpreterException = new InterpreterException(Resources.ISOAnalyzer.ParameterIsToHigh, els.ToArray());
                    interpreterException.SetAvailableReferenceCodElement(this.FunctionCodeElement);
                    interpreterResult.Errors.Add(interpreterException);
                }
            }

            // Giving each sub-function this macro's code element ties its output back to the
            // macro's source. Only the Items of the sub-results are copied, so their own errors
            // and positions are not carried over.
            var toolSetCommand = new ToolSetFunction();
            toolSetCommand.FunctionCodeElement = this.FunctionCodeElement;
            toolSetCommand.ToolNumber.Value = EmbeddedDataReader.ReadInt32(126568);
            toolSetCommand.OffsetNumber.Value = EmbeddedDataReader.ReadInt32(126572);
            foreach (var item in toolSetCommand.Interprete(_InterpretationData).SelectMany(r => r.Items))
            {
                interpreterResult.Items.Add(item);
            }

            // The reference move's feed comes straight from embedded data and is not divided by
            // the conversion factor.
            var moveAxesToReferenceCommand = new MoveAxesToReferenceFunction();
            moveAxesToReferenceCommand.FunctionCodeElement = this.FunctionCodeElement;
            moveAxesToReferenceCommand.FunctionParameters["F"] = new FunctionParameter<double>("F", EmbeddedDataReader.ReadDouble(126576), null);
            foreach (var item in moveAxesToReferenceCommand.Interprete(_InterpretationData).SelectMany(r => r.Items))
            {
                interpreterResult.Items.Add(item);
            }

            // All sub-functions share _InterpretationData, so the order of these blocks is the
            // order of motion in the result.
            var rapidMoveFunctionCommand = new RapidMoveFunction();
            rapidMoveFunctionCommand.FunctionCodeElement = this.FunctionCodeElement;
            rapidMoveFunctionCommand.FunctionParameters["X"] = new FunctionParameter<double>("X", EmbeddedDataReader.ReadDouble(126584) / convertFactor, null);
            foreach (var item in rapidMoveFunctionCommand.Interprete(_InterpretationData).SelectMany(r => r.Items))
            {
                interpreterResult.Items.Add(item);
            }

            // The delay is evaluated once here, so any evaluation error lands in this macro's
            // result. Registering its code element as referenced links the generated pause to the
            // Delay token.
            if (Delay.HasValue)
            {
                var delayInSeconds = this.GetFunctionParameterValue(Delay, _InterpretationData, interpreterResult);
                var pauseFunction = new PauseFunctionIsoC();
                pauseFunction.FunctionCodeElement = this.FunctionCodeElement;
                var delayCodeElement = Delay.CodeElement;
                this.AddReferencedCodeElement(delayCodeElement);
                pauseFunction.PauseTime = new FunctionParameter<double>(PauseFunctionIsoC.ParameterNames.PauseTimeInSeconds, delayInSeconds, delayCodeElement);
                foreach (var item in pauseFunction.Interprete(_InterpretationData).SelectMany(r => r.Items))
                {
                    interpreterResult.Items.Add(item);
                }
            }

            // A stored default feed applies unless Feed is given. Either way the value is not
            // scaled by the conversion factor.
            double feedValue = EmbeddedDataReader.ReadDouble(126592);
            if (Feed.HasValue)
            {
                feedValue = this.GetFunctionParameterValue(Feed, _InterpretationData, interpreterResult);
            }

            // The mode is saved before the linear move so that whatever mode that move leaves
            // behind can be undone afterwards.
            var currentFeedMode = interpretationDataChannel.FeedMode;

            // This is the only move that uses the resolved feed value. It is built as a
            // NormalLinearMove, not through its X/F parameters, and Feed is set directly.
            var normalLinearMoveForCompensation = new NormalLinearMove();
            normalLinearMoveForCompensation.FunctionCodeElement = this.FunctionCodeElement;
            normalLinearMoveForCompensation.FunctionParameters["X"] = new FunctionParameter<double>("X", EmbeddedDataReader.ReadDouble(126600) / convertFactor, null);
            normalLinearMoveForCompensation.Feed = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Resources.ISOAnalyzer.ISOAnalyzerMoveFunctionFeedName, feedValue, null);

            foreach (var item in normalLinearMoveForCompensation.Interprete(_InterpretationData).SelectMany(r => r.Items))
            {
                interpreterResult.Items.Add(item);
            }

            // The variable is reused for a second rapid move to a different stored X value; the
            // first command object is not used again.
            rapidMoveFunctionCommand = new RapidMoveFunction();
            rapidMoveFunctionCommand.FunctionCodeElement = this.FunctionCodeElement;
            rapidMoveFunctionCommand.FunctionParameters["X"] = new FunctionParameter<double>("X", EmbeddedDataReader.ReadDouble(126608) / convertFactor, null);
            foreach (var item in rapidMoveFunctionCommand.Interprete(_InterpretationData).SelectMany(r => r.Items))
            {
                interpreterResult.Items.Add(item);
            }

            // Restoring the feed mode before reading the end position leaves the channel in the
            // same mode it was in when the macro started.
            interpretationDataChannel.SetFeedMode(currentFeedMode);
            interpreterResult.EndPosition = _InterpretationData.CurrentPosition;

            return interpreterResults;
        }

        /// <summary>
        /// A fresh instance means each occurrence of the macro in the program gets its own
        /// parameter objects. CopyFromWithoutIds fills them from the given code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var tempSensing = new TemperatureCompensationSensing();
            tempSensing.CopyFromWithoutIds(_FunctionCodeElement);
            return tempSensing;
        }
    }
}
