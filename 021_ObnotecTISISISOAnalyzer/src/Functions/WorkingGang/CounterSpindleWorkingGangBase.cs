/*
 * Implements the shared steps of an abstract interpreter function that takes three integer
 * parameters: an activation mode, a tool number and an optional corrector. InitParameters checks
 * the parameters and records errors in the shared InterpreterResult instead of throwing. ToolCall
 * hands the tool selection to a nested ToolSetFunction and merges that function's action blocks
 * and errors into the caller's result. ShiftOrigin and RecalculateZShifting change the Z origin
 * shift on the interpretation data and then interpret a G55 origin shift, keeping its action
 * blocks. ShiftOrigin reads the channel's active tool at the moment it runs, so its outcome
 * depends on whether a tool call was interpreted on the same data before it.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Singletons;

    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>
    /// Class CounterSpindleWorkingGangBase.
    /// </summary>
    [Function(Name = "ISOAnalyzerCounterSpindleWorkingGang")]
    public abstract partial class CounterSpindleWorkingGangBase : SimpleFunction
    {
        /// <summary>
        /// The inversing factor.
        /// </summary>
        private Int32 inversingFactor;

        /// <summary>
        /// The activation mode
        /// </summary>
        private FunctionParameter<Int32> activationMode;

        /// <summary>
        /// The tool number
        /// </summary>
        private FunctionParameter<Int32> toolNumber;

        /// <summary>
        /// The tool corrector
        /// </summary>
        private FunctionParameter<Int32> toolCorrector;

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterSpindleWorkingGangBase"/> class.
        /// </summary>
        protected CounterSpindleWorkingGangBase()
            : base()
        {
            // Each parameter object is created here with only its resource name, so the properties
            // are non-null; InitParameters and ToolCall test HasValue on them.
            this.ActivationMode = new FunctionParameter<Int32>(Resources.InterpreterResources.CounterSpindleWorkingGangActivationModeName);
            this.ToolNumber = new FunctionParameter<Int32>(Resources.InterpreterResources.CounterSpindleWorkingGangToolNumberName);
            this.ToolCorrector = new FunctionParameter<Int32>(Resources.InterpreterResources.CounterSpindleWorkingGangToolCorrectorName);
            // InversingFactor starts from a value read from embedded data by key, and its public
            // setter can replace it.
            this.InversingFactor = EmbeddedDataReader.GetInt(86804);
        }

        /// <summary>
        /// Gets or sets the inversing factor.
        /// </summary>
        public Int32 InversingFactor { get => this.inversingFactor; set => this.inversingFactor = value; }

        /// <summary>
        /// Gets or sets the activation mode.
        /// </summary>
        [FunctionParameter(
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G904_A_ISO.png",
            LineOrder = 1,
            Name = "ISOAnalyzerCounterSpindleWorkingGangActivationModeName")]
        public FunctionParameter<Int32> ActivationMode { get => this.activationMode; set => this.activationMode = value; }

        /// <summary>
        /// Gets or sets the tool number.
        /// </summary>
        [FunctionParameter(
            IsToolNumber = true,
            LineOrder = 2,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G904_T_ISO.png",
            Name = "ISOAnalyzerCounterSpindleWorkingGangToolNumberName")]
        public FunctionParameter<Int32> ToolNumber { get => this.toolNumber; set => this.toolNumber = value; }

        /// <summary>
        /// Gets or sets the tool corrector.
        /// </summary>
        [FunctionParameter(
            LineOrder = 3,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G904_D_ISO.png",
            IsOptional = true,
            IsGeometryNumber = true,
            Name = "ISOAnalyzerCounterSpindleWorkingGangToolCorrectorName")]
        public FunctionParameter<Int32> ToolCorrector { get => this.toolCorrector; set => this.toolCorrector = value; }

        /// <summary>
        /// Inits the parameters.
        /// </summary>
        /// <param name="_Result">the result of the interpretation.</param>
        /// <returns>A value indicating whether the parameters are valid..</returns>
        protected Boolean InitParameters(InterpreterResult _Result)
        {
            // This embedded flag is the return value only when ActivationMode is absent, and in
            // that case an error is also recorded below.
            Boolean result = EmbeddedDataReader.GetInt(86660) != 0;

            if (this.ActivationMode.HasValue)
            {
                // Both sides are cast to UInt32, so a negative mode wraps to a large value; for
                // example, -1 becomes 4294967295 and passes unless the bound wraps to that same
                // value.
                result = (UInt32)this.ActivationMode.Value > (UInt32)EmbeddedDataReader.GetInt(86664);

                if (result)
                {
                    // A passing mode with no tool number records an error but leaves result true,
                    // so callers must also check _Result.Errors to detect this case.
                    if (!this.ToolNumber.HasValue)
                    {
                        var errors = _Result.Errors;
                        // The error is linked to this function's source line so that it is
                        // reported against this block, and it is added to the shared result rather
                        // than thrown.
                        var error = new InterpreterException(Resources.InterpreterResources.FunctionParametersNoValid, null);
                        error.Link(this.Line);
                        errors.Add(error);
                    }
                }
            }
            else
            {
                // A missing activation mode is reported the same way, while the return value keeps
                // the embedded fallback.
                var errors = _Result.Errors;
                var error = new InterpreterException(Resources.InterpreterResources.FunctionParametersNoValid, null);
                error.Link(this.Line);
                errors.Add(error);
            }

            return result;
        }

        /// <summary>
        /// Tools the call.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <param name="_Result">the result of the interpretation.</param>
        protected void ToolCall(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Without a tool number nothing is emitted, and _Result is left unchanged.
            if (this.ToolNumber.HasValue)
            {
                // When ToolCorrector is not given, the corrector falls back to a value read from
                // embedded data; the parameter attribute declares it optional.
                var corrector = EmbeddedDataReader.GetInt(86668);

                if (this.ToolCorrector.HasValue)
                {
                    // Values are resolved through GetFunctionParameterValue with the current
                    // interpretation data and result, rather than read straight from Value.
                    corrector = this.GetFunctionParameterValue<Int32>(this.ToolCorrector, _InterpretationData, _Result);
                }

                Int32 toolNumber = this.GetFunctionParameterValue<Int32>(this.ToolNumber, _InterpretationData, _Result);

                // A separate ToolSetFunction takes this line and new parameters built from the
                // resolved values, so the tool selection is interpreted by that function.
                ToolSetFunction toolCall = ReferenceManager.GetNewInstance<ToolSetFunction>();
                toolCall.Assign(this.Line);
                toolCall.ToolNumber = new FunctionParameter<Int32>(Resources.InterpreterResources.CounterSpindleWorkingGangToolNumberName, toolNumber, null);
                toolCall.ToolCorrector = new FunctionParameter<Int32>(Resources.InterpreterResources.CounterSpindleWorkingGangToolCorrectorName, corrector, null);

                var toolCallsSearchs = toolCall.Interpret(_InterpretationData);
                // The output is turned into a list only when it is not one already, because it is
                // enumerated twice below.
                var toolCallsResults = toolCallsSearchs as IList<InterpreterResult> ?? toolCallsSearchs.ToList();

                foreach (var actionBlock in toolCallsResults.SelectMany(cr => cr.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(actionBlock);
                }

                // Errors from the nested call are linked to this line before they are merged, so
                // they point at this block rather than at the nested function.
                foreach (var exception in toolCallsResults.SelectMany(cr => cr.Errors))
                {
                    exception.Link(this.Line);
                    _Result.Errors.Add(exception);
                }
            }
        }

        /// <summary>
        /// Shifts the origin.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <param name="_Result">the result of the interpretation.</param>
        protected void ShiftOrigin(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // The current channel's data is found by matching its key against the Channels
            // entries.
            var channelData = _InterpretationData.Channels.FirstOrDefault(d => d.Key == _InterpretationData.Channel).Value;
            // Tools are keyed by tool number times an embedded multiplier plus the corrector; for
            // example, tool 3 with corrector 2 and multiplier m gives key 3m + 2.
            var position = (channelData.ActiveTool.Number * EmbeddedDataReader.GetInt(86672)) + channelData.ActiveTool.Corrector;
            // Both defaults come from embedded data; xline changes only when the tool exists and
            // has a geometry whose name equals the TuningModeTorned resource.
            Double xline = EmbeddedDataReader.GetDouble(86676);
            Double zline = EmbeddedDataReader.GetDouble(86684);
            var tools = _InterpretationData.Machine.Tools;
            if (tools.ContainsKey(position))
            {
                var geo = tools[position].Geometries.FirstOrDefault(c => c.Value.Name == Resources.InterpreterResources.TuningModeTorned);
                // A default pair means no matching geometry was found, so xline keeps its embedded
                // default.
                if (!geo.Equals(default(System.Collections.Generic.KeyValuePair<String, GeometryValues>)))
                {
                    xline = geo.Value.Length;
                }

                // The Z origin is shifted only when xline is below an embedded threshold; the
                // shift is an axis position plus the absolute length times an embedded factor, so
                // for position p, length -4 and factor f it is p + 4f.
                if (xline < EmbeddedDataReader.GetDouble(86692))
                {
                    zline = _InterpretationData.GetUndistinctAxisPosition(EmbeddedDataReader.GetInt(86700), EmbeddedDataReader.GetDouble(86704), EmbeddedDataReader.GetInt(86712) != 0, EmbeddedDataReader.GetInt(86716) != 0) + 
                        (Math.Abs(xline) * EmbeddedDataReader.GetDouble(86720));
                    _InterpretationData.ShiftOrigin(new OriginShift(EmbeddedDataReader.GetInt(86728), zline), EmbeddedDataReader.GetInt(86732) != 0);
                }
            }

            // The G55 shift is interpreted whether or not the Z shift above was applied, and only
            // its action blocks are copied into _Result.
            OriginShiftingG55 shifting = ReferenceManager.GetNewInstance<OriginShiftingG55>();
            shifting.Assign(this.Line);

            var shiftsResults = shifting.Interpret(_InterpretationData);

            foreach (var actionBlock in shiftsResults.SelectMany(cr => cr.ActionBlocks))
            {
                _Result.ActionBlocks.Add(actionBlock);
            }
        }

        /// <summary>
        /// Recalculates the z shifting.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <param name="_Result">the result of the interpretation.</param>
        protected void RecalculateZShifting(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // The shift combines three axis positions as first minus second plus third; with
            // positions 10, 4 and 1 it is 10 - 4 + 1 = 7.
            Double shift = _InterpretationData.GetUndistinctAxisPosition(EmbeddedDataReader.GetInt(86736), EmbeddedDataReader.GetDouble(86740), EmbeddedDataReader.GetInt(86748) != 0, EmbeddedDataReader.GetInt(86752) != 0) -
                _InterpretationData.GetUndistinctAxisPosition(EmbeddedDataReader.GetInt(86756), EmbeddedDataReader.GetDouble(86760), EmbeddedDataReader.GetInt(86768) != 0, EmbeddedDataReader.GetInt(86772) != 0) +
                _InterpretationData.GetUndistinctAxisPosition(EmbeddedDataReader.GetInt(86776), EmbeddedDataReader.GetDouble(86780), EmbeddedDataReader.GetInt(86788) != 0, EmbeddedDataReader.GetInt(86792) != 0);

            // The origin shift is applied to the interpretation data before the G55 function is
            // interpreted, so the G55 step runs with the new shift in place.
            _InterpretationData.ShiftOrigin(new OriginShift(EmbeddedDataReader.GetInt(86796), shift), EmbeddedDataReader.GetInt(86800) != 0);

            OriginShiftingG55 shifting = ReferenceManager.GetNewInstance<OriginShiftingG55>();
            shifting.Assign(this.Line);

            var shiftsResults = shifting.Interpret(_InterpretationData);

            // As in ShiftOrigin, only action blocks from the G55 interpretation reach _Result; its
            // errors are not copied.
            foreach (var actionBlock in shiftsResults.SelectMany(cr => cr.ActionBlocks))
            {
                _Result.ActionBlocks.Add(actionBlock);
            }
        }
    }
}
