/*
 * Decodes the parameters of three cycle functions, G944, G945 and G950, for the EvoDECO20ISO_10
 * language. Each decoder casts the incoming function to its concrete type and walks the dictionary
 * of syntax elements, which is keyed by parameter code. For each recognized key it converts the
 * first element into a typed value through GetFunctionParameter and passes that element's line
 * number to SetInitialization. Keys a decoder does not match are skipped. Only the G950 decoder
 * then gives each of its parameters that is missing from the line the minimum value declared for
 * that parameter's element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {

        #region # G944 PP_EvoDECO2032_SwitchingSpindleTool implementation for EvoDECO20_10

        /// <summary>
        /// Fills only ParameterE, as an int; any other parameter code on the line leaves the
        /// function unchanged.
        /// </summary>
        private void DecodeSpindleToolSwitchParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if a function of another type is passed, so
            // this decoder must only be dispatched for G944 functions.
            G944_PP_EvoDECO2032_SwitchingSpindleTool _FunctionTemp = (G944_PP_EvoDECO2032_SwitchingSpindleTool)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyValuePair_1 in _SyntaxCodeElements)
            {
                // Keys are compared with string.Equals, which is ordinal and case-sensitive, so
                // the code must match the constant exactly.
                if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterE))
                {
                    // Only the first element of the list is read, so a repeated E on the same line
                    // is ignored. An empty list would make First throw.
                    _FunctionTemp.ParameterE = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    // SetInitialization receives the line number of the element that supplied the
                    // value, not the line of the function call itself.
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
            }
        }

        #endregion

        #region # G945 PP_EvoDECO_CleaningBackSpindleManagement implementation for EvoDECO20_10

        /// <summary>
        /// Decodes E and P as int and Q as double. Because of the else-if chain, each key reaches
        /// at most one branch. The enumeration order of the dictionary decides the order of the
        /// SetInitialization calls.
        /// </summary>
        private void DecodeCleaningBackSpindleParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Throws InvalidCastException unless the function is a
            // G945_PP_EvoDECO_CleaningBackSpindleManagement.
            G945_PP_EvoDECO_CleaningBackSpindleManagement _FunctionTemp = (G945_PP_EvoDECO_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyValuePair_1 in _SyntaxCodeElements)
            {
                if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterE))
                {
                    _FunctionTemp.ParameterE = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
                else if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterP))
                {
                    _FunctionTemp.ParameterP = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
                else if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterQ))
                {
                    // Q is the only parameter of this function read as double; E and P are read as
                    // int.
                    _FunctionTemp.ParameterQ = GetFunctionParameter<double>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
            }
        }

        #endregion

        #region # G950 SetToolRotation implementation for EvoDECO20ISO_10

        /// <summary>
        /// Unlike the two private decoders, this public override also supplies defaults. After the
        /// call, L, E, U and Y each hold either the decoded value or the element minimum.
        /// </summary>
        public override void DecodeG950Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Throws InvalidCastException unless the function is a SetToolRotation.
            SetToolRotation _FunctionTemp = (SetToolRotation)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _KeyValuePair_1 in _SyntaxCodeElements)
            {
                if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterL))
                {
                    _FunctionTemp.ParameterL = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
                else if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterE))
                {
                    _FunctionTemp.ParameterE = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
                else if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterU))
                {
                    _FunctionTemp.ParameterU = GetFunctionParameter<int>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
                else if (_KeyValuePair_1.Key.Equals(GlobalConstants.SyntaxCode_ParameterY))
                {
                    _FunctionTemp.ParameterY = GetFunctionParameter<double>(_KeyValuePair_1.Key, _KeyValuePair_1.Value.First().PhysicalComponent.AssignedValue);
                    _FunctionTemp.SetInitialization(_KeyValuePair_1.Value.First().LineNumber, AssignNoError);
                }
            }
            // These assignments run after the loop and only set parameters absent from the line.
            // A value decoded above is kept.
            if (!_SyntaxCodeElements.ContainsKey(GlobalConstants.SyntaxCode_ParameterL))
            {
                // Convert.ToInt32 turns the table's minimum into the int the property holds.
                _FunctionTemp.ParameterL = Convert.ToInt32(GlobalConstants.GetElementAttributeValue(eElementAttributeName.ElementValueMinimum, GlobalConstants.SyntaxCode_ParameterL));
            }
            // Example: a line that gives only L keeps its decoded L and takes E, U and Y from
            // their element minimums. SetInitialization runs only for L, because the defaults do
            // not call it.
            if (!_SyntaxCodeElements.ContainsKey(GlobalConstants.SyntaxCode_ParameterU))
            {
                _FunctionTemp.ParameterU = Convert.ToInt32(GlobalConstants.GetElementAttributeValue(eElementAttributeName.ElementValueMinimum, GlobalConstants.SyntaxCode_ParameterU));
            }
            if (!_SyntaxCodeElements.ContainsKey(GlobalConstants.SyntaxCode_ParameterE))
            {
                _FunctionTemp.ParameterE = Convert.ToInt32(GlobalConstants.GetElementAttributeValue(eElementAttributeName.ElementValueMinimum, GlobalConstants.SyntaxCode_ParameterE));
            }
            if (!_SyntaxCodeElements.ContainsKey(GlobalConstants.SyntaxCode_ParameterY))
            {
                _FunctionTemp.ParameterY = Convert.ToDouble(GlobalConstants.GetElementAttributeValue(eElementAttributeName.ElementValueMinimum, GlobalConstants.SyntaxCode_ParameterY));
            }
        }

        #endregion

    }
}
