/*
 * Copies the parameters of a parsed free-axis-switching call onto a FreeAxisForSwitching object in
 * two passes. The first pass walks the parameter dictionary and matches each key against seven
 * resource strings. For a match it converts the key's first code element to an int and hands it to
 * that key's Invoke helper, then marks the element through BothHolder63.SetFlag. The second pass
 * runs once all keys are handled. For each of the same seven keys it checks the function object
 * and, when the check fails, supplies a default built from the key string. Because the passes run
 * in this order, each check sees any value the first pass set.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The cast below expects function to be a FreeAxisForSwitching; any other type throws
        /// InvalidCastException before the object is touched.
        /// </summary>
        private void ApplyFreeAxisSwitching(

            IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters,
            ProgramContext context)
        {
            var freeAxisForswitchingFunction
                = (FreeAxisForSwitching)function;

            // Keys matching none of the seven strings fall through every branch and are ignored
            // without error. The dictionary's enumeration order decides the order in which the
            // setters run.
            foreach (

                KeyValuePair<string,

                List<SyntaxAnalyserCodeElement>> parameter

                in parameters)
            {
                // Keys are compared with string ==, which is ordinal and case-sensitive. Only the
                // first element of the value list is used. An empty list makes First throw
                // InvalidOperationException, and any extra elements are ignored.
                if (parameter.Key == StringResources.ReadString(2879))
                {
                    // The element is wrapped and converted to int by GetFunctionParameter under
                    // this key. The result goes with the function to InstanceHolder1247, the same
                    // helper the second pass calls for this key's default.
                    InstanceHolder1247.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    // The flag comes from an embedded integer and is true for any nonzero value.
                    // Each branch reads its own offset, stepping by four from 31208 here to 31232
                    // in the last branch.
                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31208) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(2873))
                {
                    // Same pattern as the first branch, with SingletonHolder0304 as the setter and
                    // offset 31212 for the flag.
                    SingletonHolder0304.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31212) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(3165))
                {
                    SingletonHolder1075.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31216) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(4852))
                {
                    // Same pattern again, with StaticHolder0032 and offset 31220; only the helper
                    // and offset differ between branches.
                    StaticHolder0032.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31220) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(4855))
                {
                    StaticHolder0332.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31224) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(2876))
                {
                    ContactBook.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31228) != 0);
                }
                else if (parameter.Key == StringResources.ReadString(9098))
                {
                    // This is the last recognised key; its setter InstanceHolder933 and offset
                    // 31232 close the chain.
                    InstanceHolder933.Invoke(

                        freeAxisForswitchingFunction,
                        GetFunctionParameter<int>(

                            parameter.Key,
                            ParameterValueWrapper.Wrap(

                                parameter.Value.First())));

                    BothHolder63.SetFlag(

                        parameter.Value.First(),
                        EmbeddedDataReader.ReadInt32(31232) != 0);
                }
            }

            // Each check here pairs a value read from the function with the setter used in the
            // loop: OptionHolder with InstanceHolder1247, then InstanceHolder11011 with
            // SingletonHolder0304, and so on in the same order. The default is applied only when
            // SelfHolder0052.Negate returns false for that value. It is built by
            // CreateDefaultToolSet from the same key string the loop matched.
            if (!SelfHolder0052.Negate(

                OptionHolder.Invoke(freeAxisForswitchingFunction)))

                InstanceHolder1247.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(2879)));

            // Example: suppose the loop already passed a parsed value to SingletonHolder0304. If
            // Negate then returns true for InstanceHolder11011's result, that value stays.
            // Otherwise SingletonHolder0304 is called a second time with the default.
            if (!SelfHolder0052.Negate(

                InstanceHolder11011.Invoke(freeAxisForswitchingFunction)))

                SingletonHolder0304.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(2873)));

            if (!SelfHolder0052.Negate(

                BothHolder22.Invoke(freeAxisForswitchingFunction)))

                SingletonHolder1075.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(3165)));

            if (!SelfHolder0052.Negate(

                SingletonHolder0284.Invoke(freeAxisForswitchingFunction)))

                StaticHolder0032.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(4852)));

            if (!SelfHolder0052.Negate(

                InstanceHolder895.Invoke(freeAxisForswitchingFunction)))

                StaticHolder0332.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(4855)));

            if (!SelfHolder0052.Negate(

                InstanceHolder84.Invoke(freeAxisForswitchingFunction)))

                ContactBook.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(2876)));

            // The method returns nothing. All results stay on the function object through these
            // Invoke calls.
            if (!SelfHolder0052.Negate(

                InstanceHolder0436.Invoke(freeAxisForswitchingFunction)))

                InstanceHolder933.Invoke(

                    freeAxisForswitchingFunction,
                    InstanceHolder0774.CreateDefaultToolSet(

                        StringResources.ReadString(9098)));

        }
    }
}
