/*
 * Each decoder takes the syntax elements of one block, grouped by address letter, and casts the
 * function to its concrete cycle type. For each address letter it recognises, it converts the
 * first element to an int or double, stores the value, and flags that element with a boolean. The
 * boolean is true when EmbeddedDataReader returns a nonzero integer at that letter's own index.
 * G944 and G945 write through ParameterSetter on the cycle view from DateRange.AsCycle. G950
 * assigns properties directly, then replaces any field for which SelfHolder0052.Negate returns
 * false with a default for its letter. Address letters that are not listed are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Only address D is read, as an int; if the block has no D, the parameter is never set
        /// here.
        /// </summary>
        private void ApplySwitchingSpindleToolCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when given any other function type, so
            // the caller must pass a G944 cycle object.
            G944_PP_EvoDECO2032_SwitchingSpindleTool cycle = (G944_PP_EvoDECO2032_SwitchingSpindleTool)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> ElementoCodigoKey4 in _SyntaxCodeElements)
            {
                if (ElementoCodigoKey4.Key == "D")
                {
                    // First() throws on an empty list, so every key present needs at least one
                    // element; elements after the first under the same letter are not read.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "D", GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First())));
                    // The flag depends only on the embedded integer, not on the parsed value; for
                    // example, a stored 0 gives false for every D.
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31300) != 0);
                }
            }
        }

        /// <summary>
        /// Reads D and E as ints and N as a double into the G945 cycle; each letter has its own
        /// flag index.
        /// </summary>
        private void ApplyCleaningBackSpindleCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same cast rule as G944: any other function type throws here.
            G945_PP_EvoDECO_CleaningBackSpindleManagement cycle = (G945_PP_EvoDECO_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> ElementoCodigoKey4 in _SyntaxCodeElements)
            {
                if (ElementoCodigoKey4.Key == "D")
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "D", GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First())));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31304) != 0);
                }
                else if (ElementoCodigoKey4.Key == "E")
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "E", GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First())));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31308) != 0);
                }
                else if (ElementoCodigoKey4.Key == "N")
                {
                    // N goes through GetFunctionParameter<double>, so a fractional value is kept,
                    // while D and E use the int conversion.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), "N", GetFunctionParameter<double>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First())));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31312) != 0);
                }
            }
        }

        /// <summary>
        /// Fills the A, J, K and R ints and the W double of the SetToolRotation object, then
        /// supplies defaults for any that fail the check.
        /// </summary>
        public override void DecodeG950Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            SetToolRotation toolRotation = (SetToolRotation)_Function;
            // Dictionary keys are unique, so each letter is handled at most once per call, and
            // each branch writes a separate field, so iteration order does not change the result.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> ElementoCodigoKey4 in _SyntaxCodeElements)
            {
                if (ElementoCodigoKey4.Key == "A")
                {
                    toolRotation.A = GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First()));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31316) != 0);
                }
                else if (ElementoCodigoKey4.Key == "J")
                {
                    toolRotation.J = GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First()));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31320) != 0);
                }
                else if (ElementoCodigoKey4.Key == "K")
                {
                    toolRotation.K = GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First()));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31324) != 0);
                }
                else if (ElementoCodigoKey4.Key == "R")
                {
                    toolRotation.R = GetFunctionParameter<int>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First()));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31328) != 0);
                }
                else if (ElementoCodigoKey4.Key == "W")
                {
                    // W is the only address here converted as a double, matching the separate
                    // default factory used for it below.
                    toolRotation.W = GetFunctionParameter<double>(ElementoCodigoKey4.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElements[ElementoCodigoKey4.Key].First()));
                    BothHolder63.SetFlag(_SyntaxCodeElements[ElementoCodigoKey4.Key].First(), EmbeddedDataReader.GetInt(31332) != 0);
                }
            }
            // These checks run after the loop, so they cover both letters missing from the block
            // and letters whose decoded value fails Negate.
            if (!SelfHolder0052.Negate(toolRotation.A))
            {
                // A, J, K and R share CreateDefaultToolSet, keyed by their letter.
                toolRotation.A = InstanceHolder0774.CreateDefaultToolSet("A");
            }
            if (!SelfHolder0052.Negate(toolRotation.J))
            {
                toolRotation.J = InstanceHolder0774.CreateDefaultToolSet("J");
            }
            if (!SelfHolder0052.Negate(toolRotation.K))
            {
                toolRotation.K = InstanceHolder0774.CreateDefaultToolSet("K");
            }
            if (!SelfHolder0052.Negate(toolRotation.R))
            {
                toolRotation.R = InstanceHolder0774.CreateDefaultToolSet("R");
            }
            if (!SelfHolder0052.Negate(toolRotation.W))
            {
                // W takes its default from CreateDefaultValue on a different holder.
                toolRotation.W = InstanceHolder0745.CreateDefaultValue("W");
            }
        }
    }
}
