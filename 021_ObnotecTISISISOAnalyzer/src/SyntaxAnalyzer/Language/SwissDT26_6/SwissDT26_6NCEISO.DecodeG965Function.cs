/*
 * Fills the seven chips breaker cycle parameters of a G965 function from the block's code
 * elements, then fills any still undefined ones with defaults. The first pass matches each address
 * key against fixed resource strings and flags the matched element as used. The second pass must
 * run after it, so that values written in the block win over defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        // machining cycles address decoder methods

        /// <summary>
        /// Sets the chips breaker machining cycle parameters from the code elements of the block and gives the missing ones their default value.
        /// </summary>
        public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so passing any other function type throws InvalidCastException; the
            // caller must hand this decoder a chips breaker function.
            var function = (Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction) _Function;
            // Each entry maps an address key to its code elements; keys matching none of the seven
            // resource strings set nothing and are left unflagged.
            foreach (var parametersList in _SyntaxCodeElements)
                if (parametersList.Key == StringResources.ReadString(2879))
                {
                    // Only the first code element of the list is read, and First throws on an
                    // empty list, so every entry must hold at least one element; later elements
                    // keep their IsUsed state.
                    function.DeeperitationIncrementZ = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                    // The used flag is read from an embedded integer at a fixed offset and is true
                    // when that integer is nonzero; each branch reads its own offset.
                    parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59492) != 0;
                }
                else
                    if (parametersList.Key == StringResources.ReadString(2873))
            {
                // Dictionary keys are unique, so each entry can match at most one branch of this
                // chain and sets one property at most.
                function.DeeperitationIncrementZ1 = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59496) != 0;
            }
            else
                        if (parametersList.Key == StringResources.ReadString(3165))
            {
                function.DeeperitationIncrementZ2 = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59500) != 0;
            }
            else
                            if (parametersList.Key == StringResources.ReadString(9077))
            {
                function.DeeperitationIncrementV = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59504) != 0;
            }
            else
                                if (parametersList.Key == StringResources.ReadString(9080))
            {
                // The retraction values are read through the same generic parameter call as the
                // increments, as doubles.
                function.RetractionDistance = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59508) != 0;
            }
            else
                                    if (parametersList.Key == StringResources.ReadString(9083))
            {
                function.RetractionDistanceExtended = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59512) != 0;
            }
            else
                                        if (parametersList.Key == StringResources.ReadString(8338))
            {
                function.ActivationAngleLt30 = this.GetFunctionParameter<double>(parametersList.Key, parametersList.Value.First().Context);
                parametersList.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(59516) != 0;
            }

            // Parameters not given in the block get their default value
            if (!function.DeeperitationIncrementZ.IsDefined)
                function.DeeperitationIncrementZ = GetDefaultParameter(StringResources.ReadString(2879));
            // Each default is looked up with the same resource key the loop matched on, so a
            // property and its default stay tied to one address; a defined value from the block is
            // never overwritten here.
            if (!function.DeeperitationIncrementZ1.IsDefined)
                function.DeeperitationIncrementZ1 = GetDefaultParameter(StringResources.ReadString(2873));
            if (!function.DeeperitationIncrementZ2.IsDefined)
                function.DeeperitationIncrementZ2 = GetDefaultParameter(StringResources.ReadString(3165));
            if (!function.DeeperitationIncrementV.IsDefined)
                function.DeeperitationIncrementV = GetDefaultParameter(StringResources.ReadString(9077));
            if (!function.RetractionDistance.IsDefined)
                function.RetractionDistance = GetDefaultParameter(StringResources.ReadString(9080));
            if (!function.RetractionDistanceExtended.IsDefined)
                function.RetractionDistanceExtended = GetDefaultParameter(StringResources.ReadString(9083));
            // This is the last parameter checked; the default lookups run one after another, in
            // the same order as the matching chain above.
            if (!function.ActivationAngleLt30.IsDefined)
                function.ActivationAngleLt30 = GetDefaultParameter(StringResources.ReadString(8338));
        }
    }
}
