/*
 * Fills the parameters of three machine functions (part pick-off, eccentric polygoning and
 * managing without material) from the address blocks parsed out of an ISO program line. Each
 * method casts the incoming function to its concrete type and scans the block dictionary for the
 * address keys it knows. For each match it converts the first code element under that key into a
 * typed parameter and sets that element's IsUsed from an embedded flag. Parameters still null
 * after the scan get the default value for the same key, so every parameter these methods handle
 * leaves with a value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /// <summary>
    /// Swiss DT-13 HP ISO A dialect (Fanuc based)
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        private void ApplyPartPickOff(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> dicBlks, ProgramContext context)
        {
            // The cast throws InvalidCastException for any other function type, so this method
            // must only be reached for a PartPickOff.
            TMCISOLanguageBase.PartPickOff pickoff = (TMCISOLanguageBase.PartPickOff)function;

            // TransferAxisddw is set from embedded data before the scan and is not touched by any
            // block, so no program word can change it.
            pickoff.TransferAxisddw = EmbeddedDataReader.ReadInt32(68284);

            // Dictionary keys are unique, so each address matches at most once. Only the first
            // element of its list is read and marked, and First() throws if a matched key maps to
            // an empty list.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> block in dicBlks)
            {
                if (block.Key.Equals(StringResources.ReadString(4852)))
                {
                    pickoff.SpindlePositionOPPAngleAddressAgla2 = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    // IsUsed takes the embedded flag rather than a fixed true: a nonzero value
                    // marks the word as consumed, and zero leaves it unconsumed.
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68288) != 0;
                }
                // This is a separate if rather than an else-if. With distinct keys it behaves the
                // same as the chain in ApplyEccentricPolygoning.
                if (block.Key.Equals(StringResources.ReadString(3165)))
                {
                    pickoff.RetractionRapidAtPartPickOffChecking = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68292) != 0;
                }
            }

            // Null here means no block set the parameter, so the default is looked up under the
            // same resource key used for matching above. The two keys must stay in step.
            if (ReferenceEquals(null, pickoff.SpindlePositionOPPAngleAddressAgla2))
            {
                pickoff.SpindlePositionOPPAngleAddressAgla2 = GetDefaultFunctionParameter<double>(StringResources.ReadString(4852));
            }

            if (ReferenceEquals(null, pickoff.RetractionRapidAtPartPickOffChecking))
            {
                pickoff.RetractionRapidAtPartPickOffChecking = GetDefaultFunctionParameter<double>(StringResources.ReadString(3165));
            }
        }

        private void ApplyEccentricPolygoning(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> dicBlks, ProgramContext context)
        {
            TMCISOLanguageBase.EccentricPolygoning eccentricPolygoning = (TMCISOLanguageBase.EccentricPolygoning)function;

            // Five addresses are matched in an else-if chain. The revolution address is read as
            // int and the other four as double.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> block in dicBlks)
            {
                if (block.Key.Equals(StringResources.ReadString(4852)))
                {
                    eccentricPolygoning.SpindlePositionOPPAngleAddressAgla2 = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    // The flags read for this method are separate from those in ApplyPartPickOff,
                    // so the same address can be marked differently depending on the function.
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68260) != 0;
                }
                else if (block.Key.Equals(StringResources.ReadString(4855)))
                {
                    eccentricPolygoning.SpindlePositionOPPRevolutionAddressRgla2 = GetFunctionParameter<int>(block.Key, block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68264) != 0;
                }
                else if (block.Key.Equals(StringResources.ReadString(2876)))
                {
                    eccentricPolygoning.SpindlePositionOPPRevolutionDecimalAddressRRgla2 = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68268) != 0;
                }
                else if (block.Key.Equals(StringResources.ReadString(9000)))
                {
                    eccentricPolygoning.FunctionalAdaptationForPartPickOff = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68272) != 0;
                }
                else if (block.Key.Equals(StringResources.ReadString(9089)))
                {
                    eccentricPolygoning.FunctionalAdaptationForTransfer = GetFunctionParameter<double>(block.Key, block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68276) != 0;
                }
            }

            // Each parameter is defaulted on its own. For example, a line carrying only the angle
            // address keeps that value and the other four take defaults.
            if (ReferenceEquals(null, eccentricPolygoning.SpindlePositionOPPAngleAddressAgla2))
            {
                eccentricPolygoning.SpindlePositionOPPAngleAddressAgla2 = GetDefaultFunctionParameter<double>(StringResources.ReadString(4852));
            }
            if (ReferenceEquals(null, eccentricPolygoning.SpindlePositionOPPRevolutionAddressRgla2))
            {
                eccentricPolygoning.SpindlePositionOPPRevolutionAddressRgla2 = GetDefaultFunctionParameter<int>(StringResources.ReadString(4855));
            }
            if (ReferenceEquals(null, eccentricPolygoning.SpindlePositionOPPRevolutionDecimalAddressRRgla2))
            {
                eccentricPolygoning.SpindlePositionOPPRevolutionDecimalAddressRRgla2 = GetDefaultFunctionParameter<double>(StringResources.ReadString(2876));
            }

            if (ReferenceEquals(null, eccentricPolygoning.FunctionalAdaptationForPartPickOff))
            {
                eccentricPolygoning.FunctionalAdaptationForPartPickOff = GetDefaultFunctionParameter<double>(StringResources.ReadString(9000));
            }
            if (ReferenceEquals(null, eccentricPolygoning.FunctionalAdaptationForTransfer))
            {
                eccentricPolygoning.FunctionalAdaptationForTransfer = GetDefaultFunctionParameter<double>(StringResources.ReadString(9089));
            }
        }

        private void ApplyManageWithoutMaterial(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> dicBlks, ProgramContext context)
        {
            // As with the other methods, the cast throws if the function is not a
            // ManageWithoutMaterial.
            TMCISOLanguageBase.ManageWithoutMaterial mwm = (TMCISOLanguageBase.ManageWithoutMaterial)function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> block in dicBlks)
            {
                // This key is the one used for the angle address in the other two methods, but
                // here it fills ModeOfOperation.
                if (block.Key.Equals(StringResources.ReadString(4852)))
                {
                    // Unlike GetFunctionParameter, the raw value is turned into text, trimmed and
                    // parsed with the invariant culture, so a decimal point is expected. The
                    // parsed number and the original CodeValue are then wrapped together into the
                    // parameter.
                    mwm.ModeOfOperation = SyntaxAnalyzerHelper.ToFunctionParameter(StringResources.ReadString(4852), SyntaxAnalyzerHelper.Parse(block.Value.First().CodeValue.ToString().Trim(), CultureInfo.InvariantCulture), block.Value.First().CodeValue);
                    block.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(68280) != 0;
                }
            }

            if (ReferenceEquals(null, mwm.ModeOfOperation))
            {
                // The default is requested as a double parameter under the same key, whatever type
                // Parse would have produced.
                mwm.ModeOfOperation = GetDefaultFunctionParameter<double>(StringResources.ReadString(4852));
            }
        }
    }
}
