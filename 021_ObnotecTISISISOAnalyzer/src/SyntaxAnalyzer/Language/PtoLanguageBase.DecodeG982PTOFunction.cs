/*
 * Parameters of a G982 cycle are copied from syntax-analysed code elements onto the cycle object.
 * DecodeG982PTOFunction walks the keyed element lists and, for each key it recognises, calls
 * ApplyG982Parameter with a type argument and a flag chosen for that key. ApplyG982Parameter
 * converts the list's first element into a typed value, stores it on the cycle under the same key
 * and then marks that element with the flag.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {

        /// <summary>
        /// The function must already be a G982_ExternalSpiralPolygonMillingCycle, because it is
        /// cast straight to that type.
        /// </summary>
        public void DecodeG982PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type raises InvalidCastException here before
            // any parameter is set.
            G982_ExternalSpiralPolygonMillingCycle cycle = (G982_ExternalSpiralPolygonMillingCycle)_Function;

            // Keys are handled independently, so the dictionary's enumeration order does not
            // affect which parameters get set.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> entry in _SyntaxCodeElements)
            {
                // Each key is compared against message resources in a fixed order, and the first
                // match wins. A key matching none of them is skipped without error.
                if (entry.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    // Each branch fixes two things: the value type, int or double, and a flag that
                    // is true when the embedded integer read for that branch is non-zero.
                    this.ApplyG982Parameter<int>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18604) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(2876))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18608) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(9089))
                {
                    this.ApplyG982Parameter<int>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18612) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(8338))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18616) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(9074))
                {
                    this.ApplyG982Parameter<int>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18620) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(9098))
                {
                    this.ApplyG982Parameter<int>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18624) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(8329))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18628) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(8335))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18632) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(2879))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18636) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(2873))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18640) != 0);
                }
                else if (entry.Key == ServiceLocator.StringResources.GetMessage(3165))
                {
                    this.ApplyG982Parameter<double>(cycle, entry, ServiceLocator.EmbeddedDataReader.GetInt(18644) != 0);
                }
            }
        }

        /// <summary>
        /// The list in the entry must hold at least one element, because First() throws
        /// InvalidOperationException on an empty list. Only that first element is used.
        /// </summary>
        private void ApplyG982Parameter<T>(G982_ExternalSpiralPolygonMillingCycle _Cycle, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Entry, bool _Flag)
        {
            // The entry's key serves twice, once to select the conversion in
            // GetFunctionParameter<T> and once as the parameter name on the cycle.
            ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(_Cycle), _Entry.Key, this.GetFunctionParameter<T>(_Entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(_Entry.Value.First())));
            // The flag is set only after the value has been stored, and on the same first element.
            ServiceLocator.BothHolder63.SetFlag(_Entry.Value.First(), _Flag);
        }
    }
}
