/*
 * Copies parameter values from parsed syntax code elements onto a ThreadingCycle, then supplies
 * defaults. DecodeG933Function matches each dictionary key against twelve resource strings. For a
 * matching key it converts the first element of that key's list to a double or an int through
 * GetFunctionParameter and hands the result to the paired static setter. It also writes a flag on
 * that same element through BothHolder63.SetFlag. A second pass runs only after the loop: it reads
 * twelve values back from the cycle and, where SelfHolder0052.Negate returns false, stores a value
 * built from the same resource string.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Works by mutating the cycle in place and returns nothing, so callers see its result only
        /// through the setters and getters named here.
        /// </summary>
        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast is unchecked, so any _Function that is not a ThreadingCycle throws
            // InvalidCastException before any value is set.
            ThreadingCycle threadingCycle = (ThreadingCycle)_Function;

            // Dictionary keys are unique, so each branch below runs at most once per call. Keys
            // that match none of the twelve strings fall through every branch and are skipped
            // without error.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> setCode in _SyntaxCodeElements)
            {
                // String == compares ordinally and case-sensitively, so a key that differs only in
                // letter case matches no branch.
                if (setCode.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is used, and later elements under the
                    // same key are ignored. An empty list makes First() throw
                    // InvalidOperationException. The key goes along with the wrapped element so
                    // GetFunctionParameter knows which parameter it is reading.
                    Holder69.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    // The flag is a stored Int32 turned into a bool by comparing it with zero.
                    // Each branch reads its own offset, stepping by 4 from 47364 here to 47408 in
                    // the twelfth branch, so each branch reads a separate Int32.
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47364) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(4855))
                {
                    CycleSecondaryAssigner.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47368) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(2876))
                {
                    CycleTertiaryAssigner.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47372) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(9000))
                {
                    // This branch and the next read the element as int rather than double. Their
                    // defaults below also come from CreateDefaultToolSet instead of
                    // CreateDefaultValue.
                    InstanceHolder0796.SetValue(threadingCycle, this.GetFunctionParameter<int>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47376) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(9089))
                {
                    Emerald2.SetValue(threadingCycle, this.GetFunctionParameter<int>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47380) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(8338))
                {
                    // The remaining double branches follow the same three steps: take the first
                    // element, convert it, set it, then flag that element.
                    StaticHolder124.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47384) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(9074))
                {
                    InstanceHolder1126.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47388) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(9077))
                {
                    Sentinel95.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47392) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(9080))
                {
                    SingletonHolder092.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47396) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(7801))
                {
                    InstanceHolder554.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47400) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(2879))
                {
                    ExpressionHolder.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47404) != 0);
                }
                else if (setCode.Key == StringResources.ReadString(3165))
                {
                    StaticHolder0862.SetValue(threadingCycle, this.GetFunctionParameter<double>(setCode.Key, ParameterValueWrapper.Wrap(setCode.Value.First())));
                    BothHolder63.SetFlag(setCode.Value.First(), EmbeddedDataReader.ReadInt32(47408) != 0);
                }
            }

            // Runs only after the loop, so the test sees values just parsed as well as anything
            // already on the cycle. The getter InstanceHolder0144 is a different member from the
            // setter Holder69 below. The default is written only when Negate returns false, and it
            // is keyed by the same resource string (4852) as the first loop branch.
            if (!SelfHolder0052.Negate(InstanceHolder0144.GetValue(threadingCycle)))
            {
                Holder69.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }

            if (!SelfHolder0052.Negate(SingletonHolder0763.GetValue(threadingCycle)))
            {
                CycleSecondaryAssigner.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder40.GetValue(threadingCycle)))
            {
                CycleTertiaryAssigner.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder914.GetValue(threadingCycle)))
            {
                // Uses InstanceHolder0774.CreateDefaultToolSet, matching the int read in the loop
                // for resource 9000. The ten double parameters use
                // InstanceHolder0745.CreateDefaultValue.
                InstanceHolder0796.SetValue(threadingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }

            if (!SelfHolder0052.Negate(Kiln.GetValue(threadingCycle)))
            {
                // Same pattern for the second int parameter, keyed by resource 9089.
                Emerald2.SetValue(threadingCycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder0104.GetValue(threadingCycle)))
            {
                StaticHolder124.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder0123.GetValue(threadingCycle)))
            {
                InstanceHolder1126.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder265.GetValue(threadingCycle)))
            {
                Sentinel95.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));
            }

            // Because Negate alone decides whether a default is written, a parsed value can still
            // be replaced here if its getter result makes Negate return false.
            if (!SelfHolder0052.Negate(SingletonHolder113.GetValue(threadingCycle)))
            {
                SingletonHolder092.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080)));
            }

            if (!SelfHolder0052.Negate(SelfHolder028.GetValue(threadingCycle)))
            {
                InstanceHolder554.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801)));
            }

            if (!SelfHolder0052.Negate(SelfHolder083.GetValue(threadingCycle)))
            {
                ExpressionHolder.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
            }

            // This is the last of twelve checks, and each pairs one getter with one setter. Adding
            // a parameter means adding a loop branch and a check here that share one resource
            // string, plus a new flag offset.
            if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.GetValue(threadingCycle)))
            {
                StaticHolder0862.SetValue(threadingCycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
            }
        }
    }
}
