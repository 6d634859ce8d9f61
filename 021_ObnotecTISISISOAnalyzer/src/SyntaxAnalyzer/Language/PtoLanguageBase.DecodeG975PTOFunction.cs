/*
 * Turns the parsed words of a G975 block into parameters on a G975_ExternalHelicoidalMillingCycle.
 * Each key in the syntax elements is compared with eight resource strings. On a match, the first
 * element's value is converted to int or double, stored on the cycle under that name through
 * ParameterSetter, and that element's IsDecoded flag is set from a stored integer. Keys matching
 * none of the eight are left untouched.
 */
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// _SyntaxCodeElements maps each parameter name to the elements parsed for it.
        /// </summary>
        public void DecodeG975PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type throws InvalidCastException before any
            // parameter is set.
            G975_ExternalHelicoidalMillingCycle l_Function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G975_ExternalHelicoidalMillingCycle)_Function;

            // The == tests below compare strings ordinally and case-sensitively, so a key that
            // differs from a resource string only in case matches no branch.
            foreach(var l_SyntaxCodeElementKey in _SyntaxCodeElements)
            {
                var l_Key = l_SyntaxCodeElementKey.Key;
                var tzZ = l_SyntaxCodeElementKey.Value;
                // Inside a branch l_Key equals this resource string, so the name given to
                // SetParameter is the key's own text.
                if (l_Key == StringResources.ReadString(4855))
                {
                    // First() throws InvalidOperationException when this key's list is empty; any
                    // further elements in the list are ignored.
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(4855), this.GetFunctionParameter<int>(l_Key, tzZ.First().Value));
                    // The flag is true only when the integer read is nonzero; each branch reads
                    // its own integer, at offsets rising by 4 from 18320 to 18348.
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18320) != 0;
                }
                else if (l_Key == StringResources.ReadString(9089))
                {
                    // Like the first and fourth names, this value is converted with
                    // GetFunctionParameter<int>; the other five names use the double overload.
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(9089), this.GetFunctionParameter<int>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18324) != 0;
                }
                else if (l_Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(8338), this.GetFunctionParameter<double>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18328) != 0;
                }
                else if (l_Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(9098), this.GetFunctionParameter<int>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18332) != 0;
                }
                else if (l_Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(8329), this.GetFunctionParameter<double>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18336) != 0;
                }
                else if (l_Key == StringResources.ReadString(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(8335), this.GetFunctionParameter<double>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18340) != 0;
                }
                else if (l_Key == StringResources.ReadString(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(2879), this.GetFunctionParameter<double>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18344) != 0;
                }
                else if (l_Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(l_Function), StringResources.ReadString(3165), this.GetFunctionParameter<double>(l_Key, tzZ.First().Value));
                    tzZ.First().IsDecoded = EmbeddedDataReader.ReadInt32(18348) != 0;
                }
            }
        }

    }
}
