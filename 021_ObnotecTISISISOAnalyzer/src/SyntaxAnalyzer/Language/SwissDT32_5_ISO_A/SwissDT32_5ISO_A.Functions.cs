/*
 * Fills a pecking machining cycle from one parsed block. Each address and its elements are read,
 * and the first value of a known address is copied into the matching cycle property and flagged as
 * interpreted. Single-letter and two-letter addresses are matched in a switch. The other addresses
 * are matched against keys from StringResources. After that pass, every property for which
 * ContainsData reports no value gets a value from ConvertStringToDouble or ConvertStringToInt32,
 * called with that property's address key.
 */
using MachiningCycles = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
	public partial class SwissDT32_5ISO_A : ISOFanucTypeA
	{
        #region SwissDT32.5-ISO A Function Support
        /// <summary>
        /// Returns nothing. Its results are the property values set on the cast cycle object and
        /// the IsInterpreted flags set on the matched syntax elements.
        /// </summary>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException when _Function is not a
            // MachiningCycles.Pecking, so only pecking cycles may be routed to this method.
            var machiningCycleParameters = (MachiningCycles.Pecking)_Function;

            // Each entry pairs one address key with every element parsed under it. Only the first
            // element is read and flagged, so repeats of an address stay uninterpreted. An empty
            // list under a matched key makes First() throw.
            foreach (var keyValue in _SyntaxCodeElements)
            {
                var syntaxParameters = keyValue.Value;
                // C# case labels must be compile-time constants. That is why addresses known as
                // literals are switched here, while the resource-based keys are compared in the
                // if/else chain below.
                switch (keyValue.Key)
                {
                    case "A":
                        // GetFunctionParameter converts the element's text to the requested type,
                        // using the key for context. The element is then marked interpreted so it
                        // counts as consumed.
                        machiningCycleParameters.Angle = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "B":
                        // The B address is stored in NW and the K address in Number. Property
                        // names do not always match the address letter.
                        machiningCycleParameters.NW = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "K":
                        machiningCycleParameters.Number = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "LE":
                        machiningCycleParameters.LE = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "RA":
                        machiningCycleParameters.RA = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "RC":
                        // RC and RI are read as int, unlike the double-typed addresses above. The
                        // fallbacks below use ConvertStringToInt32 for them to stay consistent.
                        machiningCycleParameters.RC = GetFunctionParameter<int>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                    case "RI":
                        machiningCycleParameters.RI = GetFunctionParameter<int>(keyValue.Key, syntaxParameters.First().Value);
                        syntaxParameters.First().IsInterpreted = true;
                        break;
                }
                // This chain is checked for every key, including keys the switch has already
                // handled. Because each GetMessage call sits inside the loop, the lookups run once
                // per address.
                if (keyValue.Key == StringResources.GetMessage(9080))
                {
                    // Radius is read as int, while R1 through R4 are read as double.
                    machiningCycleParameters.Radius = GetFunctionParameter<int>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(9083))
                {
                    machiningCycleParameters.R1 = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(7801))
                {
                    // The resource key read here is the one the fallback for R2_Radius also uses,
                    // so the parsed and default paths refer to the same address name.
                    machiningCycleParameters.R2_Radius = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(9098))
                {
                    machiningCycleParameters.R3 = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(9101))
                {
                    machiningCycleParameters.R4 = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(9003))
                {
                    // Sc is the only resource-keyed address besides Radius that is read as an int.
                    machiningCycleParameters.Sc = GetFunctionParameter<int>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(1480))
                {
                    machiningCycleParameters.SD = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
                else if (keyValue.Key == StringResources.GetMessage(8329))
                {
                    machiningCycleParameters.SE = GetFunctionParameter<double>(keyValue.Key, syntaxParameters.First().Value);
                    syntaxParameters.First().IsInterpreted = true;
                }
            }
            // The defaults run only after the loop, so a value taken from the block is never
            // overwritten. Only properties still lacking data, as judged by ContainsData, receive
            // a fallback.
            if (!ContainsData(machiningCycleParameters.Angle))
            {
                // The fallback is called with the same address key that the switch matched, which
                // ties each default to its address.
                machiningCycleParameters.Angle = ConvertStringToDouble("A");
            }
            if (!ContainsData(machiningCycleParameters.NW))
            {
                machiningCycleParameters.NW = ConvertStringToDouble("B");
            }
            if (!ContainsData(machiningCycleParameters.Number))
            {
                machiningCycleParameters.Number = ConvertStringToDouble("K");
            }
            if (!ContainsData(machiningCycleParameters.LE))
            {
                machiningCycleParameters.LE = ConvertStringToDouble("LE");
            }
            if (!ContainsData(machiningCycleParameters.RA))
            {
                machiningCycleParameters.RA = ConvertStringToDouble("RA");
            }
            // The int-typed properties use ConvertStringToInt32 so the fallback matches the type
            // used when parsing.
            if (!ContainsData(machiningCycleParameters.RC))
            {
                machiningCycleParameters.RC = ConvertStringToInt32("RC");
            }
            if (!ContainsData(machiningCycleParameters.RI))
            {
                machiningCycleParameters.RI = ConvertStringToInt32("RI");
            }
            if (!ContainsData(machiningCycleParameters.Radius))
            {
                // The fallback passes the resolved resource key rather than a literal. That keeps
                // it in step with the comparison at the top of the loop.
                machiningCycleParameters.Radius = ConvertStringToInt32(StringResources.GetMessage(9080));
            }
            if (!ContainsData(machiningCycleParameters.R1))
            {
                machiningCycleParameters.R1 = ConvertStringToDouble(StringResources.GetMessage(9083));
            }
            if (!ContainsData(machiningCycleParameters.R2_Radius))
            {
                machiningCycleParameters.R2_Radius = ConvertStringToDouble(StringResources.GetMessage(7801));
            }
            if (!ContainsData(machiningCycleParameters.R3))
            {
                machiningCycleParameters.R3 = ConvertStringToDouble(StringResources.GetMessage(9098));
            }
            if (!ContainsData(machiningCycleParameters.R4))
            {
                machiningCycleParameters.R4 = ConvertStringToDouble(StringResources.GetMessage(9101));
            }
            if (!ContainsData(machiningCycleParameters.Sc))
            {
                machiningCycleParameters.Sc = ConvertStringToInt32(StringResources.GetMessage(9003));
            }
            if (!ContainsData(machiningCycleParameters.SD))
            {
                machiningCycleParameters.SD = ConvertStringToDouble(StringResources.GetMessage(1480));
            }
            // SE is the last fallback. The method ends here with every listed property either
            // parsed from the block or defaulted.
            if (!ContainsData(machiningCycleParameters.SE))
            {
                machiningCycleParameters.SE = ConvertStringToDouble(StringResources.GetMessage(8329));
            }
        }
        #endregion
    }
}
