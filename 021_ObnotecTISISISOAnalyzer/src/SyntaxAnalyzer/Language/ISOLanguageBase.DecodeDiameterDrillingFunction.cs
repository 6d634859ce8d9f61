/*
 * Fills a DiameterGrooveCycle's parameters from parsed code elements grouped in a dictionary. Each
 * entry's first element picks a field by its leading identifier (H, Z, R, Q, P or F) and supplies
 * the value. A field is flagged as specified only when its parsed value differs from the program
 * context's missing-value sentinel. Any field whose flag ends up false is then set to that
 * sentinel, so unset values read the same either way.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        public virtual void DecodeDiameterDrillingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the caller passes a DiameterGrooveCycle.
            var function = (DiameterGrooveCycle) _Function;

            // If two entries carry the same letter, the one enumerated later overwrites the
            // earlier value and flag.
            foreach (var syntaxCodeElement in _SyntaxCodeElements)
            {
                // Only the first element of each list is read, so every list must hold at least
                // one element or indexing throws.
                var syntaxCodeElementList = syntaxCodeElement.Value;

                // The first entry of the identifier, read as an integer, is compared with the enum
                // values. Letters not listed here fall through and are ignored.
                switch ((int)syntaxCodeElementList[0].Identifier[0])
                {
                    // H feeds the X absolute position.
                    case (int) FanucCycleIdentifiers.H:
                        function.XAbsolutePosition = GetFunctionParameter<double>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.XAbsolutePositionSpecified =
                            function.XAbsolutePosition != ProgramContext.DoubleMissingValue;
                        break;
                    case (int) FanucCycleIdentifiers.Z:
                        function.ZAbsolutePosition = GetFunctionParameter<double>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.ZAbsolutePositionSpecified =
                            function.ZAbsolutePosition != ProgramContext.DoubleMissingValue;
                        break;
                    // R is stored as the incremental Z position, not the absolute one.
                    case (int) FanucCycleIdentifiers.R:
                        function.ZIncrementalPosition = GetFunctionParameter<double>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.ZIncrementalPositionSpecified =
                            function.ZIncrementalPosition != ProgramContext.DoubleMissingValue;
                        break;
                    // Q and P are parsed as integers and compared with the integer sentinel, while
                    // the other four use the double sentinel.
                    case (int) FanucCycleIdentifiers.Q:
                        function.NumberOfPecks = GetFunctionParameter<int>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.NumberOfPecksSpecified = function.NumberOfPecks != ProgramContext.IntMissingValue;
                        break;
                    case (int) FanucCycleIdentifiers.P:
                        function.PauseTime = GetFunctionParameter<int>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.PauseTimeSpecified = function.PauseTime != ProgramContext.IntMissingValue;
                        break;
                    case (int) FanucCycleIdentifiers.F:
                        function.FCFSFeedrate = GetFunctionParameter<double>(syntaxCodeElementList[0].Identifier,
                            syntaxCodeElementList.First().CompleteValue);
                        function.FCFSFeedrateSpecified =
                            function.FCFSFeedrate != ProgramContext.DoubleMissingValue;
                        break;
                }
            }

            // The loop sets flags only for letters it finds, so a flag that was already false
            // keeps its stale value. For example, with no Q entry and NumberOfPecksSpecified
            // false, NumberOfPecks becomes IntMissingValue here.
            if (function.XAbsolutePositionSpecified == false)
            {
                function.XAbsolutePosition = ProgramContext.DoubleMissingValue;
            }

            if (function.ZAbsolutePositionSpecified == false)
            {
                function.ZAbsolutePosition = ProgramContext.DoubleMissingValue;
            }

            if (function.ZIncrementalPositionSpecified == false)
            {
                function.ZIncrementalPosition = ProgramContext.DoubleMissingValue;
            }

            if (function.NumberOfPecksSpecified == false)
            {
                function.NumberOfPecks = ProgramContext.IntMissingValue;
            }

            if (function.PauseTimeSpecified == false)
            {
                function.PauseTime = ProgramContext.IntMissingValue;
            }

            if (function.FCFSFeedrateSpecified == false)
            {
                function.FCFSFeedrate = ProgramContext.DoubleMissingValue;
            }
        }
    }
}
