/*
 * Copies the parameters parsed for three machine functions of this language onto their function
 * objects, then fills in defaults for any values still missing. Each Apply method casts the
 * generic function to its concrete type and walks the parameter dictionary. When a key matches a
 * resource string, it converts the first code element of that parameter, passes it to a setter
 * delegate and marks the element through BothHolder63.SetFlag. After the loop, a presence check
 * per property decides whether a default, built from the same resource key, is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Handles five parameters, four typed as double and one as int, each matched by its own
        /// resource key.
        /// </summary>
        private void ApplyEccentricPolygoningFunction(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext contextData)
        {
            // The direct cast throws InvalidCastException if the caller passes any other function
            // type.
            TMCISOLanguageBase.EccentricPolygoning f = (TMCISOLanguageBase.EccentricPolygoning)function;
            // Keys are compared in an if/else-if chain, so one key triggers at most one setter.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in parameters)
            {
                if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(4852)))
                {
                    // Only the first code element of the list is read, and First throws
                    // InvalidOperationException on an empty list. GetFunctionParameter receives
                    // the key as well, so conversion can depend on the parameter name.
                    SingletonHolder0014.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // The flag for each parameter's element comes from its own embedded integer,
                    // and any nonzero value counts as true.
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47164) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(4855)))
                {
                    // This is the only parameter here converted as int, and its default further
                    // down comes from CreateDefaultToolSet rather than CreateDefaultValue.
                    InstanceHolder0652.Invoke(f, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47168) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(2876)))
                {
                    SingletonHolder16.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47172) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(9000)))
                {
                    InstanceHolder594.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47176) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(9089)))
                {
                    StyleHolder.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47180) != 0);
                }
            }
            // Defaults run after the loop, so each check already sees the values that the parsed
            // parameters set. The condition `!SelfHolder0052.Negate(...)` decides whether the
            // default replaces the current value.
            if (!SelfHolder0052.Negate(StaticHolder060.Invoke(f)))
            {
                SingletonHolder0014.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(HasIntegerParameter.Invoke(f)))
            {
                InstanceHolder0652.Invoke(f, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(Nectar.Invoke(f)))
            {
                SingletonHolder16.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(SelfHolder0422.Invoke(f)))
            {
                InstanceHolder594.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(Kestrel.Invoke(f)))
            {
                StyleHolder.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));
            }
        }

        /// <summary>
        /// Reads a single parameter. Its value is built from the raw element combined with the
        /// default material, not plainly converted.
        /// </summary>
        private void ApplyManageWithoutMaterialFunction(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext contextData)
        {
            TMCISOLanguageBase.ManageWithoutMaterial f = (TMCISOLanguageBase.ManageWithoutMaterial)function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in parameters)
            {
                if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(4852)))
                {
                    // The same first element is wrapped twice. One copy goes through Fern,
                    // InstanceHolder30 and SelfHolder117 together with DefaultMaterialProvider's
                    // value. The other is passed unchanged to InstanceHolder0843 along with the
                    // key.
                    TokenHolder118.Invoke(f, InstanceHolder0843.Invoke(
                        StringResources.ReadString(4852),
                        SelfHolder117.Invoke(InstanceHolder30.Invoke(Fern.Invoke(ParameterValueWrapper.Wrap(parameter.Value.First()))), DefaultMaterialProvider.Invoke()),
                        ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47184) != 0);
                }
            }
            // Falls back to the default for the same key when the parameter did not set the value.
            if (!SelfHolder0052.Negate(Lea.Invoke(f)))
            {
                TokenHolder118.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
        }

        /// <summary>
        /// Sets a fixed value first and then reads two double parameters.
        /// </summary>
        private void ApplyPartPickOffFunction(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext contextData)
        {
            TMCISOLanguageBase.PartPickOff f = (TMCISOLanguageBase.PartPickOff)function;
            // This assignment comes before the loop, so every PartPickOff starts with this
            // embedded integer whatever parameters follow.
            SelfInstanceHolder049.Invoke(f, EmbeddedDataReader.ReadInt32(47188));
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in parameters)
            {
                if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(4852)))
                {
                    InstanceHolder867.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47192) != 0);
                }
                // This is a separate if, not an else-if, so each key is tested independently
                // against both resource strings.
                if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(3165)))
                {
                    BothHolder24.Invoke(f, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(47196) != 0);
                }
            }
            // Each of the two properties gets its own default, keyed by the same resource string
            // as its parameter.
            if (!SelfHolder0052.Negate(InstanceHolder1018.Invoke(f)))
            {
                InstanceHolder867.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(HasPartPickOffB.Invoke(f)))
            {
                BothHolder24.Invoke(f, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
            }
        }
    }
}
