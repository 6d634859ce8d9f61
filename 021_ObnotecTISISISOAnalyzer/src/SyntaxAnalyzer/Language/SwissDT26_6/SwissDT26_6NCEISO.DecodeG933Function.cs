/*
 * Fills a ThreadingCycle from the keyed code elements of a G933 block, then gives each of its
 * twelve parameters a default where its check calls for one. DecodeG933Function walks the
 * dictionary once and compares each key with twelve resource strings. On a match, it converts the
 * first element of that list with GetFunctionParameter, hands the result to that parameter's
 * Assign helper, and sets a flag on the element from a stored integer. Keys that match none of the
 * strings are skipped without error. A second pass reads each parameter back through its own
 * getter and, when the SelfHolder0052.Negate test on it is false, assigns a default built from the
 * same key string.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Decode the G933 (Thread cutting cycle) function.
        /// </summary>
        /// <param name="_Function">The function to decode.</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function.</param>
        /// <param name="_ProgramContext">The actual program context to keep data about the analysis.</param>
        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast through object compiles for any interface value but throws
            // InvalidCastException at run time when _Function is not a ThreadingCycle; every
            // Assign and Get call below works on this same variable.
            ThreadingCycle a = (ThreadingCycle)(object)_Function;
            // Each key is looked at once, and a key equal to none of the twelve strings falls
            // through every else-if and is ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> @as in _SyntaxCodeElements)
            {
                string key = @as.Key;
                // Keys are compared with string ==, which is ordinal and case-sensitive, so a key
                // must match the resource text exactly to be decoded.
                if (key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is used and any further elements are
                    // ignored; an empty list makes First throw InvalidOperationException.
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    // GetFunctionParameter receives the key together with the wrapped element and
                    // returns a double here, which Holder69 stores on the cycle.
                    Holder69.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    // Each branch reads its own stored integer for this flag: any nonzero value
                    // gives true, zero gives false.
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59444) != 0);
                }
                else if (key == StringResources.ReadString(4855))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    CycleSecondaryAssigner.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59448) != 0);
                }
                else if (key == StringResources.ReadString(2876))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    CycleTertiaryAssigner.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59452) != 0);
                }
                else if (key == StringResources.ReadString(9000))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    // This parameter and the one in the next branch are read as int rather than
                    // double.
                    InstanceHolder0796.Assign(a, this.GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59456) != 0);
                }
                else if (key == StringResources.ReadString(9089))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    Emerald2.Assign(a, this.GetFunctionParameter<int>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59460) != 0);
                }
                else if (key == StringResources.ReadString(8338))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    StaticHolder124.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59464) != 0);
                }
                else if (key == StringResources.ReadString(9074))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    InstanceHolder1126.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59468) != 0);
                }
                else if (key == StringResources.ReadString(9077))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    Sentinel95.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59472) != 0);
                }
                else if (key == StringResources.ReadString(9080))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    SingletonHolder092.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59476) != 0);
                }
                else if (key == StringResources.ReadString(7801))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    InstanceHolder554.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59480) != 0);
                }
                else if (key == StringResources.ReadString(2879))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    ExpressionHolder.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59484) != 0);
                }
                else if (key == StringResources.ReadString(3165))
                {
                    SyntaxAnalyserCodeElement element = @as.Value.First();
                    StaticHolder0862.Assign(a, this.GetFunctionParameter<double>(key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(59488) != 0);
                }
            }
            // Defaults run only after the loop, so this check sees values already decoded from the
            // block. For example, if the block carried only the key for ReadString(4852), Holder69
            // was set in the loop and this test decides whether that value stays or is replaced;
            // the other eleven parameters each go through their own test.
            if (!SelfHolder0052.Negate(InstanceHolder0144.Get(a)))
            {
                // The default is built from the same resource string that keyed the loop branch,
                // so each getter here pairs with the Assign helper of that branch.
                Holder69.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder0763.Get(a)))
            {
                CycleSecondaryAssigner.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder40.Get(a)))
            {
                CycleTertiaryAssigner.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder914.Get(a)))
            {
                // The int-typed parameters take their defaults from
                // InstanceHolder0774.CreateDefaultToolSet instead of
                // InstanceHolder0745.CreateDefaultValue.
                InstanceHolder0796.Assign(a, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(Kiln.Get(a)))
            {
                Emerald2.Assign(a, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0104.Get(a)))
            {
                StaticHolder124.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0123.Get(a)))
            {
                InstanceHolder1126.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder265.Get(a)))
            {
                Sentinel95.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder113.Get(a)))
            {
                SingletonHolder092.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080)));
            }
            if (!SelfHolder0052.Negate(SelfHolder028.Get(a)))
            {
                InstanceHolder554.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801)));
            }
            if (!SelfHolder0052.Negate(SelfHolder083.Get(a)))
            {
                ExpressionHolder.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
            }
            // Each block is independent of the others, so adding a parameter needs both a new
            // branch in the loop and a matching getter-and-default block here.
            if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.Get(a)))
            {
                StaticHolder0862.Assign(a, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
            }
        }
    }
}
