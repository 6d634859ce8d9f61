/*
 * Copies parsed letter parameters into three kinds of function objects for this ISO dialect:
 * eccentric polygoning, running without material, and part pick-off. Each handler casts the
 * incoming function to its concrete type and walks the map from letter to code elements. For each
 * letter it recognises, compared case-insensitively, it stores a typed value taken from the first
 * element, plus that element's raw text. After the loop, any value that is still null gets its
 * text set to the letter name followed by _defaultValue. This way the text field is filled whether
 * or not the letter appeared in the block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        #region >>> Eccentric polygoning

        /// <summary>
        /// Only the first element of a matching letter is read, so repeated occurrences of the same
        /// letter are ignored. Letters that match none of the five names are skipped. The cast
        /// throws InvalidCastException if the caller passes a function of another type.
        /// </summary>
        private void ApplyEccentricPolygoning(IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> letterParameterElements, ProgramContext extractContext)
        {
            EccentricPolygoning func = (EccentricPolygoning)function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> letterParameters in letterParameterElements)
            {
                if (letterParameters.Key.Equals(SpindlePhaseSpindle, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePhaseSpindle = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhaseSpindleText = letterParameters.Value.First().Text;
                }
                else if (letterParameters.Key.Equals(SpindlePhaseEccentricityDelta, StringComparison.OrdinalIgnoreCase))
                {
                    // The eccentricity delta is read as an int, while the other four parameters
                    // are read as doubles.
                    func.SpindlePhaseEccentricityDelta = GetFunctionParameter<int>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhaseEccentricityDeltaText = letterParameters.Value.First().Text;
                }
                else if (letterParameters.Key.Equals(SpindlePhaseTolerance, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePhaseTolerance = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhaseToleranceText = letterParameters.Value.First().Text;
                }
                else if (letterParameters.Key.Equals(SpindleRotationSpeed, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindleRotationSpeed = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindleRotationSpeedText = letterParameters.Value.First().Text;
                }
                else if (letterParameters.Key.Equals(SpindlePhaseRatio, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePhaseRatio = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhaseRatioText = letterParameters.Value.First().Text;
                }
            }

            // A letter missing from the map leaves its value null. Its text then records the
            // letter name followed by the default marker, so a missing tolerance letter yields
            // that letter joined to _defaultValue.
            if (func.SpindlePhaseSpindle == null)
                func.SpindlePhaseSpindleText = SpindlePhaseSpindle + _defaultValue;

            if (func.SpindlePhaseEccentricityDelta == null)
                func.SpindlePhaseEccentricityDeltaText = SpindlePhaseEccentricityDelta + _defaultValue;

            if (func.SpindlePhaseTolerance == null)
                func.SpindlePhaseToleranceText = SpindlePhaseTolerance + _defaultValue;

            if (func.SpindleRotationSpeed == null)
                func.SpindleRotationSpeedText = SpindleRotationSpeed + _defaultValue;

            if (func.SpindlePhaseRatio == null)
                func.SpindlePhaseRatioText = SpindlePhaseRatio + _defaultValue;
        }
        #endregion >>> Eccentric polygoning

        #region >>> ManageWithoutMaterial

        /// <summary>
        /// Recognises a single letter, the port release pulse. Every other letter in the map is
        /// skipped.
        /// </summary>
        private void ApplyManageWithoutMaterial(IInterpretableFunction function, IDictionary<string,
            List<SyntaxAnalyserCodeElement>> letterParameterElements, ProgramContext extractContext)
        {
            ManageWithoutMaterial func = (ManageWithoutMaterial)function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> letterParameters in letterParameterElements)
            {
                if (letterParameters.Key.Equals(SpindlePortReleasePulse, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePortReleasePulse = new MathExpressionSubset(SpindlePortReleasePulse,
                        Convert.ToDouble(ISOMachineTool.Parser.GetParameterValue(letterParameters.Value.First().Text),
                            CultureInfo.InvariantCulture),
                        letterParameters.Value.First().Text);
                    func.SpindlePortReleasePulseText = letterParameters.Value.First().Text;
                }
            }

            // Without the letter, the value stays null and only the default text marker is stored.
            if (func.SpindlePortReleasePulse == null)
                func.SpindlePortReleasePulseText = SpindlePortReleasePulse + _defaultValue;
        }

        #endregion >>> ManageWithoutMaterial

        #region >>> PartPickOff

        private void ApplyPartPickOff(IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> letterParameterElements, ProgramContext extractContext)
        {
            // Pick-off reads two letters: the spindle phase and the wait time, both as doubles.
            PartPickOff func = (PartPickOff)function;

            // The drop category comes from this class rather than from the block. It is set before
            // the loop, so it is present even when the block carries no letters.
            func.PartPickOffDropCategory = PartPickOffDropCategory;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> letterParameters in letterParameterElements)
            {
                if (letterParameters.Key.Equals(SpindlePhasePartPickOff, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePhasePartPickOff = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhasePartPickOffText = letterParameters.Value.First().Text;
                }

                if (letterParameters.Key.Equals(SpindlePhasePartPickOffWaitTime, StringComparison.OrdinalIgnoreCase))
                {
                    func.SpindlePhasePartPickOffWaitTime = GetFunctionParameter<double>(letterParameters.Key,
                        letterParameters.Value.First());
                    func.SpindlePhasePartPickOffWaitTimeText = letterParameters.Value.First().Text;
                }
            }

            // Each missing letter falls back to its own default text, independently of the other
            // letter. A block carrying only the wait time still gets a default text for the phase.
            if (func.SpindlePhasePartPickOff == null)
                func.SpindlePhasePartPickOffText = SpindlePhasePartPickOff + _defaultValue;

            if (func.SpindlePhasePartPickOffWaitTime == null)
                func.SpindlePhasePartPickOffWaitTimeText = SpindlePhasePartPickOffWaitTime + _defaultValue;
        }
        #endregion >>> PartPickOff
    }
}
