/*
 * Decodes the parameters of Swiss DT32.5 ISO Type A G-functions from parsed syntax elements into
 * the function objects the analyzer interprets. Each Decode method receives a function object that
 * already exists and casts it to the concrete type for its G-code. It then fills that object in
 * one of two ways: by scanning the dictionary of sub-function keys, or by passing it with a
 * constant key to a shared helper. When scanning, only the first element of each matching key's
 * list is read, and that element is flagged IsUsed. After its scan, G990 fills absent values with
 * maximum-value sentinels; G945 does not.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    /// <summary>
    /// Clase que contiene el lenguaje de programacion ISO Type A de Swiss DT32.5, que a su vez es un
    /// lenguaje DNC.
    /// </summary>
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Casting to InputOutputStateReading throws InvalidCastException if any other function
        /// type is passed. _ProgramContext is not read.
        /// </summary>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            InputOutputStateReading ioSR = (InputOutputStateReading)_Function;
            // Keys other than the five matched below are skipped and stay unflagged. An empty list
            // under a matched key makes First() throw.
            foreach (var _subFunction in _SyntaxCodeElements)
            {
                if (_subFunction.Key == FunctionStringConstants.FunctionBarFeedWaitingPosition)
                {
                    // Only the first element is parsed; later elements under the same key are
                    // neither read nor marked as used.
                    ioSR.BarFeedWaitingPosition = GetFunctionParameter<int>(_subFunction.Key, _subFunction.Value.First().Value);
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionBarFeedPusherBackPosition)
                {
                    ioSR.BarFeedPusherBackPosition = GetFunctionParameter<int>(_subFunction.Key, _subFunction.Value.First().Value);
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionSpindlePositionForLiveToolTool1)
                {
                    ioSR.SpindlePositionForLiveToolTool1 = GetFunctionParameter<int>(_subFunction.Key, _subFunction.Value.First().Value);
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionMachiningPositionForTool1OnCx3)
                {
                    // The two Cx3 machining positions are parsed as double, while the three
                    // preceding positions are parsed as int.
                    ioSR.MachiningPositionForTool1OnCx3 = GetFunctionParameter<double>(_subFunction.Key, _subFunction.Value.First().Value);
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionMachiningPositionForTool2OnCx3)
                {
                    ioSR.MachiningPositionForTool2OnCx3 = GetFunctionParameter<double>(_subFunction.Key, _subFunction.Value.First().Value);
                    _subFunction.Value.First().IsUsed = true;
                }
            }

            // Each int position reported absent gets ushort.MaxValue (65535) as a sentinel instead
            // of keeping its default. For example, a block with only BarFeedWaitingPosition=5 ends
            // with 5 in that property and 65535 in the other two int properties.
            if (!ioSR.HasBarFeedWaitingPosition()) ioSR.BarFeedWaitingPosition = ushort.MaxValue;
            if (!ioSR.HasBarFeedPusherBackPosition()) ioSR.BarFeedPusherBackPosition = ushort.MaxValue;
            if (!ioSR.HasSpindlePositionForLiveToolTool1()) ioSR.SpindlePositionForLiveToolTool1 = ushort.MaxValue;
            // Each double position reported absent gets Double.MaxValue as its sentinel.
            if (!ioSR.HasMachiningPositionForTool1OnCx3()) ioSR.MachiningPositionForTool1OnCx3 = Double.MaxValue;
            if (!ioSR.HasMachiningPositionForTool2OnCx3()) ioSR.MachiningPositionForTool2OnCx3 = Double.MaxValue;
        }

        /// <summary>
        /// Only the cast function and the FunctionClampingChechSupport key reach the helper; the
        /// element dictionary and context are not passed on.
        /// </summary>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            SetPreparingCuttingChannel1Values((PreparingCuttingChannel1)_Function, FunctionStringConstants.FunctionClampingChechSupport);
        }

        public void DecodeG940C2Funtion(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            SetPreparingCuttingChannel2Values((PreparingCuttingChannel2)_Function, FunctionStringConstants.FunctionClampingChechSupport);
        }

        /// <summary>
        /// Same pattern as G940 but for bar feed and cutting on channel 2, again with the
        /// clamping-check key.
        /// </summary>
        public void DecodeG942C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            SetBarFeedAndCuttingChannel2Values((BarFeedAndCuttingChannel2)_Function, FunctionStringConstants.FunctionClampingChechSupport);
        }

        /// <summary>
        /// Shifting values are computed by the shared helper, keyed on FunctionWorkinChucking.
        /// </summary>
        public void DecodeG915Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            CalculateShiftingValues((CalculateShifting)_Function, FunctionStringConstants.FunctionWorkinChucking);
        }

        /// <summary>
        /// Unlike G990, this decoder leaves properties untouched when their key is missing, so no
        /// sentinel values are written.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement cbsm = (G945_PP_DT_CleaningBackSpindleManagement)_Function;

            foreach (var _subFunction in _SyntaxCodeElements)
            {
                if (_subFunction.Key == FunctionStringConstants.FunctionBarFeedWaitingPosition)
                {
                    // The constant key doubles as the property name handed to SetPropertyValue, so
                    // each key string must match a property on
                    // G945_PP_DT_CleaningBackSpindleManagement.
                    FunctionsSetValueUtils.SetPropertyValue<G945_PP_DT_CleaningBackSpindleManagement>(cbsm, FunctionStringConstants.FunctionBarFeedWaitingPosition, GetFunctionParameter<int>(_subFunction.Key, _subFunction.Value.First().Value));
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionBarFeedPusherBackPosition)
                {
                    FunctionsSetValueUtils.SetPropertyValue<G945_PP_DT_CleaningBackSpindleManagement>(cbsm, FunctionStringConstants.FunctionBarFeedPusherBackPosition, GetFunctionParameter<int>(_subFunction.Key, _subFunction.Value.First().Value));
                    _subFunction.Value.First().IsUsed = true;
                }
                else if (_subFunction.Key == FunctionStringConstants.FunctionSpindlePositionForLiveToolTool1)
                {
                    // Here SpindlePositionForLiveToolTool1 is parsed as double, whereas G990
                    // parses the same key as int.
                    FunctionsSetValueUtils.SetPropertyValue<G945_PP_DT_CleaningBackSpindleManagement>(cbsm, FunctionStringConstants.FunctionSpindlePositionForLiveToolTool1, GetFunctionParameter<double>(_subFunction.Key, _subFunction.Value.First().Value));
                    _subFunction.Value.First().IsUsed = true;
                }
            }
        }
    }
}
