/*
 * Copies parsed values of three machining cycles onto their cycle objects. Each method casts the
 * incoming function to its cycle type and walks the grouped code elements by key. For each key it
 * recognises, it reads the first element as an int or double through GetFunctionParameter and
 * stores it on the cycle under that same key name. It then sets a flag on that element from an
 * embedded integer. Keys that match no branch are skipped, and only the first element of each list
 * is read.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Handles the G917 cycle with seven recognised keys, three parsed as int and four as
        /// double.
        /// </summary>
        private void ApplyPolygoningCycleParameters(IInterpretableFunction func, IDictionary<string, List<SyntaxAnalyserCodeElement>> dataElements, ProgramContext context) // G917 Decentered Movement Polygoning
        {
            // This is a direct cast, so a function of any other type throws InvalidCastException
            // instead of being skipped.
            var data = (G917_DecenteredMovementPolygoning)func;
            // Dictionary keys are distinct, so each recognised parameter is set at most once per
            // call, in the dictionary's enumeration order.
            foreach (var key in dataElements)
            {
                var function = key.Value;
                // The key is compared with a resource string, and the same string is reused as the
                // parameter name, so the dictionary key and the cycle parameter name are always
                // identical.
                if (key.Key == ServiceLocator.StringResources.ReadString(4852))
                {
                    // First() throws InvalidOperationException on an empty list, and any elements
                    // after the first are ignored. For example, a key whose list holds [e1, e2]
                    // yields e1's value and leaves e2 untouched.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(4852), GetFunctionParameter<double>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    // The flag comes from an embedded integer at an offset specific to this branch
                    // and is true for any nonzero value. It is applied after the parameter is set,
                    // to the same first element.
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16264) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(9000))
                {
                    // This branch has the same shape as the one above, but the value is parsed as
                    // int, so the type argument alone decides the conversion.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(9000), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16268) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(8338))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(8338), GetFunctionParameter<double>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16272) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(4855))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(4855), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16276) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(1480))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(1480), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16280) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(2879))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(2879), GetFunctionParameter<double>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16284) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(3165))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(3165), GetFunctionParameter<double>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16288) != 0);
                }
            }
        }

        /// <summary>
        /// Handles the G929 cycle with two keys. The key it shares with G917 is parsed here as int,
        /// where G917 parses it as double, so each method carries its own typing for a shared name.
        /// </summary>
        private void ApplyShiftingOrientationParameters(IInterpretableFunction func, IDictionary<string, List<SyntaxAnalyserCodeElement>> dataElements, ProgramContext context) // G929 Shifting Orientation Spindle
        {
            // Throws InvalidCastException if func is not this cycle type.
            var data = (G929_ShiftingOrientationSpindle)func;
            foreach (var key in dataElements)
            {
                var function = key.Value;
                if (key.Key == ServiceLocator.StringResources.ReadString(4852))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(4852), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    // Each branch reads a different embedded offset, so flags are set per cycle
                    // and per key. Two cycles that use the same key do not share a flag value.
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16292) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(2876))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(2876), GetFunctionParameter<double>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16296) != 0);
                }
            }
        }

        /// <summary>
        /// Handles the G930 cycle with two keys, both parsed as int. Both keys also appear in G917,
        /// where the first is parsed as double and the second as int.
        /// </summary>
        private void ApplyManagementWithoutMaterialParameters(IInterpretableFunction func, IDictionary<string, List<SyntaxAnalyserCodeElement>> dataElements, ProgramContext context) // G930 Management without material
        {
            var data = (G930_ManagementWithoutMaterial)func;
            foreach (var key in dataElements)
            {
                var function = key.Value;
                if (key.Key == ServiceLocator.StringResources.ReadString(4852))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(4852), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16300) != 0);
                }
                else if (key.Key == ServiceLocator.StringResources.ReadString(4855))
                {
                    // As in the other methods, an empty element list under this key makes First()
                    // throw before either call runs.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(data), ServiceLocator.StringResources.ReadString(4855), GetFunctionParameter<int>(key.Key, ServiceLocator.ParameterValueWrapper.Wrap(function.First())));
                    ServiceLocator.BothHolder63.SetFlag(function.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16304) != 0);
                }
            }
        }
    }
}
