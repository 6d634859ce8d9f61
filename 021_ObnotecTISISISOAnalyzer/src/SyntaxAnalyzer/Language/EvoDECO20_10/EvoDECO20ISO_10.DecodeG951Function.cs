/*
 * Turns the parsed address elements of a G951 block into the fields of a PolygoningFunction. One
 * pass over the element dictionary copies each recognised label's value into its field and flags
 * that element as used. A second pass fills every field still at its type's default with
 * GetCmdValue or GetCmdValueDouble for the same label. Because of this order, a value written in
 * the block takes precedence, and the lookup is only a fallback for fields left at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Properties;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The cast below throws InvalidCastException unless _Function is a PolygoningFunction.
        /// Each dictionary key is an address label, and only the first element of its list is read,
        /// so an empty list makes First() throw InvalidOperationException. Keys that match no label
        /// are skipped, and their elements keep their IsUsed flag.
        /// </summary>
        public override void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PolygoningFunction _PolygoningFunction = (PolygoningFunction)_Function;
            foreach (var _SyntaxCodeElement in _SyntaxCodeElements)
        {
          // Each key goes into at most one branch of this else-if chain, so every label is
          // assigned once per call whatever order the dictionary enumerates in.
          if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_LABEL)
                {
                    // GetFunctionParameter is given the label and the first element's CharAddress,
                    // and its type argument decides whether the field gets an int or a double.
                    _PolygoningFunction.SubProgramCanal01Number = 
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    // Only the first element is flagged. Further elements listed under the same
                    // key are neither read nor flagged here.
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_2_LABEL)
                {
                    _PolygoningFunction.SubProgramCanal02Number =
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_3_LABEL)
                {
                    _PolygoningFunction.SubProgramCanal03Number = 
                        GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.MEASURING_DEVICE_NUMBER_LABEL)
                {
                    _PolygoningFunction.MeasuringDeviceNumber = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.MEASUREMENT_TOOL_LABEL)
                {
                    // This label is read as a double, while the MEASUREMENT_TOOL_2 label below is
                    // read as an int. The type argument must match the property it is assigned to.
                    _PolygoningFunction.MeasurementTool = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.MEASUREMENT_TOOL_2_LABEL)
                {
                    _PolygoningFunction.MeasurementTool2 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_LABEL)
                {
                    // SPINDLE_NUMBER is read as a double, while SPINDLE_NUMBER_2 and
                    // SPINDLE_NUMBER_3 are read as int.
                    _PolygoningFunction.SpindleNumber = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_2_LABEL)
                {
                    _PolygoningFunction.SpindleNumber2 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_3_LABEL)
                {
                    _PolygoningFunction.SpindleNumber3 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SyntaxCodeElement.Key == TMCISOLanguageSwissMachine4ChannelConstants.MEASURED_ANGLE_LABEL)
                {
                    // Last recognised label. MeasuredAngleNumber also has a double fallback
                    // further down.
                    _PolygoningFunction.MeasuredAngleNumber = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().CharAddress);
                    _SyntaxCodeElement.Value.First().IsUsed = true;
                }
            }
            // The fallbacks test for default(int), which is 0, so an explicit zero in the block
            // cannot be told apart from a missing address. For example, a block that sets the
            // program caller label to 0 leaves SubProgramCanal01Number at 0, so this test passes
            // and GetCmdValue replaces the zero.
            if (_PolygoningFunction.SubProgramCanal01Number.Equals(default(int)))
            {
                _PolygoningFunction.SubProgramCanal01Number = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_LABEL);
            }
            if (_PolygoningFunction.SubProgramCanal02Number.Equals(default(int)))
            {
                _PolygoningFunction.SubProgramCanal02Number = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_2_LABEL);
            }
            if (_PolygoningFunction.SubProgramCanal03Number.Equals(default(int)))
            {
                _PolygoningFunction.SubProgramCanal03Number = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.PROGRAM_CALLER_NUMBER_3_LABEL);
            }
            // For double fields the test is Equals(0.0), and Double.Equals treats 0.0 and -0.0 as
            // equal. An explicit 0.0 or -0.0 is therefore also replaced by GetCmdValueDouble.
            if (_PolygoningFunction.MeasurementTool.Equals(default(double)))
            {
                _PolygoningFunction.MeasurementTool = GetCmdValueDouble(TMCISOLanguageSwissMachine4ChannelConstants.MEASUREMENT_TOOL_LABEL);
            }
            if (_PolygoningFunction.MeasurementTool2.Equals(default(int)))
            {
                _PolygoningFunction.MeasurementTool2 = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.MEASUREMENT_TOOL_2_LABEL);
            }
            // Each fallback uses the getter that matches its field's type: GetCmdValueDouble for
            // the double fields and GetCmdValue for the int fields.
            if (_PolygoningFunction.MeasuredAngleNumber.Equals(default(double)))
            {
                _PolygoningFunction.MeasuredAngleNumber = GetCmdValueDouble(TMCISOLanguageSwissMachine4ChannelConstants.MEASURED_ANGLE_LABEL);
            }
            if (_PolygoningFunction.SpindleNumber.Equals(default(double)))
            {
                _PolygoningFunction.SpindleNumber = GetCmdValueDouble(TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_LABEL);
            }
            if (_PolygoningFunction.SpindleNumber2.Equals(default(int)))
            {
                _PolygoningFunction.SpindleNumber2 = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_2_LABEL);
            }
            if (_PolygoningFunction.SpindleNumber3.Equals(default(int)))
            {
                _PolygoningFunction.SpindleNumber3 = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.SPINDLE_NUMBER_3_LABEL);
            }
            // The fallbacks are independent of each other, so their order here, which differs from
            // the loop, does not change the result. MeasuringDeviceNumber is filled only if
            // neither the block nor an earlier step set it.
            if (_PolygoningFunction.MeasuringDeviceNumber.Equals(default(int)))
            {
                _PolygoningFunction.MeasuringDeviceNumber = GetCmdValue(TMCISOLanguageSwissMachine4ChannelConstants.MEASURING_DEVICE_NUMBER_LABEL);
            }
        }


    }
}
