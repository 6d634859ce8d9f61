/*
 * Interprets a subprogram call: Interprete resolves the called number, gets the subprogram's code
 * text, and runs it through a fresh tokenizer, syntax analyzer and interpreter once per requested
 * repetition. Which configured range the number falls in decides where the code comes from. In one
 * range it comes from Header.SubProgramStarts, with the lettered arguments written into variables
 * by ManageParameters. In the other it is formatted as a call text that carries those arguments as
 * source text via UsedMacros. AnalyzeLine does the nested analysis and folds nested diagnostics
 * and action blocks into the caller's result. Register values in a configured range are
 * snapshotted before the repetitions and written back after; calledSubProgramNumber and
 * repetitionCount carry state between these methods.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Tokenizer.Exceptions;

    /// <summary>
    /// Class to manage the subprogram call
    /// </summary>
    [Function(Name = "ISOAnalyzerSubProgramCallFunctionName")]
    public partial class SubProgramCall : SimpleFunction
    {
        #region Fields

        /// <summary>
        /// Number of the called subprogram
        /// </summary>
        private int calledSubProgramNumber;

        /// <summary>
        /// Number of times the subprogram is executed
        /// </summary>
        private int repetitionCount;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SubProgramCall class.
        /// </summary>
        public SubProgramCall()
        {
            // Default repetition count, read from embedded data. It is used as the loop bound in
            // Interprete whenever no RepetitionNumber argument is given, so a call without that
            // argument still runs the subprogram this many passes.
            this.repetitionCount = EmbeddedDataReader.GetInt(116376);
            // Each parameter object is created with a looked-up message text; the
            // FunctionParameter attributes on the properties below separately fix their order and
            // optionality for parsing.
            this.SubProgramNumber = new FunctionParameter<int>(StringResources.GetMessage(9614));
            this.RepetitionNumber = new FunctionParameter<int>(StringResources.GetMessage(9086));
            this.ParameterA = new FunctionParameter<double>(StringResources.GetMessage(4852));
            this.ParameterB = new FunctionParameter<double>(StringResources.GetMessage(4855));
            this.ParameterC = new FunctionParameter<double>(StringResources.GetMessage(2876));
            this.ParameterD = new FunctionParameter<double>(StringResources.GetMessage(9000));
            this.ParameterE = new FunctionParameter<double>(StringResources.GetMessage(9089));
            this.ParameterF = new FunctionParameter<double>(StringResources.GetMessage(8338));
            this.ParameterH = new FunctionParameter<double>(StringResources.GetMessage(9074));
            this.ParameterI = new FunctionParameter<double>(StringResources.GetMessage(9077));
            this.ParameterJ = new FunctionParameter<double>(StringResources.GetMessage(9080));
            this.ParameterK = new FunctionParameter<double>(StringResources.GetMessage(9083));
            this.ParameterM = new FunctionParameter<double>(StringResources.GetMessage(7801));
            this.ParameterQ = new FunctionParameter<double>(StringResources.GetMessage(9098));
            this.ParameterR = new FunctionParameter<double>(StringResources.GetMessage(9101));
            this.ParameterS = new FunctionParameter<double>(StringResources.GetMessage(9003));
            this.ParameterT = new FunctionParameter<double>(StringResources.GetMessage(1480));
            this.ParameterU = new FunctionParameter<double>(StringResources.GetMessage(8329));
            this.ParameterV = new FunctionParameter<double>(StringResources.GetMessage(8332));
            this.ParameterW = new FunctionParameter<double>(StringResources.GetMessage(8335));
            this.ParameterX = new FunctionParameter<double>(StringResources.GetMessage(2879));
            this.ParameterY = new FunctionParameter<double>(StringResources.GetMessage(2873));
            this.ParameterZ = new FunctionParameter<double>(StringResources.GetMessage(3165));
            // Initial flag value from embedded data; AnalyzeLine may overwrite it when the nested
            // subprogram contains a G920_AxesUsingBase function.
            this.G920Function = EmbeddedDataReader.GetInt(116380) != 0;
        }

        #endregion

        #region Properties

        #region Input

        /// <summary>
        /// Gets or sets a value indicating whether the called subprogram uses a G920 axes function
        /// </summary>
        public bool G920Function { get; set; }

        /// <summary>
        /// Gets or sets the subprogram number
        /// </summary>
        [FunctionParameter(LineOrder = 1, Name = "ISOAnalyzerSubProgramCallName")]
        public FunctionParameter<int> SubProgramNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of repetitions
        /// </summary>
        [FunctionParameter(LineOrder = 2, IsOptional = true, Name = "ISOAnalyzerSubProgramRepetitionNumberName")]
        public FunctionParameter<int> RepetitionNumber { get; set; }

        /// <summary>
        /// Gets or sets the A parameter
        /// </summary>
        [FunctionParameter(LineOrder = 3, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterAName")]
        public FunctionParameter<double> ParameterA { get; set; }

        /// <summary>
        /// Gets or sets the B parameter
        /// </summary>
        [FunctionParameter(LineOrder = 4, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterBName")]
        public FunctionParameter<double> ParameterB { get; set; }

        /// <summary>
        /// Gets or sets the C parameter
        /// </summary>
        [FunctionParameter(LineOrder = 5, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterCName")]
        public FunctionParameter<double> ParameterC { get; set; }

        /// <summary>
        /// Gets or sets the D parameter
        /// </summary>
        [FunctionParameter(LineOrder = 6, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterDName")]
        public FunctionParameter<double> ParameterD { get; set; }

        /// <summary>
        /// Gets or sets the E parameter
        /// </summary>
        [FunctionParameter(LineOrder = 7, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterEName")]
        public FunctionParameter<double> ParameterE { get; set; }

        /// <summary>
        /// Gets or sets the F parameter
        /// </summary>
        [FunctionParameter(LineOrder = 8, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterFName")]
        public FunctionParameter<double> ParameterF { get; set; }

        /// <summary>
        /// Gets or sets the H parameter
        /// </summary>
        [FunctionParameter(LineOrder = 9, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterHName")]
        public FunctionParameter<double> ParameterH { get; set; }

        /// <summary>
        /// Gets or sets the I parameter
        /// </summary>
        [FunctionParameter(LineOrder = 10, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterIName")]
        public FunctionParameter<double> ParameterI { get; set; }

        /// <summary>
        /// Gets or sets the J parameter
        /// </summary>
        [FunctionParameter(LineOrder = 11, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterJName")]
        public FunctionParameter<double> ParameterJ { get; set; }

        /// <summary>
        /// Gets or sets the K parameter
        /// </summary>
        [FunctionParameter(LineOrder = 12, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterKName")]
        public FunctionParameter<double> ParameterK { get; set; }

        /// <summary>
        /// Gets or sets the M parameter
        /// </summary>
        [FunctionParameter(LineOrder = 13, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterMName")]
        public FunctionParameter<double> ParameterM { get; set; }

        /// <summary>
        /// Gets or sets the Q parameter
        /// </summary>
        [FunctionParameter(LineOrder = 14, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterQName")]
        public FunctionParameter<double> ParameterQ { get; set; }

        /// <summary>
        /// Gets or sets the R parameter
        /// </summary>
        [FunctionParameter(LineOrder = 15, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterRName")]
        public FunctionParameter<double> ParameterR { get; set; }

        /// <summary>
        /// Gets or sets the S parameter
        /// </summary>
        [FunctionParameter(LineOrder = 16, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterSName")]
        public FunctionParameter<double> ParameterS { get; set; }

        /// <summary>
        /// Gets or sets the T parameter
        /// </summary>
        [FunctionParameter(LineOrder = 17, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterTName")]
        public FunctionParameter<double> ParameterT { get; set; }

        /// <summary>
        /// Gets or sets the U parameter
        /// </summary>
        [FunctionParameter(LineOrder = 18, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterUName")]
        public FunctionParameter<double> ParameterU { get; set; }

        /// <summary>
        /// Gets or sets the V parameter
        /// </summary>
        [FunctionParameter(LineOrder = 19, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterVName")]
        public FunctionParameter<double> ParameterV { get; set; }

        /// <summary>
        /// Gets or sets the W parameter
        /// </summary>
        [FunctionParameter(LineOrder = 20, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterWName")]
        public FunctionParameter<double> ParameterW { get; set; }

        /// <summary>
        /// Gets or sets the X parameter
        /// </summary>
        [FunctionParameter(LineOrder = 21, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterXName")]
        public FunctionParameter<double> ParameterX { get; set; }

        /// <summary>
        /// Gets or sets the Y parameter
        /// </summary>
        [FunctionParameter(LineOrder = 22, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterYName")]
        public FunctionParameter<double> ParameterY { get; set; }

        /// <summary>
        /// Gets or sets the Z parameter
        /// </summary>
        [FunctionParameter(LineOrder = 23, IsOptional = true, Name = "ISOAnalyzerSubProgramParameterZName")]
        public FunctionParameter<double> ParameterZ { get; set; }

        #endregion Input

        #endregion Properties

        #region Methods

        #region Interpreting

        /// <summary>
        /// Interprets the specified interpretation data.
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data.</param>
        /// <returns>
        /// Enumerator with all posible results
        /// </returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataGeneral interpretationData = _InterpretationData;

            #region Create the Interpreter Result list

            // One InterpreterResult collects everything for this call: the call itself, the CEL
            // start marker, every nested action block and every diagnostic. It is returned as the
            // only element of the list.
            InterpreterResult interpretationResult = new InterpreterResult();

            // The call is appended before the CEL marker, and the matching CEL extension happens
            // at the very end (or just before the early return), so the nested output sits between
            // the two.
            interpretationResult.InterpretationResultsAppend(this);

            // Add the cel start interpretation result
            interpretationResult.InterpretationResultsAppend(interpretationData.CEL);

            #endregion Create the Interpreter Result list

            #region Subprogram block

            // When the subprogram number is not given, only an error is recorded and
            // calledSubProgramNumber keeps whatever value it already had (zero on a fresh instance
            // from CreateInstance). The range checks below then run on that value.
            if (this.SubProgramNumber.IsArgument())
            {
                // Get the subprogram number
                this.calledSubProgramNumber = this.GetFunctionParameterValue<int>(this.SubProgramNumber, interpretationData, interpretationResult);
            }
            else
            {
                // Get the error
                List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                // Built with a null parameter string because this message takes no arguments; the
                // source is set to this call's code element so the error points at the call.
                InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(13587), null);
                interpreterResultError.SetSource(this.FunctionCodeElement);
                listInterpreterResultErrors.Add(interpreterResultError);
            }

            // A number strictly between these two configured bounds is reported as an error with
            // the number as parameter. Processing does not stop here; the number still goes
            // through the range checks below.
            if (this.calledSubProgramNumber > EmbeddedDataReader.GetInt(116100) && this.calledSubProgramNumber < EmbeddedDataReader.GetInt(116104))
            {
                var listErrorParams = new List<object>();
                listErrorParams.Add(this.calledSubProgramNumber);
                List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(12915), InterpreterException.ConvertParametersToString(listErrorParams));
                interpreterResultError.SetSource(this.FunctionCodeElement);
                listInterpreterResultErrors.Add(interpreterResultError);
            }

            // First branch: a half-open range [lower, upper) of numbers whose code is looked up in
            // the header's stored subprogram starts. Numbers outside it fall through to the
            // open-ended branch further down, which needs the number to reach another configured
            // bound.
            if (this.calledSubProgramNumber >= EmbeddedDataReader.GetInt(116108) && this.calledSubProgramNumber < EmbeddedDataReader.GetInt(116112))
            {
                // Outside ISO-code interpretation, a number whose remainder by the configured
                // divisor is zero is rejected. The error is recorded, the CEL end is appended so
                // the result stays balanced, and the method returns without running anything.
                if (!interpretationData.Header.InterpretingISOCode && this.calledSubProgramNumber % EmbeddedDataReader.GetInt(116116) == 0)
                {
                    var codeReferenceParams = new List<object>();
                    codeReferenceParams.Add(this.calledSubProgramNumber);
                    List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                    InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23770), InterpreterException.ConvertParametersToString(codeReferenceParams));
                    interpreterResultError.SetSource(this.FunctionCodeElement);
                    listInterpreterResultErrors.Add(interpreterResultError);
                    // Same closing step as at the end of the method; without it the early result
                    // would have a CEL start but no matching end.
                    interpretationResult.InterpretationResultsExtend(interpretationData.CEL);
                    return new List<InterpreterResult> { interpretationResult };
                }

                // ContainsKey guards the indexer below, which would throw for an unknown number.
                // An unknown number becomes a warning in ISO-code mode and an error otherwise (the
                // two else branches at the end).
                if (interpretationData.Header.SubProgramStarts.ContainsKey(this.calledSubProgramNumber))
                {
                    // Each number maps to entries pairing a channel (Item1) with code text
                    // (Item2); only the entry for the current subprogram channel is used.
                    // FirstOrDefault yields null if the number exists but not for this channel,
                    // which leads to the warning or error branches.
                    Tuple<int, string> subProgramStart = interpretationData.Header.SubProgramStarts[this.calledSubProgramNumber].FirstOrDefault(it => it.Item1 == interpretationData.SubProgramChannel);
                    if (subProgramStart != null)
                    {
                        // Save the registers
                        var saveVariables = new Dictionary<int, VariableValue>();
                        // The channel whose Variables are snapshotted and restored; it is also
                        // where the usable axes for the code header are read.
                        InterpretationDataChannel registerChannel = interpretationData.RegisterChannels[interpretationData.SubProgramChannel];
                        // Walks register indices from a configured start, below a configured end,
                        // by a configured step. Only indices already present in Variables are
                        // saved, so a register first created during the subprogram is not in the
                        // snapshot and keeps its value after the restore.
                        for (int register = EmbeddedDataReader.GetInt(116120); register < EmbeddedDataReader.GetInt(116128); register += EmbeddedDataReader.GetInt(116124))
                        {
                            if (registerChannel.Variables.ContainsKey(register))
                            {
                                VariableValue registerSave = registerChannel.Variables[register];
                                saveVariables.Add(register, registerSave);
                            }
                        }

                        // Runs after the snapshot, so parameter values written into any saved
                        // register are overwritten again by the restore below. It also sets
                        // repetitionCount, which the loop further down depends on.
                        this.ManageParameters(interpretationData, interpretationResult);

                        // The header stays empty in ISO-code mode; otherwise it is a prefix
                        // message, the names of all usable axes in dictionary order, the channel
                        // name when the configured axis key is present, and a closing message.
                        string codeHeader = string.Empty;
                        if (!interpretationData.Header.InterpretingISOCode)
                        {
                            codeHeader = StringResources.GetMessage(23863);
                            string channelName = string.Empty;
                            // channelName is filled only when an axis whose key, cast to int,
                            // equals the configured value is among the usable axes; otherwise the
                            // header carries an empty channel name.
                            foreach (var axis in registerChannel.UsableAxes)
                            {
                                codeHeader = string.Concat(codeHeader, axis.Value.Item2.Name);
                                if ((int)axis.Key == EmbeddedDataReader.GetInt(116132))
                                {
                                    channelName = interpretationData.Machine.Channels[interpretationData.SubProgramChannel].Name;
                                }
                            }

                            codeHeader = string.Concat(codeHeader, channelName, StringResources.GetMessage(991));
                        }

                        // The step wraps the subprogram text so it can be tokenized like any
                        // program step; its first and last line come from embedded data, not from
                        // the stored code.
                        ISOSynchroStep subProgramStep = new ISOSynchroStep();
                        subProgramStep.FirstLine = EmbeddedDataReader.GetInt(116136);
                        subProgramStep.LastLine = EmbeddedDataReader.GetInt(116140);
                        subProgramStep.Channel = interpretationData.SubProgramChannel;
                        // Prepends the header (empty in ISO-code mode) to the stored code text of
                        // the entry found for this channel.
                        subProgramStep.ISOCode = string.Concat(codeHeader, subProgramStart.Item2);

                        // Interpret the subprogram as many times as requested
                        for (int i = EmbeddedDataReader.GetInt(116144); i < this.repetitionCount; i += EmbeddedDataReader.GetInt(116148))
                        {
                            // Each pass re-tokenizes and re-interprets the same step, so the
                            // action blocks of every pass are appended to the result. Variable
                            // changes from one pass are visible to the next because
                            // interpretationData is shared. The loop starts, stops and steps by
                            // configured values and is bounded by repetitionCount.
                            this.AnalyzeLine(interpretationData, interpretationResult, subProgramStep);
                        }

                        // Restore registers
                        foreach (var item in saveVariables)
                        {
                            // Writes back only the snapshotted keys, replacing whatever the
                            // subprogram and ManageParameters left in them.
                            registerChannel.Variables[item.Key] = item.Value;
                        }
                    }
                    else if (interpretationData.Header.InterpretingISOCode)
                    {
                        // Number known but not defined for this channel: in ISO-code mode this is
                        // only a warning with the number as parameter, and nothing is interpreted.
                        var listErrorParams = new List<object>();
                        listErrorParams.Add(this.calledSubProgramNumber);
                        List<InterpreterException> listInterpreterResultWarnings = interpretationResult.Warnings;
                        InterpreterException interpreterResultWarning = new InterpreterException(StringResources.GetMessage(23872), InterpreterException.ConvertParametersToString(listErrorParams));
                        interpreterResultWarning.SetSource(this.FunctionCodeElement);
                        listInterpreterResultWarnings.Add(interpreterResultWarning);
                    }
                    else
                    {
                        // Same message as the warning above, recorded as an error when not
                        // interpreting ISO code.
                        var listErrorParams = new List<object>();
                        listErrorParams.Add(this.calledSubProgramNumber);
                        List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                        InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23872), InterpreterException.ConvertParametersToString(listErrorParams));
                        interpreterResultError.SetSource(this.FunctionCodeElement);
                        listInterpreterResultErrors.Add(interpreterResultError);
                    }
                }
                else if (interpretationData.Header.InterpretingISOCode)
                {
                    // Number not in the header at all: a warning in ISO-code mode, with the same
                    // message as the channel-mismatch case.
                    var listErrorParams = new List<object>();
                    listErrorParams.Add(this.calledSubProgramNumber);
                    List<InterpreterException> listInterpreterResultWarnings = interpretationResult.Warnings;
                    InterpreterException interpreterResultWarning = new InterpreterException(StringResources.GetMessage(23872), InterpreterException.ConvertParametersToString(listErrorParams));
                    interpreterResultWarning.SetSource(this.FunctionCodeElement);
                    listInterpreterResultWarnings.Add(interpreterResultWarning);
                }
                else
                {
                    // Error counterpart of the warning above outside ISO-code mode; nothing is
                    // interpreted, but the CEL end is still appended after the branches.
                    var listErrorParams = new List<object>();
                    listErrorParams.Add(this.calledSubProgramNumber);
                    List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                    InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23872), InterpreterException.ConvertParametersToString(listErrorParams));
                    interpreterResultError.SetSource(this.FunctionCodeElement);
                    listInterpreterResultErrors.Add(interpreterResultError);
                }
            }
            else if (this.calledSubProgramNumber >= EmbeddedDataReader.GetInt(116152))
            {
                // Save the registers
                var saveVariables = new Dictionary<int, VariableValue>();
                // Second branch: same snapshot rule as the first branch, using its own configured
                // start, end and step. ManageParameters is not called here, so the lettered
                // arguments are not written to variables.
                InterpretationDataChannel registerChannel = interpretationData.RegisterChannels[interpretationData.SubProgramChannel];
                for (int register = EmbeddedDataReader.GetInt(116156); register < EmbeddedDataReader.GetInt(116164); register += EmbeddedDataReader.GetInt(116160))
                {
                    if (registerChannel.Variables.ContainsKey(register))
                    {
                        VariableValue registerSave = registerChannel.Variables[register];
                        saveVariables.Add(register, registerSave);
                    }
                }

                // Same header construction as in the first branch, again skipped in ISO-code mode.
                string codeHeader = string.Empty;
                if (!interpretationData.Header.InterpretingISOCode)
                {
                    codeHeader = StringResources.GetMessage(23863);
                    string channelName = string.Empty;
                    foreach (var axis in registerChannel.UsableAxes)
                    {
                        codeHeader = string.Concat(codeHeader, axis.Value.Item2.Name);
                        if ((int)axis.Key == EmbeddedDataReader.GetInt(116168))
                        {
                            channelName = interpretationData.Machine.Channels[interpretationData.SubProgramChannel].Name;
                        }
                    }

                    codeHeader = string.Concat(codeHeader, channelName, StringResources.GetMessage(991));
                }

                // In this branch repetitionCount is read here directly, since ManageParameters is
                // not called; without an argument the constructor default stays.
                if (this.RepetitionNumber.IsArgument())
                {
                    this.repetitionCount = this.GetFunctionParameterValue<int>(this.RepetitionNumber, interpretationData, interpretationResult);
                }

                // The call text is a formatted message filled with the called number minus a
                // configured offset, followed by the text of every given lettered argument from
                // UsedMacros. The nested interpreter receives the arguments as source text, not as
                // preset variables.
                string subProgramCode = string.Concat(codeHeader, string.Format(StringResources.GetMessage(23977), this.calledSubProgramNumber - EmbeddedDataReader.GetInt(116172)), this.UsedMacros());

                // The step carries the generated call text instead of stored subprogram code; its
                // lines and channel are set as in the first branch.
                ISOSynchroStep subProgramStep = new ISOSynchroStep();
                subProgramStep.FirstLine = EmbeddedDataReader.GetInt(116176);
                subProgramStep.LastLine = EmbeddedDataReader.GetInt(116180);
                subProgramStep.Channel = interpretationData.SubProgramChannel;
                subProgramStep.ISOCode = subProgramCode;

                // Interpret the subprogram as many times as requested
                for (int i = EmbeddedDataReader.GetInt(116184); i < this.repetitionCount; i += EmbeddedDataReader.GetInt(116188))
                {
                    // Same repetition rule as in the first branch, with its own configured start
                    // and step.
                    this.AnalyzeLine(interpretationData, interpretationResult, subProgramStep);
                }

                // Restore registers
                foreach (var item in saveVariables)
                {
                    // Restores the snapshot; keys absent before the call are left as the
                    // subprogram wrote them.
                    registerChannel.Variables[item.Key] = item.Value;
                }
            }

            // Add the cel end interpretation result
            interpretationResult.InterpretationResultsExtend(interpretationData.CEL);

            #endregion Subprogram block

            // A single result is always returned, whether the call ran, failed or matched neither
            // range.
            return new List<InterpreterResult> { interpretationResult };
        }

        /// <summary>
        /// Tokenizes, analyzes and interprets the code of the called subprogram.
        /// </summary>
        /// <param name="interpretationData">Data to interpret</param>
        /// <param name="interpretationResult">Interpretation result receiving the errors and action blocks</param>
        /// <param name="subProgramStep">Step holding the subprogram code</param>
        private void AnalyzeLine(InterpretationDataGeneral interpretationData, InterpreterResult interpretationResult, ISOSynchroStep subProgramStep)
        {
            // The offset added to every nested diagnostic's reported line. It is replaced by a
            // second configured value when not interpreting ISO code, the same condition under
            // which Interprete prepends a header to the step's code.
            int lineOffset = EmbeddedDataReader.GetInt(116192);
            if (!interpretationData.Header.InterpretingISOCode)
            {
                lineOffset = EmbeddedDataReader.GetInt(116196);
            }

            // A new tokenizer per call, so the Errors and Warnings read below belong only to this
            // pass.
            var tokenizer = new Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer(interpretationData.Configuration);
            IEnumerable<Block> blocks = tokenizer.Tokenize(subProgramStep);

            foreach (TokenizerException tokenizerError in tokenizer.Errors)
            {
                var errorParams = new List<object>();
                errorParams.Add(tokenizerError.SourceCodeElement.LineNumber + lineOffset);
                errorParams.Add(this.calledSubProgramNumber);
                List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                interpreterResultError.SetSource(this.FunctionCodeElement);
                listInterpreterResultErrors.Add(interpreterResultError);
                List<InterpreterException> listSourceErrors = interpretationResult.UnknownSemanticError;
                InterpreterException sourceError = new InterpreterException(tokenizerError.MessageKey, tokenizerError.MessageParameters);
                sourceError.SetSource(this.FunctionCodeElement);
                listSourceErrors.Add(sourceError);
            }

            // Warnings get the same two-entry treatment but go to the Warnings list, so they never
            // count as errors for the caller.
            foreach (TokenizerException tokenizerWarning in tokenizer.Warnings)
            {
                var errorParams = new List<object>();
                errorParams.Add(tokenizerWarning.SourceCodeElement.LineNumber + lineOffset);
                errorParams.Add(this.calledSubProgramNumber);
                List<InterpreterException> listInterpreterResultWarnings = interpretationResult.Warnings;
                InterpreterException interpreterResultWarning = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                interpreterResultWarning.SetSource(this.FunctionCodeElement);
                listInterpreterResultWarnings.Add(interpreterResultWarning);
                List<InterpreterException> listSourceWarnings = interpretationResult.Warnings;
                InterpreterException sourceWarning = new InterpreterException(tokenizerWarning.MessageKey, tokenizerWarning.MessageParameters);
                sourceWarning.SetSource(this.FunctionCodeElement);
                listSourceWarnings.Add(sourceWarning);
            }

            // Context for the nested run: the subprogram channel and the current ISO-code mode.
            // The same instance is passed to both the syntax analyzer and the interpreter.
            ProgramContext programContext = new ProgramContext();
            programContext.Channel = interpretationData.SubProgramChannel;
            programContext.InterpretingISOCode = interpretationData.Header.InterpretingISOCode;

            // Built against the caller's machine, variable table and configuration, so the nested
            // code is parsed with the same definitions as the calling program.
            var syntaxAnalyzer = new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.SyntaxAnalyzer(interpretationData.Machine, interpretationData.Header.VariableTable, interpretationData.Configuration);
            // ToList runs the analysis to completion before syntaxAnalyzer.Errors and Warnings are
            // read below, and gives a count for the emptiness check.
            List<IInterpretableFunction> functions = syntaxAnalyzer.Analyze(blocks, programContext).ToList();

            // Syntax errors are wrapped exactly like tokenizer errors: a wrapper with shifted line
            // and number, then the original message.
            foreach (SyntaxException syntaxError in syntaxAnalyzer.Errors)
            {
                var errorParams = new List<object>();
                errorParams.Add(syntaxError.SourceCodeElement.LineNumber + lineOffset);
                errorParams.Add(this.calledSubProgramNumber);
                List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                interpreterResultError.SetSource(this.FunctionCodeElement);
                listInterpreterResultErrors.Add(interpreterResultError);
                List<InterpreterException> listSourceErrors = interpretationResult.UnknownSemanticError;
                InterpreterException sourceError = new InterpreterException(syntaxError.MessageKey, syntaxError.MessageParameters);
                sourceError.SetSource(this.FunctionCodeElement);
                listSourceErrors.Add(sourceError);
            }

            // Syntax warnings are wrapped in the same way and stay warnings.
            foreach (SyntaxException syntaxWarning in syntaxAnalyzer.Warnings)
            {
                var errorParams = new List<object>();
                errorParams.Add(syntaxWarning.SourceCodeElement.LineNumber + lineOffset);
                errorParams.Add(this.calledSubProgramNumber);
                List<InterpreterException> listInterpreterResultWarnings = interpretationResult.Warnings;
                InterpreterException interpreterResultWarning = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                interpreterResultWarning.SetSource(this.FunctionCodeElement);
                listInterpreterResultWarnings.Add(interpreterResultWarning);
                List<InterpreterException> listSourceWarnings = interpretationResult.Warnings;
                InterpreterException sourceWarning = new InterpreterException(syntaxWarning.MessageKey, syntaxWarning.MessageParameters);
                sourceWarning.SetSource(this.FunctionCodeElement);
                listSourceWarnings.Add(sourceWarning);
            }

            // Interpretation only happens when the function count exceeds the configured
            // threshold; otherwise only the tokenizer and syntax diagnostics above reach the
            // result.
            if (functions.Count > EmbeddedDataReader.GetInt(116200))
            {
                // A fresh interpreter shares the caller's interpretationData, so variable and
                // state changes made by the subprogram remain after it returns.
                var interpreter = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Interpreter(interpretationData, interpretationData.Configuration);
                VariableSettings variableSettings = new VariableSettings();
                variableSettings.ProgramVariables = interpretationData.Variables;
                variableSettings.MachineVariables = interpretationData.Machine.Variables;
                // The shared variable table is re-initialized with the program and machine
                // variables before each nested run.
                interpretationData.Header.VariableTable.Initialize(variableSettings, interpretationData.Configuration.Options);

                // Sets G920Function to a configured value when any parsed function is a
                // G920_AxesUsingBase; if none is present the flag keeps its previous value,
                // including one set by an earlier pass.
                if (functions.Any(it => it is G920_AxesUsingBase))
                {
                    this.G920Function = EmbeddedDataReader.GetInt(116204) != 0;
                }

                // Materialized once because the results are walked twice, first for action blocks
                // and then for diagnostics.
                List<InterpreterResult> subProgramResults = new List<InterpreterResult>(interpreter.Interprete(functions, programContext, variableSettings));

                // The actions of the subprogram belong to the calling function
                foreach (ActionBlock actionBlock in subProgramResults.SelectMany(it => it.ActionBlocks))
                {
                    foreach (MachineAction machineAction in actionBlock.MachineActions)
                    {
                        // Each machine action is reassigned in place to this call's code element
                        // and function name, so the subprogram's motion is attributed to the
                        // calling line.
                        machineAction.Origin.CodeElement = this.FunctionCodeElement;
                        machineAction.Origin.Function = this.FunctionName;
                    }

                    // Action blocks are appended in the order the nested interpreter produced
                    // them; with several repetitions each pass adds its own blocks after the
                    // previous ones.
                    interpretationResult.ActionBlocks.Add(actionBlock);
                }

                // Diagnostics from interpretation are wrapped like tokenizer and syntax
                // diagnostics, using the same line offset and subprogram number.
                foreach (InterpreterResult subProgramResult in subProgramResults)
                {
                    foreach (InterpreterException resultError in subProgramResult.UnknownSemanticError)
                    {
                        var errorParams = new List<object>();
                        errorParams.Add(resultError.SourceCodeElement.LineNumber + lineOffset);
                        errorParams.Add(this.calledSubProgramNumber);
                        List<InterpreterException> listInterpreterResultErrors = interpretationResult.UnknownSemanticError;
                        InterpreterException interpreterResultError = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                        interpreterResultError.SetSource(this.FunctionCodeElement);
                        listInterpreterResultErrors.Add(interpreterResultError);
                        List<InterpreterException> listSourceErrors = interpretationResult.UnknownSemanticError;
                        InterpreterException sourceError = new InterpreterException(resultError.MessageKey, resultError.MessageParameters);
                        sourceError.SetSource(this.FunctionCodeElement);
                        listSourceErrors.Add(sourceError);
                    }

                    // Interpretation warnings remain warnings on the caller's result.
                    foreach (InterpreterException resultWarning in subProgramResult.Warnings)
                    {
                        var errorParams = new List<object>();
                        errorParams.Add(resultWarning.SourceCodeElement.LineNumber + lineOffset);
                        errorParams.Add(this.calledSubProgramNumber);
                        List<InterpreterException> listInterpreterResultWarnings = interpretationResult.Warnings;
                        InterpreterException interpreterResultWarning = new InterpreterException(StringResources.GetMessage(23986), InterpreterException.ConvertParametersToString(errorParams));
                        interpreterResultWarning.SetSource(this.FunctionCodeElement);
                        listInterpreterResultWarnings.Add(interpreterResultWarning);
                        List<InterpreterException> listSourceWarnings = interpretationResult.Warnings;
                        InterpreterException sourceWarning = new InterpreterException(resultWarning.MessageKey, resultWarning.MessageParameters);
                        sourceWarning.SetSource(this.FunctionCodeElement);
                        listSourceWarnings.Add(sourceWarning);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text of the macro parameters given to the call.
        /// </summary>
        /// <returns>The used macros</returns>
        private string UsedMacros()
        {
            // Builds the argument text appended to the generated call in Interprete's second
            // branch.
            StringBuilder stringBuilder = new StringBuilder();

            // Fixed order A, B, C, D, E, F, H, I, J, K, M, Q, R, S, T, U, V, W, X, Y, Z; the
            // output text follows this order, whatever order the arguments were written in.
            FunctionParameter<double>[] parameters =
            {
                this.ParameterA, this.ParameterB, this.ParameterC, this.ParameterD, this.ParameterE, this.ParameterF, this.ParameterH,
                this.ParameterI, this.ParameterJ, this.ParameterK, this.ParameterM, this.ParameterQ, this.ParameterR, this.ParameterS,
                this.ParameterT, this.ParameterU, this.ParameterV, this.ParameterW, this.ParameterX, this.ParameterY, this.ParameterZ
            };

            foreach (FunctionParameter<double> parameter in parameters)
            {
                // Parameters that were not given add nothing, so a call without lettered arguments
                // yields an empty string.
                if (parameter.IsArgument())
                {
                    CodeElement codeElement = parameter.SourceCodeElement;
                    // Each given argument adds a separator message plus its source element's text.
                    // If SourceCodeElement is null, the null-conditional yields null, which
                    // string.Concat treats as empty, so only the separator is added.
                    stringBuilder.Append(string.Concat(StringResources.GetMessage(15880), codeElement?.ToString()));
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Manages the parameters.
        /// </summary>
        /// <param name="interpretationData">Data to interpret</param>
        /// <param name="interpretationResult">Interpretation data</param>
        private void ManageParameters(InterpretationDataGeneral interpretationData, InterpreterResult interpretationResult)
        {
            // Reads the repetition count first, before any variable is written, so it is evaluated
            // without the lettered values below.
            if (this.RepetitionNumber.IsArgument())
            {
                this.repetitionCount = this.GetFunctionParameterValue<int>(this.RepetitionNumber, interpretationData, interpretationResult);
            }

            // Each given lettered parameter is evaluated to a double and written as a
            // VariableValue under a configured variable index, with a configured flag as second
            // argument to SetVariableValue. Parameters not given leave their variables untouched.
            if (this.ParameterA.IsArgument())
            {
                // GetFunctionParameterValue receives interpretationResult, so evaluation problems
                // are recorded on the caller's result rather than aborting the call.
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116208), this.GetFunctionParameterValue<double>(this.ParameterA, interpretationData, interpretationResult));
                // The write goes straight into interpretationData, which the nested interpreter in
                // AnalyzeLine later reads.
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116212) != 0);
            }

            if (this.ParameterB.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116216), this.GetFunctionParameterValue<double>(this.ParameterB, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116220) != 0);
            }

            if (this.ParameterC.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116224), this.GetFunctionParameterValue<double>(this.ParameterC, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116228) != 0);
            }

            if (this.ParameterD.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116232), this.GetFunctionParameterValue<double>(this.ParameterD, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116236) != 0);
            }

            if (this.ParameterE.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116240), this.GetFunctionParameterValue<double>(this.ParameterE, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116244) != 0);
            }

            if (this.ParameterF.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116248), this.GetFunctionParameterValue<double>(this.ParameterF, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116252) != 0);
            }

            if (this.ParameterH.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116256), this.GetFunctionParameterValue<double>(this.ParameterH, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116260) != 0);
            }

            if (this.ParameterI.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116264), this.GetFunctionParameterValue<double>(this.ParameterI, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116268) != 0);
            }

            if (this.ParameterJ.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116272), this.GetFunctionParameterValue<double>(this.ParameterJ, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116276) != 0);
            }

            if (this.ParameterK.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116280), this.GetFunctionParameterValue<double>(this.ParameterK, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116284) != 0);
            }

            if (this.ParameterM.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116288), this.GetFunctionParameterValue<double>(this.ParameterM, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116292) != 0);
            }

            if (this.ParameterQ.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116296), this.GetFunctionParameterValue<double>(this.ParameterQ, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116300) != 0);
            }

            if (this.ParameterR.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116304), this.GetFunctionParameterValue<double>(this.ParameterR, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116308) != 0);
            }

            if (this.ParameterS.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116312), this.GetFunctionParameterValue<double>(this.ParameterS, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116316) != 0);
            }

            if (this.ParameterT.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116320), this.GetFunctionParameterValue<double>(this.ParameterT, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116324) != 0);
            }

            if (this.ParameterU.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116328), this.GetFunctionParameterValue<double>(this.ParameterU, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116332) != 0);
            }

            if (this.ParameterV.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116336), this.GetFunctionParameterValue<double>(this.ParameterV, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116340) != 0);
            }

            if (this.ParameterW.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116344), this.GetFunctionParameterValue<double>(this.ParameterW, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116348) != 0);
            }

            if (this.ParameterX.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116352), this.GetFunctionParameterValue<double>(this.ParameterX, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116356) != 0);
            }

            if (this.ParameterY.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116360), this.GetFunctionParameterValue<double>(this.ParameterY, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116364) != 0);
            }

            // Z is handled last; each value is written before the next parameter is evaluated, so
            // a later parameter expression is evaluated after the earlier writes.
            if (this.ParameterZ.IsArgument())
            {
                VariableValue parameterValue = new VariableValue(EmbeddedDataReader.GetInt(116368), this.GetFunctionParameterValue<double>(this.ParameterZ, interpretationData, interpretationResult));
                interpretationData.SetVariableValue(parameterValue, EmbeddedDataReader.GetInt(116372) != 0);
            }
        }
        #endregion Interpreting

        /// <summary>
        /// Creates a fresh instance per code element, so calledSubProgramNumber, repetitionCount
        /// and G920Function start from the constructor defaults rather than from a previous call.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SubProgramCall instance = new SubProgramCall();
            // Binds the new instance to its code element before it is returned for interpretation.
            instance.SetSource(_FunctionCodeElement);
            return instance;
        }

        #endregion Methods
    }
}
