/*
 * Builds fixed choice lists for five assistant parameters and keeps the flags of two other
 * parameters in step with the current values. The base constructor runs first with all four
 * arguments. The body then attaches the lists, hands itself, the parent function and the editor to
 * SingletonHolder0072, and finally runs UpdateParameterStates. SetParameter and RemoveParameter
 * pass their work to helpers and rerun UpdateParameterStates afterwards, so each change or removal
 * refreshes those flags. Every lookup scans the collection from ParameterCollectionProvider and
 * takes the first parameter whose CalmCobble value passes InstanceHolder1182 against an interned
 * key string.
 */
namespace Singletons
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.TISIS.ISOAssistant;

    using ISOTextEditor;

    internal class FeedModeAssistant : ISOAssistantBase
    {
        public FeedModeAssistant(IFunction _ParentFunction, ProgramEditor _CodeEditor, EnumUnit _MachineUnit, EnumFeedMode _MachineCuttingMode) : base(_ParentFunction, _CodeEditor, _MachineUnit, _MachineCuttingMode)
        {
            this.InitializeFirstValueList();
            this.InitializeSecondValueList();
            this.InitializeThirdValueList();
            this.InitializeFourthValueList();
            this.InitializeFifthValueList();
            // Runs only after all five lists are attached, so it sees the parameters with their
            // choices already in place.
            SingletonHolder0072.Invoke(this, _ParentFunction, _CodeEditor);
            // Sets the initial flags from the values present at construction; the same refresh
            // follows every later set or remove.
            this.UpdateParameterStates();
        }

        /// <summary>
        /// Returns the helper's result unchanged. The refresh runs whether that result is true or
        /// false, so the flags are recomputed even when the value is not taken.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool flag = InstanceHolder223.Invoke(this, _Parameter, _Value);
            this.UpdateParameterStates();
            return flag;
        }

        /// <summary>
        /// Like SetParameter, the refresh runs after the helper regardless of its result.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool flag = SelfHolder059.Invoke(this, _Parameter);
            this.UpdateParameterStates();
            return flag;
        }

        /// <summary>
        /// Recomputes the flags set through Sentinel1363 on two parameters. The third parameter
        /// always gets the flag from resource entry 30020. The second gets entry 30024 only when
        /// the first parameter exists, SingletonHolder02015 reports true for it, and its chained
        /// value passes InstanceHolder1182 against string 68746. In every other case it gets entry
        /// 30028. If the second parameter is missing, only the third is set.
        /// </summary>
        private void UpdateParameterStates()
        {
            // Uses the same key as InitializeFirstValueList, so this is the parameter that carries
            // the list built there.
            AssistantParameter primaryParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131739)));
            AssistantParameter secondaryParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131776)));
            AssistantParameter tertiaryParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131919)));
            // Set on every call, independent of the other two parameters; the flag is whether
            // resource integer 30020 is nonzero.
            Sentinel1363.InvokeVirtual(tertiaryParameter, ResourceReader.ReadInt32(30020) != 0);
            if (secondaryParameter != null)
            {
                if ((primaryParameter != null) && SingletonHolder02015.InvokeVirtual(primaryParameter))
                {
                    // String 68746 is also the one passed to SingletonHolder10325 for the second
                    // configured entry of the first list, which links this test to that entry.
                    if (InstanceHolder1182.Invoke(HarrowHolder.InvokeVirtual(SingletonHolder0477.InvokeVirtual(primaryParameter)), StringResources.ReadInternedString(68746)))
                    {
                        Sentinel1363.InvokeVirtual(secondaryParameter, ResourceReader.ReadInt32(30024) != 0);
                        // Returns here so the fallback flag below does not overwrite this one.
                        return;
                    }
                }
                // Reached when the primary parameter is missing, fails SingletonHolder02015, or
                // fails the string test above.
                Sentinel1363.InvokeVirtual(secondaryParameter, ResourceReader.ReadInt32(30028) != 0);
            }
        }

        /// <summary>
        /// Gives the parameter keyed by 131739 a list of three entries: one from
        /// InstanceHolder0786.Invoke added with no further setup, then two each set through
        /// SingletonHolder01121 and SingletonHolder10325 with a pair of interned strings. Nothing
        /// happens if no parameter has that key.
        /// </summary>
        private void InitializeFirstValueList()
        {
            AssistantParameter matchingParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131739)));
            if (matchingParameter != null)
            {
                AssistantParameter parameter = matchingParameter;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                // This leading entry gets no setters, so it keeps whatever state
                // InstanceHolder0786.Invoke gives it.
                InstanceHolder0783.InvokeVirtual(values, InstanceHolder0786.Invoke());
                // firstValues and secondValues both refer to this same list, so every addition
                // lands in values.
                List<AssistantParameterValue> firstValues = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.InvokeVirtual(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.InvokeVirtual(firstValues, firstValue);
                List<AssistantParameterValue> secondValues = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.InvokeVirtual(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.InvokeVirtual(secondValues, secondValue);
                // Attaches the list only after all three entries are in it.
                SingletonHolder08519.InvokeVirtual(parameter, values);
            }
        }

        /// <summary>
        /// Builds the same three-entry list as InitializeFirstValueList, with the same string pairs
        /// 69694/68743 and 69635/68746, for the parameter keyed by 131807.
        /// </summary>
        private void InitializeSecondValueList()
        {
            AssistantParameter matchingParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131807)));
            if (matchingParameter != null)
            {
                AssistantParameter parameter = matchingParameter;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.InvokeVirtual(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstValues = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.InvokeVirtual(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.InvokeVirtual(firstValues, firstValue);
                List<AssistantParameterValue> secondValues = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.InvokeVirtual(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.InvokeVirtual(secondValues, secondValue);
                SingletonHolder08519.InvokeVirtual(parameter, values);
            }
        }

        /// <summary>
        /// Same list and strings as the first two methods, for the parameter keyed by 131842;
        /// skipped if that key is absent.
        /// </summary>
        private void InitializeThirdValueList()
        {
            AssistantParameter matchingParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131842)));
            if (matchingParameter != null)
            {
                AssistantParameter parameter = matchingParameter;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.InvokeVirtual(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstValues = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.InvokeVirtual(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.InvokeVirtual(firstValues, firstValue);
                List<AssistantParameterValue> secondValues = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.InvokeVirtual(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.InvokeVirtual(secondValues, secondValue);
                SingletonHolder08519.InvokeVirtual(parameter, values);
            }
        }

        /// <summary>
        /// Same list and strings again, for the parameter keyed by 131869; skipped if that key is
        /// absent.
        /// </summary>
        private void InitializeFourthValueList()
        {
            AssistantParameter matchingParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131869)));
            if (matchingParameter != null)
            {
                AssistantParameter parameter = matchingParameter;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.InvokeVirtual(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstValues = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.InvokeVirtual(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.InvokeVirtual(firstValues, firstValue);
                List<AssistantParameterValue> secondValues = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.InvokeVirtual(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.InvokeVirtual(secondValues, secondValue);
                SingletonHolder08519.InvokeVirtual(parameter, values);
            }
        }

        /// <summary>
        /// Same three-entry shape for the parameter keyed by 131888, but its two configured entries
        /// use their own strings, 70169/70238 and 70245/70314, unlike the four other lists.
        /// </summary>
        private void InitializeFifthValueList()
        {
            AssistantParameter matchingParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault<AssistantParameter>(candidate => InstanceHolder1182.Invoke(CalmCobble.InvokeVirtual(candidate), StringResources.ReadInternedString(131888)));
            if (matchingParameter != null)
            {
                AssistantParameter parameter = matchingParameter;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.InvokeVirtual(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstValues = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(firstValue, StringResources.ReadInternedString(70169));
                SingletonHolder10325.InvokeVirtual(firstValue, StringResources.ReadInternedString(70238));
                InstanceHolder0783.InvokeVirtual(firstValues, firstValue);
                List<AssistantParameterValue> secondValues = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.InvokeVirtual(secondValue, StringResources.ReadInternedString(70245));
                SingletonHolder10325.InvokeVirtual(secondValue, StringResources.ReadInternedString(70314));
                InstanceHolder0783.InvokeVirtual(secondValues, secondValue);
                // As in the other four methods, the list is attached only once all three entries
                // have been added.
                SingletonHolder08519.InvokeVirtual(parameter, values);
            }
        }
    }
}
