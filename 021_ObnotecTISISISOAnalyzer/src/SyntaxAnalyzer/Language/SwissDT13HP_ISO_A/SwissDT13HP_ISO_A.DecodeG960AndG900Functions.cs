/*
 * Decodes the parsed parameter elements of G960 and G900 calls into typed function objects for the
 * SwissDT13HP_ISO_A dialect. Each decoder casts the incoming function to its concrete cycle or
 * initialisation type and writes values into it through static holder objects. For G960 and G900
 * C2, the element dictionary is scanned by parameter name. The first element of each matched entry
 * is converted with GetFunctionParameter and flagged through BothHolder63, and afterwards a
 * per-parameter check decides whether a default value is written instead. G900 C1 only stores one
 * integer read from embedded data.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Fills an InclinedThreadMilling cycle from up to seven named parameters; three are read
        /// as int and four as double, as set by the generic type passed to GetFunctionParameter.
        /// </summary>
        protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if the caller passes any other function
            // type, so this decoder must only receive an InclinedThreadMilling instance.
            TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling tInclinedThreadMillingCycle = (TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling)_Function;

            // Keys that match none of the seven names are skipped silently; because dictionary
            // keys are unique, each branch runs at most once per call.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> tFunction in _SyntaxCodeElements)
            {
                if (tFunction.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is used; further elements under the same
                    // key are ignored, and an empty list makes First() throw
                    // InvalidOperationException.
                    SelfInstanceHolder124.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    // The flag value comes from embedded data at a separate offset per parameter,
                    // so each parameter can be flagged differently without changing this code.
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68596) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(4855))
                {
                    InstanceHolder775.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68600) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(2876))
                {
                    TokenHolder30.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68604) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(9000))
                {
                    InstanceHolder0044.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68608) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(9089))
                {
                    SingletonHolder0844.Set(tInclinedThreadMillingCycle, GetFunctionParameter<int>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68612) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(8338))
                {
                    Onyx.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68616) != 0);
                }
                else if (tFunction.Key == StringResources.ReadString(9074))
                {
                    SingletonHolder0465.Set(tInclinedThreadMillingCycle, GetFunctionParameter<double>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68620) != 0);
                }
            }

            // Runs only after the whole dictionary has been scanned. The presence test reads a
            // different holder from the one written in the loop; when Negate returns false for it,
            // a default tool set created for the same parameter name is written through the same
            // holder as the loop branch.
            if (!SelfHolder0052.Negate(InstanceHolder543.Get(tInclinedThreadMillingCycle)))
                SelfInstanceHolder124.Set(tInclinedThreadMillingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));

            // Double-valued parameters take their fallback from CreateDefaultValue, while the int
            // ones use CreateDefaultToolSet, matching the types read in the loop.
            if (!SelfHolder0052.Negate(DepthPresence.Get(tInclinedThreadMillingCycle)))
                InstanceHolder775.Set(tInclinedThreadMillingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));

            if (!SelfHolder0052.Negate(Holder34.Get(tInclinedThreadMillingCycle)))
                TokenHolder30.Set(tInclinedThreadMillingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));

            if (!SelfHolder0052.Negate(SingletonHolder50.Get(tInclinedThreadMillingCycle)))
                InstanceHolder0044.Set(tInclinedThreadMillingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));

            if (!SelfHolder0052.Negate(InstanceHolder0282.Get(tInclinedThreadMillingCycle)))
                SingletonHolder0844.Set(tInclinedThreadMillingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089)));

            if (!SelfHolder0052.Negate(InstanceHolder0562.Get(tInclinedThreadMillingCycle)))
                Onyx.Set(tInclinedThreadMillingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));

            // Last of seven fallbacks, one per parameter, each keyed with the same resource string
            // as its loop branch.
            if (!SelfHolder0052.Negate(SingletonHolder032.Get(tInclinedThreadMillingCycle)))
                SingletonHolder0465.Set(tInclinedThreadMillingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
        }
        /// <summary>
        /// Ignores the element dictionary entirely; the stored value depends only on embedded data.
        /// </summary>
        public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            TMCISOLanguageBase.ProgramInitialisationCuttingC1 tPI = (TMCISOLanguageBase.ProgramInitialisationCuttingC1)_Function;

            // Stores a single integer read from embedded data into the initialisation object.
            SelfHolder0232.Set(tPI, EmbeddedDataReader.ReadInt32(68624));
        }

        /// <summary>
        /// Handles the counter-spindle channel initialisation: a fixed integer first, then one
        /// optional int parameter under the same key as the first G960 parameter.
        /// </summary>
        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel tPI = (TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel)_Function;

            // Written before the scan, so it is set regardless of which elements are present.
            InstanceHolder0514.Set(tPI, EmbeddedDataReader.ReadInt32(68628));

            // Same scan pattern as G960 but for a single key; its flag uses its own embedded
            // offset.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> tFunction in _SyntaxCodeElements)
            {
                if (tFunction.Key == StringResources.ReadString(4852))
                {
                    SingletonHolder118.Set(tPI, GetFunctionParameter<int>(tFunction.Key, ParameterValueWrapper.Wrap(tFunction.Value.First())));
                    BothHolder63.SetFlag(tFunction.Value.First(), EmbeddedDataReader.ReadInt32(68632) != 0);
                }
            }

            // Fallback for the single parameter, again guarded by a separate holder read and
            // Negate, and written through the same holder as the loop.
            if (!SelfHolder0052.Negate(InstanceHolder463.Get(tPI)))
                SingletonHolder118.Set(tPI, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
        }
    }
}
