/*
 * Decodes a G990 call and four macro-call functions for this Swiss-type language into typed
 * function objects. For G990, each of five compensation values comes from a matching SPL macro
 * element in the supplied code elements if one is found, and otherwise from the stored parameter
 * of the same macro element. Each matched SPL element is re-marked as DisabledFunction after its
 * value is read. The G940 channel 1 and 2, G942 channel 2 and G915 decoders cast the function to
 * one concrete type and hand it to a macro-parameter decoder together with one fixed macro
 * element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Functions.TurboMacros;

    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {

        /// <summary>
        /// Fills three length-compensation values and two X-offset compensation values in two
        /// passes. The first pass scans the code elements. The second pass fills any value that
        /// CheckIfIsCalled still rejects.
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws if the caller passes any function type other than
            // InputOutputStateReading.
            InputOutputStateReading cycleFunction = (InputOutputStateReading)_Function;

            // Search for Cycle caller G99 element and parameters in the program context.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element in _SyntaxCodeElements)
            {
                // Only the first element of each list is tested. First() throws on an empty list,
                // so every list must hold at least one element.
                if (element.Value.First().GetEnumeratedElementCode() == ECodes.SPLFunction)
                {
                    if (element.Value.First().GetSearchedElementCode() == EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle1LengthCompensation)
                    {
                        // The dictionary key and the first element's CodeRow select which
                        // parameter is read as an int.
                        cycleFunction.SISOSeq_PreparingForMachiningP1 = GetFunctionParameter<int>(element.Key, element.Value.First().CodeRow);
                        // Re-coding the element as DisabledFunction after its value is taken
                        // changes how any later pass over the same elements sees it.
                        element.Value.First().EnumeratedElementCode = ECodes.DisabledFunction;
                    }
                    else if (element.Value.First().GetSearchedElementCode() == EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle2LengthCompensation)
                    {
                        cycleFunction.SISOSeq_PreparingForMachiningP2 = GetFunctionParameter<int>(element.Key, element.Value.First().CodeRow);
                        element.Value.First().EnumeratedElementCode = ECodes.DisabledFunction;
                    }
                    else if (element.Value.First().GetSearchedElementCode() == EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3LengthCompensation)
                    {
                        cycleFunction.SISOSeq_PreparingForMachiningP3 = GetFunctionParameter<int>(element.Key, element.Value.First().CodeRow);
                        element.Value.First().EnumeratedElementCode = ECodes.DisabledFunction;
                    }
                    else if (element.Value.First().GetSearchedElementCode() == EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle4XOffsetCompensation)
                    {
                        // The X-offset values are read as Double, not int like the three length
                        // values above.
                        cycleFunction.SISOSeq_CuttingSpindle4XOffsetCompensation = (Double)GetFunctionParameter<Double>(element.Key, element.Value.First().CodeRow);
                        element.Value.First().EnumeratedElementCode = ECodes.DisabledFunction;
                    }
                    else if (element.Value.First().GetSearchedElementCode() == EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3XOffsetCompensation)
                    {
                        cycleFunction.SISOSeq_CuttingSpindle3XOffsetCompensation = (Double)GetFunctionParameter<Double>(element.Key, element.Value.First().CodeRow);
                        element.Value.First().EnumeratedElementCode = ECodes.DisabledFunction;
                    }
                }
            }

            // A value set from a code element in the loop wins, because this fallback to the
            // stored macro parameter runs only when CheckIfIsCalled returns false.
            if (!CheckIfIsCalled(cycleFunction.SISOSeq_PreparingForMachiningP1))
                cycleFunction.SISOSeq_PreparingForMachiningP1 = GetElementParameterAsObject(EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle1LengthCompensation);
            if (!CheckIfIsCalled(cycleFunction.SISOSeq_PreparingForMachiningP2))
                cycleFunction.SISOSeq_PreparingForMachiningP2 = GetElementParameterAsObject(EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle2LengthCompensation);
            if (!CheckIfIsCalled(cycleFunction.SISOSeq_PreparingForMachiningP3))
                cycleFunction.SISOSeq_PreparingForMachiningP3 = GetElementParameterAsObject(EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3LengthCompensation);
            if (!CheckIfIsCalled(cycleFunction.SISOSeq_CuttingSpindle4XOffsetCompensation))
                cycleFunction.SISOSeq_CuttingSpindle4XOffsetCompensation = (Double)GetElementParameterAsObject(EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle4XOffsetCompensation);
            if (!CheckIfIsCalled(cycleFunction.SISOSeq_CuttingSpindle3XOffsetCompensation))
                cycleFunction.SISOSeq_CuttingSpindle3XOffsetCompensation = (Double)GetElementParameterAsObject(EEnumeratedLanguageElements.TMC_Macro_CuttingSpindle3XOffsetCompensation);
        }

        /// <summary>
        /// The function must be a PreparingCuttingChannel1, or the cast throws. The work is done by
        /// the L613 decoder for the channel 1 prepare-cutting macro.
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeL613MacroCallParametersInCuttingSpindleC1((PreparingCuttingChannel1)_Function, EEnumeratedLanguageElements.TMC_Macro_PrepareCuttingChannel1);
        }

        /// <summary>
        /// The channel 2 counterpart uses the L614 decoder and the channel 2 prepare-cutting macro.
        /// </summary>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeL614MacroCallParametersInCuttingSpindleC2((PreparingCuttingChannel2)_Function, EEnumeratedLanguageElements.TMC_Macro_PrepareCuttingChannel2);
        }

        /// <summary>
        /// The function must be a BarFeedAndCuttingChannel2. The L651 decoder reads it against the
        /// channel 2 bar-feed right-cut macro element.
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeL651MacroCallParametersInCuttingSpindleC2((BarFeedAndCuttingChannel2)_Function, EEnumeratedLanguageElements.TMC_Macro_Cal_BarFeedCuttingChannel2NoOpRightCut);
        }

        /// <summary>
        /// The function must be a CalculateShifting. It goes to the L613 shifting decoder with the
        /// channel 1 fixed-position shift macro element.
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            DecodeL613MacroCallParametersInShiftingSpindleC1((CalculateShifting)_Function, EEnumeratedLanguageElements.TMC_Macro_CalcShiftToFixedPositionChannel1);
        }
    }
}
