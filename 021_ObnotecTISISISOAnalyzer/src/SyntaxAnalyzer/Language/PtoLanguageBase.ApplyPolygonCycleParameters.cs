/*
 * Copies the parsed arguments of a polygonning-mode function onto that function's cycle
 * parameters. The single method walks the argument dictionary and compares each key against ten
 * names read from string resources. For a match, it converts the first code element under that key
 * to int or double through GetFunctionParameter and stores it with ParameterSetter under the same
 * name. It then sets a flag on that element from an embedded integer. Keys that match none of the
 * names are passed over without effect.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Expects function to be a G951_PolygonningMode and parameters to map each argument name
        /// to its code elements; context is not read here. Arguments are applied in the
        /// dictionary's enumeration order, so an exception partway through leaves the earlier ones
        /// already set.
        /// </summary>
        private void ApplyPolygonCycleParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            // The cast throws InvalidCastException for any other function type, before any
            // parameter is touched.
            G951_PolygonningMode polygonningMode = (G951_PolygonningMode)function;
            // Enumerated by hand; the try/finally below gives the same disposal that a foreach
            // loop would.
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = parameters.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> entry = enumerator.Current;
                    // Every branch follows one pattern. The key must equal the resource string
                    // exactly, since string == is an ordinal comparison. Only the first element of
                    // the list is used, so extra elements under the same key are ignored, and an
                    // empty list makes First throw InvalidOperationException. The branches are
                    // separate ifs rather than else-ifs, so each key is tested against all ten
                    // names.
                    if (entry.Key == ServiceLocator.StringResources.ReadString(4852))
                    {
                        // The target is the cycle view obtained from the mode through AsCycle, and
                        // the stored name is the same resource string that matched the key, so the
                        // lookup name and the stored name stay in step.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(4852), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        // The flag is set on the same first element only after its value has been
                        // stored; it is true when the embedded integer read at this branch's
                        // offset is nonzero, and each branch reads its own offset.
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17236) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(4855))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(4855), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17240) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(2876))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(2876), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17244) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(9000))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(9000), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17248) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(9089))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(9089), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17252) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(8338))
                    {
                        // This name and the one read from resource 9101 are converted as double;
                        // the other eight names are converted as int.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(8338), GetFunctionParameter<double>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17256) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(7801))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(7801), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17260) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(9101))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(9101), GetFunctionParameter<double>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17264) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(9003))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(9003), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17268) != 0);
                    }
                    if (entry.Key == ServiceLocator.StringResources.ReadString(1480))
                    {
                        // Last of the ten names; supporting another argument means adding a branch
                        // with its resource name, its value type and its flag offset.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(polygonningMode), ServiceLocator.StringResources.ReadString(1480), GetFunctionParameter<int>(entry.Key, ServiceLocator.ParameterValueWrapper.Wrap(entry.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(entry.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(17272) != 0);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    // Runs whether the loop ends normally or through an exception from the
                    // cast-free conversion, First or a setter call.
                    enumerator.Dispose();
                }
            }
        }
    }
}
