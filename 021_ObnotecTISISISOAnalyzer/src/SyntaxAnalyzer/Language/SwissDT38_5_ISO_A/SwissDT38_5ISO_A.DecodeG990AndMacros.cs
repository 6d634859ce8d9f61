/*
 * Decodes the G990 input-state function and several cycle and macro calls for the SwissDT38_5ISO_A
 * dialect. Each decoder first casts the generic function to the concrete type it expects. It then
 * either copies parameters from the parsed code elements, which are keyed by parameter name, or
 * hands off to a shared decoder with a fixed channel or axis constant. Every parameter element it
 * uses is marked IsDecoded so it counts as handled. Only G990 falls back to Search for values that
 * the call did not supply.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A {
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA {
        /// <summary>
        /// Fills an InputOutputStateReading in two passes: values written explicitly in the call
        /// come first, then Search supplies whatever is still null. For example, if the block
        /// carries only the personalized input management parameter, that value is registered from
        /// the call and the other four come from Search.
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext
        )
        {
            // The cast throws InvalidCastException if the caller passes any other function type.
            InputOutputStateReading oFunction = ((InputOutputStateReading)_Function);

            // Keys that match none of the five branches are skipped and stay undecoded. For a
            // matching key only the first element of its list is read and marked; any further
            // elements under the same key keep their IsDecoded state.
            foreach (var oCodeElement in _SyntaxCodeElements) {
                if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.PERSONALIZED_INPUT_MANAGEMENT) {
                    oFunction.RegisterPersonalizedManagementInput(GetFunctionParameter<int>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE) {
                    oFunction.RegisterPersonalizedPartGripInBackSpindle(GetFunctionParameter<int>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.CONVEYOR_BELT_MANAGEMENT__CHANNEL_1) {
                    oFunction.RegisterConveyorBeltManagementChannel1(GetFunctionParameter<int>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_PARAMETER) {
                    // The two piece-count parameters are parsed as double, while the three above
                    // are parsed as int.
                    oFunction.RegisterNumberOfPiecesManagedByParameter(GetFunctionParameter<double>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_INPUT) {
                    oFunction.RegisterNumberOfPiecesManagedByInput(GetFunctionParameter<double>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                }
            }
            // This fallback block must follow the loop, because the HasValue checks are what let a
            // value from the call take precedence over the Search result.
            if (!oFunction.PersonalizedManagementInput.HasValue)
                oFunction.RegisterPersonalizedManagementInput(Search<int>(DEFINITIONS.INPUT_CYCLES.PERSONALIZED_INPUT_MANAGEMENT));

            if (!oFunction.PersonalizedPartGripInBackSpindle.HasValue)
                oFunction.RegisterPersonalizedPartGripInBackSpindle(Search<int>(DEFINITIONS.INPUT_CYCLES.PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE));

            if (!oFunction.ConveyorBeltManagementChannel1.HasValue)
                oFunction.RegisterConveyorBeltManagementChannel1(Search<int>(DEFINITIONS.INPUT_CYCLES.CONVEYOR_BELT_MANAGEMENT__CHANNEL_1));

            if (!oFunction.NumberOfPiecesManagedByParameter.HasValue)
                oFunction.RegisterNumberOfPiecesManagedByParameter(Search<double>(DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_PARAMETER));

            if (!oFunction.NumberOfPiecesManagedByInput.HasValue)
                oFunction.RegisterNumberOfPiecesManagedByInput(Search<double>(DEFINITIONS.INPUT_CYCLES.NUMBER_OF_PIECES_MANAGED_BY_INPUT));
        }

        /// <summary>
        /// The channel 1 and channel 2 G940 entry points differ only in the concrete type they cast
        /// to and the channel constant they pass to the shared DecodeG940Function. The other
        /// arguments exist to keep the common decoder signature.
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeG940Function((PreparingCuttingChannel1)_Function, DEFINITIONS.EXTENDED_MACHINING_CHANNEL.CHANNEL_1);
        }

        public void DecodeG940C2Funtion(IInterpretableFunction _Function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeG940Function((PreparingCuttingChannel2)_Function, DEFINITIONS.EXTENDED_MACHINING_CHANNEL.CHANNEL_2);
        }

        /// <summary>
        /// G942 gets only a channel 2 entry point here; it casts to BarFeedAndCuttingChannel2
        /// before delegating.
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeG942Function((BarFeedAndCuttingChannel2)_Function, DEFINITIONS.EXTENDED_MACHINING_CHANNEL.CHANNEL_2);
        }

        /// <summary>
        /// The public entry point shares its name with the two-argument DecodeG915Function overload
        /// it calls, and it fixes the shift target to the Y back axis of channel 1.
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeG915Function((Functions.Shifting.CalculateShifting)_Function, DEFINITIONS.EXTENDED_GEOMETRY_AXIS_DT.YBACK_SHIFT_CHANNEL_1);
        }

        /// <summary>
        /// Unlike G990, G945 writes the decoded values into the cycle's parameter set by key, and
        /// it has no Search fallback, so any parameter missing from the call is never set on the
        /// cycle. Only the first element under each recognized key is read and marked decoded.
        /// </summary>
        void DecodeG945Cycle(IInterpretableFunction _Function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement oFunction = (G945_PP_DT_CleaningBackSpindleManagement)_Function;

            foreach (var oCodeElement in _SyntaxCodeElements) {
                if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.PERSONALIZED_INPUT_MANAGEMENT) {
                    oFunction.Cycle.SetParameter(DEFINITIONS.INPUT_CYCLES.PERSONALIZED_INPUT_MANAGEMENT,
                        GetFunctionParameter<int>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE) {
                    oFunction.Cycle.SetParameter(DEFINITIONS.INPUT_CYCLES.PERSONALIZED_PART_GRIP_IN_BACK_SPINDLE,
                        GetFunctionParameter<int>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                } else if (oCodeElement.Key == DEFINITIONS.INPUT_CYCLES.CONVEYOR_BELT_MANAGEMENT__CHANNEL_1) {
                    oFunction.Cycle.SetParameter(DEFINITIONS.INPUT_CYCLES.CONVEYOR_BELT_MANAGEMENT__CHANNEL_1,
                        GetFunctionParameter<double>(oCodeElement.Key, oCodeElement.Value.First().Value));
                    oCodeElement.Value.First().IsDecoded = true;
                }
            }
        }
    }
}
