/*
 * Fills the twelve parameters of a G805 turbo macro for a Swiss DT13S ISO program from its parsed
 * syntax elements. The incoming function is cast to TurboVariables. Each syntax entry is then
 * matched against a fixed set of variable numbers. On a match, the first element of that entry is
 * converted through GetFunctionParameter with the program context and flagged as used. After the
 * loop, every parameter that GetIsPresent reports as absent is set from GetDefaultValue for the
 * same variable number, so a value read from the program is replaced only when it is reported
 * absent.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        #region Public definitions
        /// <summary>
        /// G805 turbo macro definition for Swiss DT13S machine.
        /// </summary>
        /// <param name="_Function">Decoded function.</param>
        /// <param name="_SyntaxCodeElements">Syntax code elements.</param>
        /// <param name="_ProgramContext">Program context.</param>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // There is no type test before the cast, so a function of any other type raises
            // InvalidCastException here before any parameter is touched.
            TurboVariables _TM = (TurboVariables)_Function;

            // Entries are visited in dictionary order. Keys matching none of the twelve numbers
            // are skipped and left unmarked. Each matching entry's list must be non-empty, because
            // First() throws InvalidOperationException on an empty list.
            foreach (var _SintaxCodeElement in _SyntaxCodeElements)
            {
                // The else-if chain lets one key set at most one property. Only the first element
                // of a matching list is read and marked, so any further elements keep their IsUsed
                // state.
                if (_SintaxCodeElement.Key.IsVariableTheSame("#4852")) // Grinding wheel
                {
                    _TM.GrindingWheel = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#4855")) // Tool spindle speed
                {
                    _TM.ToolSpindleSpeed = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#9089")) // Chamfering-deburring indicator
                {
                    // The indicator, measuring unit, operation, angle of contact and workpiece
                    // rotation speed are read as int, and the others as double. The same type
                    // argument is given to GetDefaultValue below, so a change to one must be
                    // mirrored in the other.
                    _TM.CDIndicator = GetFunctionParameter<int>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#8338")) // Tool rotation speed
                {
                    _TM.ToolRotationSpeed = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#9074")) // Measuring unit
                {
                    _TM.MeasuringUnit = GetFunctionParameter<int>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#9077")) // Operation
                {
                    _TM.Operation = GetFunctionParameter<int>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#9080")) // Angle of contact
                {
                    _TM.AngleContact = GetFunctionParameter<int>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#7801")) // Workpiece rotation speed
                {
                    // For example, a key matching #7801 sets WorkpieceRotationSpeed from
                    // GetFunctionParameter<int> and marks its first element used. A program
                    // lacking #7801 leaves this property to the default step after the loop.
                    _TM.WorkpieceRotationSpeed = GetFunctionParameter<int>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#9003")) // Tool radius
                {
                    _TM.ToolRadius = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#2879")) // Chamfer height X
                {
                    _TM.ChamferHeightX = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#2873")) // Chamfer height Z
                {
                    _TM.ChamferHeightZ = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
                else if (_SintaxCodeElement.Key.IsVariableTheSame("#3165")) // Measurement correction length
                {
                    _TM.MeasurementCorrectionLength = GetFunctionParameter<double>(_SintaxCodeElement.Key, _SintaxCodeElement.Value.First().Value, _ProgramContext);
                    _SintaxCodeElement.Value.First().IsUsed = true;
                }
            }

            // Defaults are applied only after every entry has been read. If a program gave #4852
            // but not #4855, GrindingWheel keeps its parsed value and ToolSpindleSpeed receives
            // GetDefaultValue<double>("#4855").
            if (!GetIsPresent(_TM.GrindingWheel)) _TM.GrindingWheel = GetDefaultValue<double>("#4852");
            if (!GetIsPresent(_TM.ToolSpindleSpeed)) _TM.ToolSpindleSpeed = GetDefaultValue<double>("#4855");
            if (!GetIsPresent(_TM.CDIndicator)) _TM.CDIndicator = GetDefaultValue<int>("#9089");
            if (!GetIsPresent(_TM.ToolRotationSpeed)) _TM.ToolRotationSpeed = GetDefaultValue<double>("#8338");
            if (!GetIsPresent(_TM.MeasuringUnit)) _TM.MeasuringUnit = GetDefaultValue<int>("#9074");
            if (!GetIsPresent(_TM.Operation)) _TM.Operation = GetDefaultValue<int>("#9077");
            if (!GetIsPresent(_TM.AngleContact)) _TM.AngleContact = GetDefaultValue<int>("#9080");
            if (!GetIsPresent(_TM.WorkpieceRotationSpeed)) _TM.WorkpieceRotationSpeed = GetDefaultValue<int>("#7801");
            if (!GetIsPresent(_TM.ToolRadius)) _TM.ToolRadius = GetDefaultValue<double>("#9003");
            if (!GetIsPresent(_TM.ChamferHeightX)) _TM.ChamferHeightX = GetDefaultValue<double>("#2879");
            if (!GetIsPresent(_TM.ChamferHeightZ)) _TM.ChamferHeightZ = GetDefaultValue<double>("#2873");
            // Each default line must name the same variable number as its test in the loop.
            // Otherwise a parameter's parsed value and its fallback would come from different
            // variables.
            if (!GetIsPresent(_TM.MeasurementCorrectionLength)) _TM.MeasurementCorrectionLength = GetDefaultValue<double>("#3165");
        }
        #endregion
    }
}
