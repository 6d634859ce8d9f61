/*
 * Fills a Pecking cycle object from the decoded parameter codes of a G977 block, then supplies
 * defaults for whatever the block left out. A single pass over the parameter dictionary matches
 * each key against fifteen known pecking keys. For each match, it converts the first code
 * element's text into a typed value and marks that element as decoded. A second pass over the
 * fields then calls GetDefaultFunctionParameter for every field whose _IsDefined is false. The
 * method returns nothing; the caller sees the result through the same object it passed in as
 * _Function.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    using System;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
    using System.Linq;
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using System.Xml.Serialization;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
    
    public partial class SwissDT13_EISO: ISOFanucTypeA
    {
        /// <summary>
        /// _SyntaxCodeElements maps a parameter key to the code elements found for it. Only the
        /// first element of each matched list is read, so any further elements under the same key
        /// stay as they were.
        /// </summary>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast makes the writes below land on the caller's object. A function that is not
            // a Pecking makes this line throw InvalidCastException before any parameter is read.
            Pecking _Pecking = (Pecking)_Function;

            // The using block disposes the dictionary enumerator even if a conversion below
            // throws.
            using (var _SyntaxCodeElementsEnumerator = _SyntaxCodeElements.GetEnumerator())
            {
                while (_SyntaxCodeElementsEnumerator.MoveNext())
                {
                    // Keys that match none of the comparisons below are skipped silently, and
                    // their elements keep whatever IsDecoded value they already had.
                    var _CurrentFunctionCode = _SyntaxCodeElementsEnumerator.Current;

                    // The first chain covers the five peck depths, the spindle speed and the
                    // departure spindle speed. The third to fifth depth keys and the spindle speed
                    // key are read from ISOFanucTypeAParameters, while the others are read from
                    // EISOFanucTypeAParameters.
                    if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_FirstPeckDepthParameter_Key)
                    {
                        // First() throws InvalidOperationException when the key's element list is
                        // empty. The element's ToString text is what GetFunctionParameter
                        // converts, with the key passed alongside it.
                        _Pecking.FirstPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        // Marking the element as decoded happens only after the conversion
                        // returned, so a conversion that throws leaves the flag unchanged.
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_SecondPeckDepthParameter_Key)
                    {
                        _Pecking.SecondPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == ISOFanucTypeAParameters.Pecking_ThirdPeckDepthParameter_Key)
                    {
                        _Pecking.ThirdPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == ISOFanucTypeAParameters.Pecking_FourthPeckDepthParameter_Key)
                    {
                        _Pecking.FourthPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == ISOFanucTypeAParameters.Pecking_FifthPeckDepthParameter_Key)
                    {
                        _Pecking.FifthPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == ISOFanucTypeAParameters.SpindleSpeedParameter_Key)
                    {
                        // Spindle speeds are converted as int, while depths, feedrates,
                        // acceleration and the reduction peck number are converted as double.
                        _Pecking.SpindleSpeed = GetFunctionParameter<int>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_DepartureSpindleSpeedParameter_Key)
                    {
                        _Pecking.DepartureSpindleSpeed = GetFunctionParameter<int>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }

                    // This is a separate if rather than an else-if, so every entry is tested
                    // against the second chain whether or not the first chain already matched it.
                    if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_FourthPeckSpindleSpeed_key)
                    {
                        _Pecking.FourthPeckingSpindleSpeed = GetFunctionParameter<int>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_DepartureAceleration_Key)
                    {
                        _Pecking.DepartureAcelleration = GetFunctionParameter<double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_ReductionPeckNumberParameter_Key)
                    {
                        // ReductionPeckNumber is converted as double, like the depth and feedrate
                        // values, not as int.
                        _Pecking.ReductionPeckNumber = GetFunctionParameter<double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_MinimalPeckingDepthParameter_Key)
                    {
                        _Pecking.MinimalPeckingDepth = GetFunctionParameter<System.Double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_FourthPeckFeedrateParameter_Key)
                    {
                        _Pecking.FourthPeckingFeedrate = GetFunctionParameter<double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_FifthPeckSpindleSpeed_Key)
                    {
                        _Pecking.FifthPeckingSpindleSpeed = GetFunctionParameter<int>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_FifthPeckingFeedrate_Key)
                    {
                        _Pecking.FifthPeckingFeedrate = GetFunctionParameter<double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                    else if (_CurrentFunctionCode.Key == EISOFanucTypeAParameters.Pecking_LastPeckFeedrateParameter_Key)
                    {
                        // This is the last key tested. Once the enumerator is exhausted, every
                        // recognised key present in the dictionary has had its first element
                        // converted and flagged.
                        _Pecking.LastPeckingFeedrate = GetFunctionParameter<double>(_CurrentFunctionCode.Key, _CurrentFunctionCode.Value.First().ToString());
                        _CurrentFunctionCode.Value.First().IsDecoded = true;
                    }
                }
            }

            // Set default values for undefined parameters
            if (!_Pecking.FirstPeckingDepth._IsDefined) _Pecking.FirstPeckingDepth = GetDefaultFunctionParameter<System.Double>(EISOFanucTypeAParameters.Pecking_FirstPeckDepthParameter_Key);
            // The defaults must come after the loop, so that explicitly coded values are already
            // set and are not replaced. Each field is checked against the same key used to decode
            // it. Example: if the dictionary held only the first-peck-depth key with two elements,
            // the first element would be converted and flagged and the second left alone. Then,
            // provided the converted value reports _IsDefined, only the other fourteen fields
            // would take defaults here.
            if (!_Pecking.SecondPeckingDepth._IsDefined) _Pecking.SecondPeckingDepth = GetDefaultFunctionParameter<System.Double>(EISOFanucTypeAParameters.Pecking_SecondPeckDepthParameter_Key);
            if (!_Pecking.ThirdPeckingDepth._IsDefined) _Pecking.ThirdPeckingDepth = GetDefaultFunctionParameter<System.Double>(ISOFanucTypeAParameters.Pecking_ThirdPeckDepthParameter_Key);
            if (!_Pecking.FourthPeckingDepth._IsDefined) _Pecking.FourthPeckingDepth = GetDefaultFunctionParameter<System.Double>(ISOFanucTypeAParameters.Pecking_FourthPeckDepthParameter_Key);
            if (!_Pecking.FifthPeckingDepth._IsDefined) _Pecking.FifthPeckingDepth = GetDefaultFunctionParameter<System.Double>(ISOFanucTypeAParameters.Pecking_FifthPeckDepthParameter_Key);
            // The spindle speed default uses the same int type and the same key as its decoding
            // branch, so the result has the same shape whether it came from the block or from the
            // default.
            if (!_Pecking.SpindleSpeed._IsDefined) _Pecking.SpindleSpeed = GetDefaultFunctionParameter<int>(ISOFanucTypeAParameters.SpindleSpeedParameter_Key);
            if (!_Pecking.DepartureSpindleSpeed._IsDefined) _Pecking.DepartureSpindleSpeed = GetDefaultFunctionParameter<int>(EISOFanucTypeAParameters.Pecking_DepartureSpindleSpeedParameter_Key);
            if (!_Pecking.FourthPeckingSpindleSpeed._IsDefined)  _Pecking.FourthPeckingSpindleSpeed = GetDefaultFunctionParameter<int>(EISOFanucTypeAParameters.Pecking_FourthPeckSpindleSpeed_key);
            if (!_Pecking.DepartureAcelleration._IsDefined)  _Pecking.DepartureAcelleration = GetDefaultFunctionParameter<double>(EISOFanucTypeAParameters.Pecking_DepartureAceleration_Key);
            if (!_Pecking.ReductionPeckNumber._IsDefined)  _Pecking.ReductionPeckNumber = GetDefaultFunctionParameter<double>(EISOFanucTypeAParameters.Pecking_ReductionPeckNumberParameter_Key);
            if (!_Pecking.MinimalPeckingDepth._IsDefined)  _Pecking.MinimalPeckingDepth = GetDefaultFunctionParameter<System.Double>(EISOFanucTypeAParameters.Pecking_MinimalPeckingDepthParameter_Key);
            if (!_Pecking.FourthPeckingFeedrate._IsDefined)  _Pecking.FourthPeckingFeedrate = GetDefaultFunctionParameter<double>(EISOFanucTypeAParameters.Pecking_FourthPeckFeedrateParameter_Key);
            if (!_Pecking.FifthPeckingSpindleSpeed._IsDefined)  _Pecking.FifthPeckingSpindleSpeed = GetDefaultFunctionParameter<int>(EISOFanucTypeAParameters.Pecking_FifthPeckSpindleSpeed_Key);
            if (!_Pecking.FifthPeckingFeedrate._IsDefined)  _Pecking.FifthPeckingFeedrate = GetDefaultFunctionParameter<double>(EISOFanucTypeAParameters.Pecking_FifthPeckingFeedrate_Key);
            // A field keeps its default only while its _IsDefined stays false. A value from
            // GetDefaultFunctionParameter is assigned as is, even if that value itself reports
            // undefined.
            if (!_Pecking.LastPeckingFeedrate._IsDefined)  _Pecking.LastPeckingFeedrate = GetDefaultFunctionParameter<double>(EISOFanucTypeAParameters.Pecking_LastPeckFeedrateParameter_Key);
        }


    }
}
