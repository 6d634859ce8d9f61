/*
 * Turns an end-of-bar test macro call into the action blocks of a single pause. Interprete builds
 * a PauseFunctionIsoC on this function's code element, gives it a time read from embedded data,
 * runs it against the same interpretation data, and gathers its action blocks into one
 * InterpreterResult. CreateInstance is the factory path: it makes a new instance and parses a code
 * element into it, which fills the ten optional parameters declared in line order 1 to 10.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    [Function(Name = "ISOAnalyzerEndOfBarTestFunctionName", Description = "ISOAnalyzerEndOfBarTestFunctionDescription", ShortName = "ISOAnalyzerEndOfBarTestFunctionShortName")]
    public partial class EndOfBarTest : SimpleFunction
    {
        /// <summary>
        /// Every parameter starts with its description resource, so each property already holds an
        /// object before Parse runs or when an optional argument is absent.
        /// </summary>
        public EndOfBarTest()
        {
            DeburringType = new FunctionParameter<double>(InterpreterResources.DeburringTypeIsomacrosDescription);
            EndDiameter = new FunctionParameter<double>(InterpreterResources.EndDiameterIsomacrosDescription);
            FeedInOutBushZAxis = new FunctionParameter<double>(InterpreterResources.FeedInOutBushZAxisIsomacrosDescription);
            Coolant = new FunctionParameter<double>(InterpreterResources.CoolantIsomacrosDescription);
            SpindleSpeed = new FunctionParameter<double>(InterpreterResources.SpindleSpeedIsomacrosDescription);
            AfterOpeningColletDwell = new FunctionParameter<double>(InterpreterResources.AfterOpeningColletDwellIsomacrosDescription);
            BeforeClosingColletDwell = new FunctionParameter<double>(InterpreterResources.BeforeClosingColletDwellIsomacrosDescription);
            ClosingColletDwell = new FunctionParameter<double>(InterpreterResources.ClosingColletDwellIsomacrosDescription);
            DeburringAxisXValue = new FunctionParameter<double>(InterpreterResources.DeburringAxisXValueIsomacrosDescription);
            InOutBarAxisZLength = new FunctionParameter<double>(InterpreterResources.InOutBarAxisZLengthIsomacrosDescription);
        }

        /// <summary>
        /// LineOrder runs from 1 to 10 across the properties and gives the order of the parameters
        /// in a call, so the numbers must stay unique and in sequence when a parameter is added or
        /// moved.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerEndOfBarDeburringTypeName", Description = "ISOAnalyzerEndOfBarTestDeburringTypeDescription", LineOrder = 1, IsOptional = true)]
        public FunctionParameter<double> DeburringType { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestEndDiameterName", Description = "ISOAnalyzerEndOfBarTestEndDiameterDescription", LineOrder = 2, UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> EndDiameter { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestFeedInOutBushZAxisName", Description = "ISOAnalyzerEndOfBarTestFeedInOutBushZAxisDescription", LineOrder = 3, UnitType = EnumUnitType.SpindleSpeed, IsOptional = true)]
        public FunctionParameter<double> FeedInOutBushZAxis { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestCoolantName", Description = "ISOAnalyzerEndOfBarTestCoolantSwissSt26Description", LineOrder = 4, IsOptional = true)]
        public FunctionParameter<double> Coolant { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestSpindleSpeedName", Description = "ISOAnalyzerEndOfBarTestSpindleSpeedDescription", LineOrder = 5, UnitType = EnumUnitType.SpindleSpeed, IsOptional = true)]
        public FunctionParameter<double> SpindleSpeed { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestAfterOpeningColletDwellName", Description = "ISOAnalyzerEndOfBarTestAfterOpeningColletDwellDescription", LineOrder = 6, UnitType = EnumUnitType.Time, IsOptional = true)]
        public FunctionParameter<double> AfterOpeningColletDwell { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestBeforeClosingColletDwellName", Description = "ISOAnalyzerEndOfBarTestBeforeClosingColletDwellDescription", LineOrder = 7, UnitType = EnumUnitType.Time, IsOptional = true)]
        public FunctionParameter<double> BeforeClosingColletDwell { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestClosingColletDwellName", Description = "ISOAnalyzerEndOfBarTestClosingColletDwellDescription", LineOrder = 8, UnitType = EnumUnitType.Time, IsOptional = true)]
        public FunctionParameter<double> ClosingColletDwell { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestDeburringValueName", Description = "ISOAnalyzerEndOfBarTestDeburringValueDescription", LineOrder = 9, UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> DeburringAxisXValue { get; set; }

        [FunctionParameter(Name = "ISOAnalyzerEndOfBarTestInOutBarLengthName", Description = "ISOAnalyzerEndOfBarTestInOutBarLengthDescription", LineOrder = 10, UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> InOutBarAxisZLength { get; set; }

        /// <summary>
        /// The result is always a one-element sequence, and its action blocks come only from the
        /// nested pause function.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var results = new InterpreterResult();
            // Shallow is applied with the function itself and then with the interpretation data,
            // before any action block is added.
            results.Shallow(this);
            results.Shallow(_InterpretationData);
            var pauseFunction = new PauseFunctionIsoC();
            // The pause takes this macro's code element, so its action blocks point back to the
            // macro call in the source.
            pauseFunction.CodeElement = CodeElement;
            // The pause time is not read from the parsed parameters; it comes from
            // EmbeddedDataReader at key 126616, and the third constructor argument is passed as
            // null.
            pauseFunction.Time = new FunctionParameter<double>(InterpreterResources.DeburringAxisXValueIsomacrosDescription, EmbeddedDataReader.GetDouble(126616), null);
            // SelectMany flattens the action blocks of every pause result in their original order;
            // if the pause yields no results, the returned result has no action blocks.
            foreach (var action in pauseFunction.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
            {
                results.ActionBlocks.Add(action);
            }
            // Shallow with the interpretation data runs a second time, now after the pause blocks
            // have been appended.
            results.Shallow(_InterpretationData);
            var endResult = new List<InterpreterResult> { results };
            return endResult;
        }

        /// <summary>
        /// A new instance is made for each call, so parsed parameter values are never shared
        /// between two macro calls.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new EndOfBarTest();
            result.Parse(_FunctionCodeElement);
            return result;
        }
    }
}
