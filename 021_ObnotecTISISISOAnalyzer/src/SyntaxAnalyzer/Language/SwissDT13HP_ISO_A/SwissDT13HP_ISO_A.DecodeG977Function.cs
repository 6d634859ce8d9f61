/*
 * Decodes a G977 pecking-cycle block by filling a Pecking cycle object from the block's address
 * letters. Each recognised letter's first code element is parsed with GetFunctionParameter and
 * stored in its matching property. After that, every property whose IsSet flag is still false gets
 * a default value. Because the defaults come after the parsing loop, a value given in the block
 * always takes precedence over its default.
 */
using MachiningCycles = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.Interpolator;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        #region Functions
        /// <summary>
        /// The function passed in must be a MachiningCycles.Pecking instance; it is filled in place
        /// and nothing is returned.
        /// </summary>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast is used, so any other function type throws InvalidCastException here
            // instead of being skipped.
            MachiningCycles.Pecking PeckingCycle = (MachiningCycles.Pecking)_Function;

            // Letters are compared case-insensitively, so "a" and "A" both set Angle, and letters
            // not listed below are ignored without error. Only the first element of each list is
            // read, so a list with no elements makes First() throw.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pParameter in _SyntaxCodeElements)
            {
                // I, K, Q and R are parsed as int and all the other letters as double, so a
                // fractional value on those four letters goes through the int conversion of
                // GetFunctionParameter.
                if (pParameter.Key.Equals("A", StringComparison.OrdinalIgnoreCase)) PeckingCycle.Angle = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("B", StringComparison.OrdinalIgnoreCase)) PeckingCycle.DecrementMaxDepthPeck = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("D", StringComparison.OrdinalIgnoreCase)) PeckingCycle.InitialStepDepth = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("E", StringComparison.OrdinalIgnoreCase)) PeckingCycle.IgnorationDepth = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("G", StringComparison.OrdinalIgnoreCase)) PeckingCycle.InitialStep = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("H", StringComparison.OrdinalIgnoreCase)) PeckingCycle.DecrementInitialStepPeck = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("I", StringComparison.OrdinalIgnoreCase)) PeckingCycle.NumberPecking = GetFunctionParameter<int>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("K", StringComparison.OrdinalIgnoreCase)) PeckingCycle.MinimumStepDepth = GetFunctionParameter<int>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("L", StringComparison.OrdinalIgnoreCase)) PeckingCycle.StepRemainder = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("M", StringComparison.OrdinalIgnoreCase)) PeckingCycle.MaxDepthPeck = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("Q", StringComparison.OrdinalIgnoreCase)) PeckingCycle.DeepeningDepth = GetFunctionParameter<int>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("R", StringComparison.OrdinalIgnoreCase)) PeckingCycle.ClearanceDistancePerpendicularPlane = GetFunctionParameter<int>(pParameter.Key, pParameter.Value.First());
                else if (pParameter.Key.Equals("U", StringComparison.OrdinalIgnoreCase)) PeckingCycle.IncrementBreakage = GetFunctionParameter<double>(pParameter.Key, pParameter.Value.First());
            }

            // Angle defaults to 90 passed through ToRad, so it is stored in the same units as the
            // other ToRad results.
            if (!PeckingCycle.IsSetAngle) PeckingCycle.Angle = Geometry.Utilities.ToRad(90);
            if (!PeckingCycle.IsSetDecrementMaxDepthPeck) PeckingCycle.DecrementMaxDepthPeck = 0;
            if (!PeckingCycle.IsSetInitialStepDepth) PeckingCycle.InitialStepDepth = 0;
            if (!PeckingCycle.IsSetIgnorationDepth) PeckingCycle.IgnorationDepth = 0;
            if (!PeckingCycle.IsSetInitialStep) PeckingCycle.InitialStep = 0;
            if (!PeckingCycle.IsSetDecrementInitialStepPeck) PeckingCycle.DecrementInitialStepPeck = 0;
            if (!PeckingCycle.IsSetNumberPecking) PeckingCycle.NumberPecking = 0;
            // MinimumStepDepth is the only numeric default other than Angle that is not 0; it is
            // 1.
            if (!PeckingCycle.IsSetMinimumStepDepth) PeckingCycle.MinimumStepDepth = 1;
            if (!PeckingCycle.IsSetStepRemainder) PeckingCycle.StepRemainder = 0;
            if (!PeckingCycle.IsSetMaxDepthPeck) PeckingCycle.MaxDepthPeck = 0;
            if (!PeckingCycle.IsSetDeepeningDepth) PeckingCycle.DeepeningDepth = 0;
            if (!PeckingCycle.IsSetClearanceDistancePerpendicularPlane) PeckingCycle.ClearanceDistancePerpendicularPlane = 0;
            // Once this last default is applied, every listed property holds either a parsed value
            // or its default.
            if (!PeckingCycle.IsSetIncrementBreakage) PeckingCycle.IncrementBreakage = 0;
        }
        #endregion
    }
}
