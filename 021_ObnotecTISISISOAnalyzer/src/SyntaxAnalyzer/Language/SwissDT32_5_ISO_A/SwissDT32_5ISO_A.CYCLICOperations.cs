/*
 * Reads the parsed parameter lines of a program instruction and copies the recognised constant
 * parameters into a probe-management or HF-spindle-management function object. Each method casts
 * the function to its concrete type, walks the dictionary of lines, and adds each known key with
 * an integer value taken from the first code element listed under that key. That element is then
 * flagged as a constant value.
 */
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        #region CYCLIC OPERATIONS G947_PP_ManagementProbes

        /// <summary>
        /// Analiza una cadena asociada a la función G947_PP_ManagementProbes.
        /// </summary>
        private void ApplyProbeManagementParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> Lines, ProgramContext context)
        {
            // A direct cast, so passing any other function type throws InvalidCastException rather
            // than skipping the work.
            G947_PP_ManagementProbes instruction = (G947_PP_ManagementProbes)function;
            // Keys not matched below are ignored, and the order of added parameters follows the
            // dictionary's enumeration order.
            foreach (var Line in Lines)
            {
                // string.Equals is ordinal and case-sensitive, so a key must match exactly,
                // including the capital C in "&ConsRowsSpaceBetweenProbes".
                if (Line.Key.Equals("&consTrueFalsePalpeadorPresent"))
                {
                    // First() throws InvalidOperationException if a key maps to an empty list, and
                    // any elements after the first are not read.
                    instruction.AddParameter("&consTrueFalsePalpeadorPresent", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    // The element is marked only after its value has been read into the parameter.
                    Line.Value.First().IsConstValue = true;
                }
                else if (Line.Key.Equals("&consNumberOfProbesInCan"))
                {
                    instruction.AddParameter("&consNumberOfProbesInCan", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
                else if (Line.Key.Equals("&ConsRowsSpaceBetweenProbes"))
                {
                    instruction.AddParameter("&ConsRowsSpaceBetweenProbes", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
            }
        }
        #endregion

        #region CYCLIC OPERATIONS G948_PP_ManagementHFSpindles

        /// <summary>
        /// Analiza una cadena asociada a la función G948_PP_ManagementHFSpindles.
        /// </summary>
        private void ApplyHFSpindleManagementParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> Lines, ProgramContext context)
        {
            // As with the probe method, the function must really be a G948_PP_ManagementHFSpindles
            // or the cast throws.
            G948_PP_ManagementHFSpindles instruction = (G948_PP_ManagementHFSpindles)function;
            foreach (var Line in Lines)
            {
                // The first two keys match those of the probe method.
                if (Line.Key.Equals("&consTrueFalsePalpeadorPresent"))
                {
                    instruction.AddParameter("&consTrueFalsePalpeadorPresent", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
                else if (Line.Key.Equals("&consNumberOfProbesInCan"))
                {
                    instruction.AddParameter("&consNumberOfProbesInCan", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
                else if (Line.Key.Equals("&positionToDisable"))
                {
                    // The positions to disable and enable are read as integers.
                    instruction.AddParameter("&positionToDisable", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
                else if (Line.Key.Equals("&positionToEnable"))
                {
                    instruction.AddParameter("&positionToEnable", GetFunctionParameter<int>(Line.Key, Line.Value.First()));
                    Line.Value.First().IsConstValue = true;
                }
            }
        }
        #endregion
    }
}
