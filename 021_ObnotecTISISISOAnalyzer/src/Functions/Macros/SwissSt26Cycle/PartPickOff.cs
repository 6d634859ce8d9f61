/*
 * Turns a part pick-off macro call into one interpreter result whose action blocks come from four
 * sub-functions interpreted in a fixed order: absolute distance mode, feed by time, a single-axis
 * linear move, then feed by rotation. Each sub-function gets this function's CodeElement and the
 * same interpretation data. Their action blocks are appended in order, between a cycle start and a
 * cycle end description. The move runs while feed-by-time is active, and feed-by-rotation is set
 * after it.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    [FunctionAttribute(Name = "ISOAnalyzerSwissST26PartPickOffName")]

    public partial class PartPickOff : SimpleFunction
    {
        public PartPickOff()
        {
            this.FeedRatePickOff = new FunctionParameter<double>(Properties.Resources.ISOAnalyzerSwissST26PartPickOffFeedRatePickOffMinParameterValue);
        }

        /// <summary>
        /// Optional. When no value is given, Interprete uses an embedded default feed instead,
        /// adjusted by machine type.
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerSwissST26PartPickOffFeedRatePickOffName", UnitType = EnumUnitType.Feed, IsOptional = true)]
        public FunctionParameter<double> FeedRatePickOff { get; set; }

        #region IInterpretableFunction implementation

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Holds exactly one result. All sub-function output is merged into it rather than
            // returned as separate results.
            List<InterpreterResult> interpretationResults = new List<InterpreterResult>();

            var channelAssignment = _InterpretationData.AxisChannelAssignment.FirstOrDefault(kvp => kvp.Key == _InterpretationData.AxisChannelType);
            var interpretationDataChannel = channelAssignment.Value;

            var interpreterResult = new InterpreterResult();
            interpretationResults.Add(interpreterResult);

            interpreterResult.AddFunction(this);

            interpreterResult.AddCycleDescription(_InterpretationData.FunctionLibrary);

            // The feed starts from an embedded value and is divided for one machine type. A
            // defined parameter then replaces it entirely, so with a parameter of 500, the 500 is
            // used and the division no longer applies.
            double coefficient = EmbeddedDataReader.GetDouble(126952);

            if (_InterpretationData.OptionsDefinitions.MachineType == EmbeddedDataReader.GetInt(126960))
            {
                coefficient = coefficient / EmbeddedDataReader.GetDouble(126964);
            }

            if (this.FeedRatePickOff.IsValueDefined)
            {
                coefficient = this.GetFunctionParameterValue(this.FeedRatePickOff, _InterpretationData, interpreterResult);
            }

            // Looked up from the interpretation defaults by resource key, falling back to an
            // embedded value when none is set.
            double speedPart = _InterpretationData.RetrieveDefaultValue(StringResources.GetMessage(11907), EmbeddedDataReader.GetDouble(126972));

            // Absolute mode must come first so the axis value below is read as a target position
            // rather than an increment.
            SetDistanceModeAbsoluteFunction setModeAbsolute = new SetDistanceModeAbsoluteFunction();
            setModeAbsolute.CodeElement = this.CodeElement;
            var setModeAbsoluteresults = setModeAbsolute.Interprete(_InterpretationData);
            foreach (var action in setModeAbsoluteresults.SelectMany(res => res.ActionBlocks))
            {
                interpreterResult.ActionBlocks.Add(action);
            }

            SetFeedModeLengthByTime setFeedModeTime = new SetFeedModeLengthByTime();
            setFeedModeTime.CodeElement = this.CodeElement;
            var setFeedModeTimeresults = setFeedModeTime.Interprete(_InterpretationData).SelectMany(res => res.ActionBlocks);
            foreach (var action in setFeedModeTimeresults)
            {
                interpreterResult.ActionBlocks.Add(action);
            }

            NormalLinearMove moveRapid = new NormalLinearMove();
            moveRapid.CodeElement = this.CodeElement;
            // The feed is passed through the context limit for the pick-off parameter, so an
            // out-of-range coefficient is clamped here rather than in the parameter.
            moveRapid.FeedRate = GetLimitValueByContext(Properties.Resources.ISOAnalyzerSwissST26PartPickOffFeedRatePickOffMinParameterValue, coefficient, null);

            double synchronizationMoveFactor = _InterpretationData.RetrieveDefaultValue(StringResources.GetMessage(19852), EmbeddedDataReader.GetDouble(126980));
            // The axis target is the part speed scaled by the synchronization factor, then limited
            // for that axis. For example, a speed of 2 and a factor of 1.5 request 3 before
            // limiting.
            moveRapid.AxisValues.Add(StringResources.GetMessage(3165), GetLimitValueByContext(StringResources.GetMessage(3165), speedPart * synchronizationMoveFactor, null));

            var moveRapidResults = moveRapid.Interprete(_InterpretationData);
            foreach (var action in moveRapidResults.SelectMany(res => res.ActionBlocks))
            {
                interpreterResult.ActionBlocks.Add(action);
            }

            // Switches the feed mode to per rotation after the move, so the code that follows does
            // not keep the time-based feed used for the pick-off.
            SetFeedModeLengthByRotation setFeedModeRoration = new SetFeedModeLengthByRotation();
            setFeedModeRoration.CodeElement = this.CodeElement;
            var setFeedModeRorationresults = setFeedModeRoration.Interprete(_InterpretationData).SelectMany(res => res.ActionBlocks);
            foreach (var action in setFeedModeRorationresults)
            {
                interpreterResult.ActionBlocks.Add(action);
            }

            interpreterResult.AddCycleEndDescription(_InterpretationData.FunctionLibrary);

            return interpretationResults;
        }

        /// <summary>
        /// Builds a fresh instance bound to the given code element, leaving this instance
        /// unchanged.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PartPickOff function = new PartPickOff();
            function.AssignCodeElement(_FunctionCodeElement);

            return function;
        }

        #endregion

    }
}
