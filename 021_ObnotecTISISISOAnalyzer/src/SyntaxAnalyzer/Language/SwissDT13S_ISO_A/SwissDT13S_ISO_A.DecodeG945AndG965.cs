/*
 * Decodes the parsed parameters of a G945 or G965 call into the properties of the function object
 * passed in. Each method casts that object to its concrete type and walks the dictionary of
 * parameter codes. For each code it knows, it reads the value with GetFunctionParameter, passing
 * the first element's parameter type, and calls SetFlag(true) on that same first element. Codes
 * that match no case are left unread and unflagged. After its loop, G965 fills any of its seven
 * properties that is still null or blank with CreateDefaultValue for the matching code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using IFunction = Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Reads only D60, D63 and X126 and sets no defaults, so a property whose code is absent
        /// keeps whatever value the object already held.
        /// </summary>
        private void DecodeG945Function(IFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if the caller passes a function of any
            // other type.
            G945_PP_DT_CleaningBackSpindleManagement result = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _SyntaxCodeElements)
            {
                // string.Equals is ordinal and case-sensitive, so a key such as "d60" falls
                // through every branch and stays unflagged.
                if (pair.Key.Equals("D60"))
                {
                    // First() throws if the element list is empty. When the list holds several
                    // elements, the parameter type comes from the first one, and only that one is
                    // flagged.
                    result.LeftChuckEjectorEnable = this.GetFunctionParameter<int>(pair.Value, (int)pair.Value.First().ParameterType);
                    pair.Value.First().SetFlag(true);
                }
                else if (pair.Key.Equals("D63"))
                {
                    result.RightChuckEjectorEnable = this.GetFunctionParameter<int>(pair.Value, (int)pair.Value.First().ParameterType);
                    pair.Value.First().SetFlag(true);
                }
                else if (pair.Key.Equals("X126"))
                {
                    // X126 is read with double as the type argument, while D60 and D63 above use
                    // int.
                    result.XAxisSpindlePeckTime = this.GetFunctionParameter<double>(pair.Value, (int)pair.Value.First().ParameterType);
                    pair.Value.First().SetFlag(true);
                }
            }
        }

        /// <summary>
        /// Unlike G945, this method backs every parameter it reads with a default, so each of the
        /// seven properties is non-blank when it returns.
        /// </summary>
        public void DecodeG965Function(IFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // As in G945, the cast fails for any object that is not a ChipsBreakerFunction.
            ChipsBreakerFunction lOut_G965ChipsBreaker = (ChipsBreakerFunction)_Function;
            foreach (var pairParameter in _SyntaxCodeElements)
            {
                if (pairParameter.Key.Equals("C10"))
                {
                    lOut_G965ChipsBreaker.PeckingReturnDistance = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("I13"))
                {
                    lOut_G965ChipsBreaker.MinimumIncrementalDepthMilling = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("I16"))
                {
                    lOut_G965ChipsBreaker.SignalSpindleOrientation = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("E13"))
                {
                    lOut_G965ChipsBreaker.MinimumIncrementalDepthTurning = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("E14"))
                {
                    lOut_G965ChipsBreaker.PeckingDistanceModeSelect = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("E16"))
                {
                    lOut_G965ChipsBreaker.FactorPeckingDistanceNextPeck = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
                else if (pairParameter.Key.Equals("P11"))
                {
                    lOut_G965ChipsBreaker.DwellTime = this.GetFunctionParameter<double>(pairParameter.Value, (int)pairParameter.Value.First().ParameterType);
                    pairParameter.Value.First().SetFlag(true);
                }
            }

            // This check runs after the loop, so a parsed C10 value is kept. For example, if C10
            // is missing from the dictionary and the property is null, it becomes
            // CreateDefaultValue("C10"). A non-blank value set before the call also survives.
            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.PeckingReturnDistance))
            {
                lOut_G965ChipsBreaker.PeckingReturnDistance = CreateDefaultValue("C10");
            }

            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.MinimumIncrementalDepthMilling))
            {
                lOut_G965ChipsBreaker.MinimumIncrementalDepthMilling = CreateDefaultValue("I13");
            }

            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.SignalSpindleOrientation))
            {
                lOut_G965ChipsBreaker.SignalSpindleOrientation = CreateDefaultValue("I16");
            }

            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.MinimumIncrementalDepthTurning))
            {
                lOut_G965ChipsBreaker.MinimumIncrementalDepthTurning = CreateDefaultValue("E13");
            }

            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.PeckingDistanceModeSelect))
            {
                lOut_G965ChipsBreaker.PeckingDistanceModeSelect = CreateDefaultValue("E14");
            }

            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.FactorPeckingDistanceNextPeck))
            {
                lOut_G965ChipsBreaker.FactorPeckingDistanceNextPeck = CreateDefaultValue("E16");
            }

            // P11 follows the same rule as the codes above it: the default applies only when
            // DwellTime is still null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(lOut_G965ChipsBreaker.DwellTime))
            {
                lOut_G965ChipsBreaker.DwellTime = CreateDefaultValue("P11");
            }
        }
    }
}
