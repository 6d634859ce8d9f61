/*
 * Fills a TurboVariables function from the variable assignments parsed for a G805 block. The
 * method matches each dictionary key against twelve ControlVariables constants prefixed with "#".
 * It converts the first element's data to the matching property's int or double type and marks
 * that element visited. Any property still empty after the scan is then set from the numeric
 * conversion of the same constant, so parsed values always take precedence over those fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Part of the SwissDT38_5ISO_A language class; reads only the function and the element
        /// dictionary, leaving _ProgramContext untouched.
        /// </summary>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so passing any other IInterpretableFunction throws
            // InvalidCastException rather than returning quietly.
            TurboVariables function = (TurboVariables)_Function;
            // Each key is a variable name such as "#abc" and maps to the elements written for it;
            // keys matching no branch are left with every element unvisited.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> variables in _SyntaxCodeElements)
            {
                string variable = variables.Key;
                // Only the key is upper-cased, so "#abc" becomes "#ABC" and is compared with "#"
                // plus the constant as written; two keys differing only in case both match, and
                // the one enumerated later overwrites the property.
                if (variable.ToUpper().Equals("#" + ControlVariables.HOUR_KNIFE2_CORRECTION))
                {
                    // Only the first element of the list is read, and First() throws on an empty
                    // list; any further elements for the same variable stay unvisited.
                    function.Hour_Knife2_Correction = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    // Flagging the consumed element lets other stages tell which parsed elements
                    // were used by this function.
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.HOUR_KNIFE1_CORRECTION))
                {
                    function.Hour_Knife1_Correction = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.DIRECTION_BLOCK_COUNTER))
                {
                    // Counters and times are converted with GetFunctionParameter<int>, while
                    // corrections, block count, gear and torque values use double, following each
                    // property's type.
                    function.Direction_Block_Counter = this.GetFunctionParameter<int>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.END_OF_DIRECTION_1))
                {
                    // The END_OF_DIRECTION_1 constant feeds the End_Of_Feeding_1 property; the
                    // second direction pairs the same way.
                    function.End_Of_Feeding_1 = this.GetFunctionParameter<int>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.END_OF_DIRECTION_2))
                {
                    function.End_Of_Feeding_2 = this.GetFunctionParameter<int>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.BLOCK_COUNTER))
                {
                    function.BlockCount = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.JET_COOLANT_TIME))
                {
                    function.JetCoolant_Time = this.GetFunctionParameter<int>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.JET_COOLANT_WAIT_TIME))
                {
                    function.JetCoolant_Wait = this.GetFunctionParameter<int>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.MAX_TORQUE_LOW_GEAR))
                {
                    function.Max_Torque_Low_Gear = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.GEAR))
                {
                    function.Gear = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.MAX_TORQUE_OVER__LIMIT))
                {
                    function.MAX_TORQUE_OVER__LIMIT = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
                else if (variable.ToUpper().Equals("#" + ControlVariables.MAX_TORQUE_LIMIT))
                {
                    function.MAX_TORQUE_LIMIT = this.GetFunctionParameter<double>(variable, variables.Value.First().Data);
                    variables.Value.First().Visited = true;
                }
            }
            // This pass must run after the loop, because IsEmpty decides which properties the loop
            // did not set, and only those receive a fallback.
            if (IsEmpty(function.Hour_Knife2_Correction))
            {
                function.Hour_Knife2_Correction = Convert.ToDouble(ControlVariables.HOUR_KNIFE2_CORRECTION);
            }
            if (IsEmpty(function.Hour_Knife1_Correction))
            {
                function.Hour_Knife1_Correction = Convert.ToDouble(ControlVariables.HOUR_KNIFE1_CORRECTION);
            }
            if (IsEmpty(function.Direction_Block_Counter))
            {
                // Integer properties use Convert.ToInt32, so a constant with a fractional or
                // out-of-range value fails here instead of being truncated.
                function.Direction_Block_Counter = Convert.ToInt32(ControlVariables.DIRECTION_BLOCK_COUNTER);
            }
            if (IsEmpty(function.End_Of_Feeding_1))
            {
                function.End_Of_Feeding_1 = Convert.ToInt32(ControlVariables.END_OF_DIRECTION_1);
            }
            if (IsEmpty(function.End_Of_Feeding_2))
            {
                function.End_Of_Feeding_2 = Convert.ToInt32(ControlVariables.END_OF_DIRECTION_2);
            }
            if (IsEmpty(function.BlockCount))
            {
                function.BlockCount = Convert.ToDouble(ControlVariables.BLOCK_COUNTER);
            }
            if (IsEmpty(function.JetCoolant_Time))
            {
                function.JetCoolant_Time = Convert.ToInt32(ControlVariables.JET_COOLANT_TIME);
            }
            if (IsEmpty(function.JetCoolant_Wait))
            {
                function.JetCoolant_Wait = Convert.ToInt32(ControlVariables.JET_COOLANT_WAIT_TIME);
            }
            if (IsEmpty(function.Max_Torque_Low_Gear))
            {
                function.Max_Torque_Low_Gear = Convert.ToDouble(ControlVariables.MAX_TORQUE_LOW_GEAR);
            }
            if (IsEmpty(function.Gear))
            {
                function.Gear = Convert.ToDouble(ControlVariables.GEAR);
            }
            if (IsEmpty(function.MAX_TORQUE_OVER__LIMIT))
            {
                function.MAX_TORQUE_OVER__LIMIT = Convert.ToDouble(ControlVariables.MAX_TORQUE_OVER__LIMIT);
            }
            if (IsEmpty(function.MAX_TORQUE_LIMIT))
            {
                // This is the last fallback, so on return none of the twelve properties is left
                // empty by IsEmpty's test, as long as every constant converts.
                function.MAX_TORQUE_LIMIT = Convert.ToDouble(ControlVariables.MAX_TORQUE_LIMIT);
            }
        }

    }
}
