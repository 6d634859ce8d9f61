/*
 * Copies coolant-related integer parameters from parsed code elements into a coolant management
 * cycle. Each incoming parameter key is compared with names loaded from string resources. On a
 * match, its first element is read as an int and stored on the cycle, and that element gets a flag
 * from embedded data at the same index. Keys that match no name are ignored.
 */
using System.Collections.Generic;
using System.Linq;

using Data = Obnotec.TISIS.ISOAnalyzer.Data;
using Functions = Obnotec.TISIS.ISOAnalyzer.Functions;
using Cycles = Obnotec.TISIS.ISOAnalyzer.Cycles;
using Language = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Resource ids for parameter names, paired by index with CoolantParameterFlagIds, so both
        /// arrays must keep the same length and order.
        /// </summary>
        private static readonly int[] CoolantParameterNameIds = { 4852, 9086, 7801, 9092, 9095, 9614, 9101, 9003, 1480, 8329, 8332 };

        private static readonly int[] CoolantParameterFlagIds = { 48908, 48912, 48916, 48920, 48924, 48928, 48932, 48936, 48940, 48944, 48948 };

        private void ApplyInterpretedFunction(Functions.IInterpretableFunction parsedFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // Throws InvalidCastException if the function is not a coolant management cycle.
            Cycles.G908_PP_BASE_ASIA_CoolantManagement cycle = (Cycles.G908_PP_BASE_ASIA_CoolantManagement)parsedFunction;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> entry in parameters)
            {
                for (int i = 0; i < CoolantParameterNameIds.Length; i++)
                {
                    // Names are read again for every entry.
                    string parameterName = StringResources.ReadString(CoolantParameterNameIds[i]);
                    if (entry.Key == parameterName)
                    {
                        // First() throws if a matching key has an empty element list; any later
                        // elements are ignored.
                        var firstElement = entry.Value.First();
                        var value = this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(firstElement));
                        ParameterSetter.SetParameter(DateRange.AsCycle(cycle), parameterName, value);
                        // The flag is true when the embedded int at the paired index is non-zero.
                        BothHolder63.SetFlag(firstElement, EmbeddedDataReader.ReadInt32(CoolantParameterFlagIds[i]) != 0);
                        // Stops after the first matching name for this key.
                        break;
                    }
                }
            }
        }
    }
}
