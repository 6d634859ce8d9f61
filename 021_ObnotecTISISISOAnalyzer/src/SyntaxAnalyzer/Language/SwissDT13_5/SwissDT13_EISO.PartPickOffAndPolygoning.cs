/*
 * Fills three kinds of interpreted-function objects from a map of parsed parameter names to code
 * elements. Each method casts the incoming function to its concrete type and walks the map. For
 * each recognized key it converts the first code element into a typed value and hands it, with the
 * target object, to a per-parameter holder. It then sets a flag on that same element from embedded
 * data. A second pass checks each parameter on the object and assigns a default built from the
 * parameter's message name when the check's condition holds.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// The cast below throws InvalidCastException if function is not an EccentricPolygoning, so
        /// callers must route only that type here.
        /// </summary>
        private void ProcessEccentricPolygoning(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            var polygoning = (EccentricPolygoning)function;

            // Keys are matched by exact string equality against resource messages, and unmatched
            // keys are skipped silently. Dictionary keys are unique, so each parameter is applied
            // at most once per call.
            foreach (var entry in parameters)
            {
                if (entry.Key == StringResources.GetMessage(4852))
                {
                    // Only the first code element is read and any further ones are ignored. An
                    // empty list makes First throw InvalidOperationException.
                    SingletonHolder0014.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    // The flag is true only when the embedded integer is nonzero. It is set on the
                    // same element that supplied the value.
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70172) != 0);
                }
                else if (entry.Key == StringResources.GetMessage(4855))
                {
                    // This parameter is converted as an int, while the other four are converted as
                    // double.
                    InstanceHolder0652.Invoke(polygoning, this.GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70176) != 0);
                }
                else if (entry.Key == StringResources.GetMessage(2876))
                {
                    SingletonHolder16.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70180) != 0);
                }
                else if (entry.Key == StringResources.GetMessage(9000))
                {
                    InstanceHolder594.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70184) != 0);
                }
                else if (entry.Key == StringResources.GetMessage(9089))
                {
                    StyleHolder.Invoke(polygoning, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70188) != 0);
                }
            }

            // The default checks run only after the loop, so each check sees whatever the
            // parameter map already assigned. A default is written only when the negated holder
            // result is false.
            if (!SelfHolder0052.Negate(StaticHolder060.Invoke(polygoning)))
            {
                SingletonHolder0014.Invoke(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
            }

            if (!SelfHolder0052.Negate(HasIntegerParameter.Invoke(polygoning)))
            {
                // This default comes from CreateDefaultToolSet on a different holder, not from
                // CreateDefaultValue.
                InstanceHolder0652.Invoke(polygoning, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855)));
            }

            if (!SelfHolder0052.Negate(Nectar.Invoke(polygoning)))
            {
                SingletonHolder16.Invoke(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2876)));
            }

            if (!SelfHolder0052.Negate(SelfHolder0422.Invoke(polygoning)))
            {
                InstanceHolder594.Invoke(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9000)));
            }

            if (!SelfHolder0052.Negate(Kestrel.Invoke(polygoning)))
            {
                StyleHolder.Invoke(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9089)));
            }
        }

        /// <summary>
        /// Throws InvalidCastException unless function is a ManageWithoutMaterial. Only one key is
        /// recognized here.
        /// </summary>
        private void ProcessManageWithoutMaterial(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            var manageWithoutMaterial = (ManageWithoutMaterial)function;

            foreach (var entry in parameters)
            {
                if (entry.Key == StringResources.GetMessage(4852))
                {
                    // The value is not converted through GetFunctionParameter. Instead, the
                    // wrapped first element goes through Fern, then InstanceHolder30, and is then
                    // combined with DefaultMaterialProvider's result by SelfHolder117.
                    // InstanceHolder0843 takes that result plus the key message and the wrapped
                    // element, and its output is what gets assigned.
                    TokenHolder118.Invoke(manageWithoutMaterial, InstanceHolder0843.Invoke(StringResources.GetMessage(4852), SelfHolder117.Invoke(InstanceHolder30.Invoke(Fern.Invoke(ParameterValueWrapper.Wrap(entry.Value.First()))), DefaultMaterialProvider.Invoke()), ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70192) != 0);
                }
            }

            if (!SelfHolder0052.Negate(Lea.Invoke(manageWithoutMaterial)))
            {
                TokenHolder118.Invoke(manageWithoutMaterial, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
            }
        }

        /// <summary>
        /// Throws InvalidCastException unless function is a PartPickOff.
        /// </summary>
        private void ProcessPartPickOff(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            var partPickOff = (PartPickOff)function;

            // An embedded integer is applied to the object before any parameter is read, so the
            // parameter handling below runs on top of it.
            SelfInstanceHolder049.Invoke(partPickOff, EmbeddedDataReader.GetInt(70196));
            foreach (var entry in parameters)
            {
                if (entry.Key == StringResources.GetMessage(4852))
                {
                    InstanceHolder867.Invoke(partPickOff, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70200) != 0);
                }

                // This is a separate if rather than else-if, so every entry is tested against both
                // keys.
                if (entry.Key == StringResources.GetMessage(3165))
                {
                    BothHolder24.Invoke(partPickOff, this.GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(70204) != 0);
                }
            }

            if (!SelfHolder0052.Negate(InstanceHolder1018.Invoke(partPickOff)))
            {
                InstanceHolder867.Invoke(partPickOff, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
            }

            // This follows the same default pattern as above: the second parameter gets its
            // default from its message name when the check's condition holds.
            if (!SelfHolder0052.Negate(HasPartPickOffB.Invoke(partPickOff)))
            {
                BothHolder24.Invoke(partPickOff, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(3165)));
            }
        }
    }
}
