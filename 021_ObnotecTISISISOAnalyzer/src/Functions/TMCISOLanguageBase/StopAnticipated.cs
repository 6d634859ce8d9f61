/*
 * Interprets a stop instruction that takes three integer parameters, the last two optional, and
 * always returns a list holding exactly one result tied to the current file line. If the
 * stop-function parameter has a value, it first builds a pause function from it and calls that
 * function's Interprete with the same interpretation data. Parsed code elements become instances
 * through CreateInstance, which copies their parameter values.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerStopAnticipatedName", Description = "ISOAnalyzerStopAnticipatedDescription", HelpIdent = "G918")]
    public partial class StopAnticipated : SimpleFunction
    {
        /// <summary>
        /// Each parameter is created with its own display text, read from string resources.
        /// </summary>
        public StopAnticipated()
        {
            this.StopAfter = new FunctionParameter<Int32>(StringResources.ReadString(4852));
            this.WithoutMaterialStop = new FunctionParameter<Int32>(StringResources.ReadString(4855));
            this.StopFunction = new FunctionParameter<Int32>(StringResources.ReadString(7801));
        }

        /// <summary>
        /// LineOrder sets each parameter's position (1 to 3), and StopAfter is the only parameter
        /// not marked optional.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerStopAnticipatedStopAfterName",
            Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G918_A_ISO.png", 
            Description = "ISOAnalyzerStopAnticipatedStopAfterDescription", LineOrder = 1)]
        public FunctionParameter<Int32> StopAfter { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerStopAnticipatedWithoutMaterialStopName",
            Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G918_B_ISO.png", 
            Description = "ISOAnalyzerStopAnticipatedWithoutMaterialStopDescription", LineOrder = 2, IsOptional = true)]
        public FunctionParameter<Int32> WithoutMaterialStop { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerStopAnticipatedStopFunctionName",
            Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G918_M_ISO.png", 
            Description = "ISOAnalyzerStopAnticipatedStopFunctionDescription", LineOrder = 3, IsOptional = true)]
        public FunctionParameter<Int32> StopFunction { get; set; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The result records this function and the current file line, and both return paths
            // hand it back.
            InterpreterResult l_Result = new InterpreterResult();
            l_Result.UsedFunction = this;
            l_Result.LineNumber = _InterpretationData.CurrentFileLine;

            // Without a StopFunction value, no pause function is built and only the base result is
            // returned.
            if (!this.StopFunction.IsDefined)
            {
                l_Result.LineNumber = _InterpretationData.CurrentFileLine;
                List<InterpreterResult> l_InterpreterResults = new List<InterpreterResult>();
                l_InterpreterResults.Add(l_Result);
                return l_InterpreterResults;
            }
            PauseFunctionIsoC l_PauseFunction = new PauseFunctionIsoC();
            // The pause function takes StopFunction as its explicit pause value, and its
            // StopLocked is linked to a number read from embedded data.
            l_PauseFunction.PauseFunctionExplicit = this.StopFunction;
            l_PauseFunction.StopLocked.LinkWithJump(EmbeddedDataReader.ReadDouble(109968));
            // Interprete is called with the same interpretation data that this call received.
            IEnumerable<InterpreterResult> l_PauseResults = l_PauseFunction.Interprete(_InterpretationData);
            l_Result.LineNumber = _InterpretationData.CurrentFileLine;
            List<InterpreterResult> l_Results = new List<InterpreterResult>();
            l_Results.Add(l_Result);
            return l_Results;
        }

        /// <summary>
        /// Each code element gets a new StopAnticipated, so parameter values copied from one
        /// element stay separate from every other instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            StopAnticipated l_Function = new StopAnticipated();
            l_Function.CopyParameters(_FunctionCodeElement);
            return l_Function;
        }
    }
}
