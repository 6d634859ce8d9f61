/*
 * Decodes the address words of a G925 call into a Swiss DECO B-axis settings object. A group is
 * handled only when its first code element carries one of ten axis letters. That letter picks one
 * setting, the value comes from GetFunctionParameter, and the element is flagged as a virtual
 * axis. After the loop, each setting that IsCodeElementParameter does not report as coming from
 * code gets a default from ConstantDefinitions. Length defaults first pass through
 * ConvertLengthUnit.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using System.Linq;
using System.Collections.Generic;
using System;
using Obnotec.TISIS.ISOAnalyzer.Functions.SwissDecoBAxis;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDeco36TB_10_ISO
        : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// _Function must really be a BAxisFunctionSettingsSwissDeco. The settings object is filled
        /// in place and nothing is returned.
        /// </summary>
        protected void DecodeG925Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type throws InvalidCastException here instead
            // of being skipped.
            var lFunction = (BAxisFunctionSettingsSwissDeco)_Function;

            // Each dictionary entry is one group of parsed elements. If two groups carry the same
            // letter, whichever is enumerated later overwrites the setting.
            foreach (var item in _SyntaxCodeElements)
            {
                var lArray = item.Value;

                // First() throws InvalidOperationException on an empty list, so every group must
                // hold at least one element. Only the first element's letter is tested. Groups
                // with letters not listed here are left untouched, and their VirtualAxis flag is
                // not changed.
                if (lArray.First().IsAssignedAxis(AxisToken.W))
                {
                    // Letter W fills W1, while letter A1 below fills W2, so the setting names do
                    // not match the letters one to one.
                    lFunction.W1 = GetFunctionParameter<double>(lArray, (lArray.First()));
                    // Only elements matched by a branch get VirtualAxis set to true.
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.A1))
                {
                    lFunction.W2 = GetFunctionParameter<double>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.V))
                {
                    lFunction.V = GetFunctionParameter<double>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.B))
                {
                    // B, D, A, E, C and F are read as int. W, A1, V and U1 are read as double.
                    lFunction.IdentTimerPara = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.D))
                {
                    lFunction.IdentVariableKontur = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.U1))
                {
                    lFunction.U1 = GetFunctionParameter<double>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.A))
                {
                    lFunction.IdentVariableVSABM = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.E))
                {
                    lFunction.IdentVariableVSENM = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.C))
                {
                    lFunction.IdentVariableVSCEZ = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
                else if (lArray.First().IsAssignedAxis(AxisToken.F))
                {
                    lFunction.IdentVariableF = GetFunctionParameter<int>(lArray, (lArray.First()));
                    lArray.First().VirtualAxis = true;
                }
            }

            // Defaults run after the whole loop, so a value supplied in code is never replaced.
            // Whether a value was supplied is decided by IsCodeElementParameter, not by comparing
            // it with any number.
            if (!IsCodeElementParameter(lFunction.W1))
            {
                lFunction.W1 = ConstantDefinitions.G925_Default_W.ConvertLengthUnit();
            }
            if (!IsCodeElementParameter(lFunction.W2))
            {
                lFunction.W2 = ConstantDefinitions.G925_Default_A1.ConvertLengthUnit();
            }
            if (!IsCodeElementParameter(lFunction.U1))
            {
                lFunction.U1 = ConstantDefinitions.G925_Default_U1.ConvertLengthUnit();
            }
            if (!IsCodeElementParameter(lFunction.V))
            {
                lFunction.V = ConstantDefinitions.G925_Default_V.ConvertLengthUnit();
            }
            // Integer identifiers take their constants as they are, with no unit conversion,
            // unlike the four length settings above.
            if (!IsCodeElementParameter(lFunction.IdentTimerPara))
            {
                lFunction.IdentTimerPara = ConstantDefinitions.G925_Default_B;
            }
            if (!IsCodeElementParameter(lFunction.IdentVariableKontur))
            {
                lFunction.IdentVariableKontur = ConstantDefinitions.G925_Default_D;
            }
            if (!IsCodeElementParameter(lFunction.IdentVariableVSABM))
            {
                lFunction.IdentVariableVSABM = ConstantDefinitions.G925_Default_A;
            }
            // These checks are independent of each other, so their order here (F before E and C)
            // has no effect on the result.
            if (!IsCodeElementParameter(lFunction.IdentVariableF))
            {
                lFunction.IdentVariableF = ConstantDefinitions.G925_Default_F;
            }
            if (!IsCodeElementParameter(lFunction.IdentVariableVSENM))
            {
                lFunction.IdentVariableVSENM = ConstantDefinitions.G925_Default_E;
            }
            if (!IsCodeElementParameter(lFunction.IdentVariableVSCEZ))
            {
                lFunction.IdentVariableVSCEZ = ConstantDefinitions.G925_Default_C;
            }
        }
    }
}
