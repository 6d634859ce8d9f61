/*
 * Fills a TurboVariables object from parsed syntax elements and then applies defaults. Each
 * dictionary entry's key is compared against twelve resource strings. On a match, the entry's
 * first element is converted to Double or Int32, stored on the object through a setter chosen for
 * that key, and then flagged. Keys that match nothing are skipped. After the loop, twelve checks
 * on the object run in the same key order and can store a default through the same setters, so
 * anything set in the loop is already visible to those checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using ExpressionInterpreter;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// _Function must be a TurboVariables instance. _ProgramContext is not read in this method.
        /// </summary>
        public void DecodeG805Function(IInterpretableFunction _Function,
                                       IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
                                       ProgramContext _ProgramContext)
        {
            // This is a direct cast, so any other IInterpretableFunction throws
            // InvalidCastException before any element is read.
            TurboVariables l_Turbo = (TurboVariables)_Function;

            // The enumerator is disposed in the finally block below, including when a conversion
            // or setter throws partway through the loop.
            IEnumerator<KeyValuePair<String, List<SyntaxAnalyserCodeElement>>> l_Enumerator = LightHolder.GetEnumerator(_SyntaxCodeElements);
            try
            {
                // Entries are visited in the dictionary's enumeration order. Each entry reaches at
                // most one branch: the first one whose resource string matches its key.
                while (InstanceHolder0964.MoveNext(l_Enumerator))
                {
                    KeyValuePair<String, List<SyntaxAnalyserCodeElement>> l_SyntaxCodeLine = EnumeratorCurrent.GetCurrent(l_Enumerator);
                    String l_Key = InstanceHolder1103.GetKey(ref l_SyntaxCodeLine);
                    List<SyntaxAnalyserCodeElement> l_Elements = PairValueAccessor.GetElements(ref l_SyntaxCodeLine);

                    // Only the first element of each list is used and any extra elements are
                    // ignored. An empty list makes First() throw InvalidOperationException, which
                    // ends decoding for the whole call.
                    if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(4852)))
                    {
                        // For example, a key matching resource 4852 has its first element
                        // converted as Double and stored through SetDoubleResult. That same
                        // element is then flagged according to whether the embedded integer at
                        // 68036 is nonzero.
                        BothHolder32.SetDoubleResult(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        // Each branch reads its own embedded integer, at offsets 68036 through
                        // 68080 in steps of 4, in the same order as the branches. Only whether
                        // that integer is nonzero matters.
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68036) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(4855)))
                    {
                        // This value is converted as Double even though it is stored through
                        // SetIntResult. Its post-loop default also comes from CreateDefaultValue,
                        // not CreateDefaultToolSet.
                        InstanceHolder016.SetIntResult(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68040) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(9089)))
                    {
                        // Keys converted as Int32 (this one and those for 9074, 9077, 9080 and
                        // 7801) get their post-loop defaults from CreateDefaultToolSet. Keys
                        // converted as Double get theirs from CreateDefaultValue.
                        InstanceHolder145.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68044) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(8338)))
                    {
                        InstanceHolder1143.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68048) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(9074)))
                    {
                        Holder01.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68052) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(9077)))
                    {
                        FeedParameterSetter.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68056) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(9080)))
                    {
                        StaticHolder001.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68060) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(7801)))
                    {
                        Compass.Invoke(l_Turbo, GetFunctionParameter<Int32>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68064) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(9003)))
                    {
                        SingletonHolder0922.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68068) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(2879)))
                    {
                        InstanceHolder0486.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68072) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(2873)))
                    {
                        InstanceHolder452.Invoke(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68076) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(l_Key, StringResources.ReadString(3165)))
                    {
                        // This is the last branch. A key that matches none of the twelve strings
                        // falls through with no effect, and its elements are not flagged here.
                        ScopeHolder.SetParameter(l_Turbo, GetFunctionParameter<Double>(l_Key, ParameterValueWrapper.Wrap(l_Elements.First())));
                        BothHolder63.SetFlag(l_Elements.First(), EmbeddedDataReader.ReadInt32(68080) != 0);
                    }
                }
            }
            finally
            {
                // The null check guards the dispose call. An exception raised inside the loop
                // still propagates after disposal.
                if (l_Enumerator != null)
                    InstanceHolder794.DisposeEnumerator(l_Enumerator);
            }

            // These checks run only after every entry has been processed. Each one reads l_Turbo,
            // passes the result through SelfHolder0052.Negate and inverts it. When that is true,
            // the parameter receives a default created from the same resource string its loop
            // branch matched.
            if (!SelfHolder0052.Negate(InstanceHolder1139.Invoke(l_Turbo)))
                BothHolder32.SetDoubleResult(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            if (!SelfHolder0052.Negate(InstanceHolder11712.Invoke(l_Turbo)))
                InstanceHolder016.SetIntResult(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            // This pairs with the resource 9089 branch. The setter is InstanceHolder145 in both
            // places, and the default is built by CreateDefaultToolSet because the loop converts
            // this key as Int32.
            if (!SelfHolder0052.Negate(InstanceHolder727.Invoke(l_Turbo)))
                InstanceHolder145.Invoke(l_Turbo, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089)));
            if (!SelfHolder0052.Negate(SelfHolder0952.Invoke(l_Turbo)))
                InstanceHolder1143.Invoke(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            if (!SelfHolder0052.Negate(FifthFlagReader.Invoke(l_Turbo)))
                Holder01.Invoke(l_Turbo, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9074)));
            if (!SelfHolder0052.Negate(StaticHolder0802.Invoke(l_Turbo)))
                FeedParameterSetter.Invoke(l_Turbo, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9077)));
            if (!SelfHolder0052.Negate(InstanceHolder0596.Invoke(l_Turbo)))
                StaticHolder001.Invoke(l_Turbo, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9080)));
            if (!SelfHolder0052.Negate(InstanceHolder0633.Invoke(l_Turbo)))
                Compass.Invoke(l_Turbo, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(7801)));
            if (!SelfHolder0052.Negate(SingletonHolder0213.Invoke(l_Turbo)))
                SingletonHolder0922.Invoke(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9003)));
            if (!SelfHolder0052.Negate(StaticHolder089.Invoke(l_Turbo)))
                InstanceHolder0486.Invoke(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
            if (!SelfHolder0052.Negate(EleventhFlagReader.Invoke(l_Turbo)))
                InstanceHolder452.Invoke(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2873)));
            // This is the last of the twelve defaults and uses ScopeHolder.SetParameter, as the
            // resource 3165 branch does. The checks follow the branch order exactly, one per
            // parameter, so a new parameter needs both a loop branch and a matching check here.
            if (!SelfHolder0052.Negate(BothHolder50.Invoke(l_Turbo)))
                ScopeHolder.SetParameter(l_Turbo, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
        }
    }
}
