/*
 * Copies parameter values from a parsed block into a user-socket management cycle instruction. The
 * method walks every entry of the block. For each of thirteen recognised parameter names, it takes
 * the entry's first code element and converts it through GetFunctionParameter. It stores the
 * result on the object returned by DateRange.AsCycle for the instruction. It then marks that same
 * element through BothHolder63.SetFlag with a yes/no value read from embedded data. Keys that
 * match none of the names are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Each entry pairs a parameter name with the code elements parsed for it. The loop fills
        /// the instruction in place and returns nothing, so a block with no entries leaves the
        /// instruction untouched.
        /// </summary>
        private void LoadCycleParameters(IInterpretableFunction currentFunction, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> currentBlock, 
            ProgramContext currentPc)
        {
            // The cast throws InvalidCastException if the function passed in is of any other type,
            // so only this instruction may be routed here.
            var instruction = (G949_PP_ManagementUserSocket)currentFunction;
            // The enumerator is taken by hand so the finally block below can dispose of it even
            // when a conversion or lookup inside the loop throws.
            var element = currentBlock.GetEnumerator();

            try
            {
                while (element.MoveNext())
                {
                    var current = element.Current;

                    // Names are compared with string.Equals, which is ordinal and case-sensitive,
                    // and the chain stops at the first match. A key matching none of the thirteen
                    // names falls through with no effect. Each test reads its resource string
                    // again, so a key that matches a late branch costs several lookups.
                    if (current.Key.Equals(StringResources.ReadString(4852)))
                    {
                        // Only the first element of the key's list is used and any further
                        // elements are ignored. An empty list makes First() throw
                        // InvalidOperationException, which ends the loop and leaves the parameters
                        // already set in place. The same resource string both matches the key and
                        // names the parameter, so the stored name always equals the block key.
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(4852),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        // The flag value is fixed per branch and does not depend on the element:
                        // the embedded integer is read, and any non-zero value gives true. The
                        // offsets step by four per branch, from 64220 here to 64268 in the last
                        // branch.
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64220) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(4855)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(4855),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64224) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(2876)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(2876),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64228) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9000)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9000),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64232) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9089)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9089),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64236) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9074)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9074),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64240) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9077)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9077),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64244) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9080)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9080),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64248) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9083)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9083),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64252) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9086)))
                    {
                        // This is the only branch converted as double, while every other
                        // recognised parameter is read as int. Changing a parameter's type
                        // therefore means changing its own branch here.
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9086),
                            GetFunctionParameter<double>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64256) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(9092)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(9092),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64260) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(2879)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(2879),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64264) != 0);
                    }
                    else if (current.Key.Equals(StringResources.ReadString(2873)))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(instruction), StringResources.ReadString(2873),
                            GetFunctionParameter<int>(current.Key, ParameterValueWrapper.Wrap(current.Value.First())));
                        BothHolder63.SetFlag(current.Value.First(), EmbeddedDataReader.ReadInt32(64268) != 0);
                    }
                }
            }
            finally
            {
                // The null check skips disposal if GetEnumerator gave no enumerator. Disposal runs
                // whether the loop ends normally or through an exception.
                if (element != null)
                {
                    element.Dispose();
                }
            }
        }
    }
}
