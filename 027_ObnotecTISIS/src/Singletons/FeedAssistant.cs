/*
 * Fills a fixed set of an assistant's parameters with short lists of preset values and keeps a
 * flag on one parameter in step with another. The constructor fills the value lists of up to five
 * parameters, then hands off to SingletonHolder0072, then runs UpdateFeedRateState. Each of those
 * parameters is the first one in the collection from ParameterCollectionProvider that passes a
 * predicate from PredicateCache. SetParameter and RemoveParameter delegate to helpers and then run
 * UpdateFeedRateState again, so the flag on the rate parameter is recomputed after every change.
 * PredicateCache keeps the predicate delegates in static fields that all instances share.
 */
namespace Singletons
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using ISOTextEditor;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.TISIS.ISOAssistant;

    /// <summary>
    /// Builds on ISOAssistantBase and adds preset value lists plus a dependent flag on the rate
    /// parameter.
    /// </summary>
    internal class FeedAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The order is fixed: value lists first, then SingletonHolder0072 with the same function
        /// and editor, and the flag last, so the flag sees the parameters as they stand after all
        /// setup.
        /// </summary>
        public FeedAssistant(IFunction function, ProgramEditor editor, EnumUnit unit, EnumFeedMode feedMode)
            : base(function, editor, unit, feedMode)
        {
            this.InitPrimaryValues();
            this.InitSecondaryValues();
            this.InitTertiaryValues();
            this.InitQuaternaryValues();
            this.InitQuinaryValues();
            SingletonHolder0072.Invoke(this, function, editor);
            this.UpdateFeedRateState();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The helper's result is returned unchanged, but the flag is recomputed even when it
            // reports false.
            bool res = InstanceHolder223.Invoke(this, _Parameter, _Value);
            this.UpdateFeedRateState();
            return res;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As in SetParameter, the flag is refreshed whether or not the removal helper
            // succeeds.
            bool res = SelfHolder059.Invoke(this, _Parameter);
            this.UpdateFeedRateState();
            return res;
        }

        /// <summary>
        /// Picks the mode parameter and the rate parameter, then sets the rate parameter's flag
        /// from one of two resource integers. The integer is turned into a bool by comparing it
        /// with zero.
        /// </summary>
        private void UpdateFeedRateState()
        {
            // MatchesFeedMode uses the same resource string as MatchesPrimaryValue. On an
            // unchanged collection, both lookups return the same parameter that InitPrimaryValues
            // filled.
            AssistantParameter modeParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.FeedModeFilter ?? (PredicateCache.FeedModeFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesFeedMode)));
            AssistantParameter rateParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.ValueFilter ?? (PredicateCache.ValueFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesFeedRate)));
            // With no rate parameter nothing happens; a missing mode parameter only sends control
            // to the fallback branch.
            if (rateParameter != null)
            {
                // All three tests must pass for the first branch, and the && order skips the later
                // calls when modeParameter is null. Resource 68746 is the same string that the
                // first four Init methods give, via SingletonHolder10325, to the last entry of
                // their lists. So the first branch is taken when the mode parameter's value, read
                // through SingletonHolder0477 and HarrowHolder, matches that preset.
                if (modeParameter != null && SingletonHolder02015.Call(modeParameter)
                    && InstanceHolder1182.Invoke(HarrowHolder.Call(SingletonHolder0477.Call(modeParameter)), StringResources.ReadInternedString(68746)))
                {
                    // The return skips the fallback below, so each call sets the flag exactly
                    // once.
                    Sentinel1363.Call(rateParameter, ResourceReader.ReadInt32(32304) != 0);
                    return;
                }

                // Used when the mode parameter is missing, fails SingletonHolder02015, or does not
                // match resource 68746.
                Sentinel1363.Call(rateParameter, ResourceReader.ReadInt32(32308) != 0);
            }
        }

        /// <summary>
        /// Finds the first parameter that passes MatchesPrimaryValue and gives it a new value list;
        /// if none matches, nothing changes. After whatever ProbeMarker.Invoke returns, three
        /// entries are appended in order. The first is a fresh entry with no strings set. The
        /// second gets resources 69694 and 68743. The third gets resources 69635 and 68746.
        /// </summary>
        private void InitPrimaryValues()
        {
            AssistantParameter found = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.PrimaryFilter ?? (PredicateCache.PrimaryFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesPrimaryValue)));
            if (found != null)
            {
                AssistantParameter parameter = found;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                // This entry gets no strings, so it always sits ahead of the two filled presets.
                InstanceHolder0783.Call(values, InstanceHolder0786.Invoke());
                // firstList and secondList are only other names for values, so each Call adds to
                // the same list.
                List<AssistantParameterValue> firstList = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.Call(firstValue, StringResources.ReadInternedString(68743));
                // The entry is appended only after both of its strings are set.
                InstanceHolder0783.Call(firstList, firstValue);
                List<AssistantParameterValue> secondList = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.Call(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.Call(secondList, secondValue);
                // The list is attached only once it holds all its entries.
                SingletonHolder08519.Call(parameter, values);
            }
        }

        /// <summary>
        /// Same steps and strings as InitPrimaryValues, applied to the first parameter that passes
        /// MatchesSecondaryValue.
        /// </summary>
        private void InitSecondaryValues()
        {
            AssistantParameter found = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.SecondaryFilter ?? (PredicateCache.SecondaryFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesSecondaryValue)));
            if (found != null)
            {
                AssistantParameter parameter = found;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.Call(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstList = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.Call(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.Call(firstList, firstValue);
                List<AssistantParameterValue> secondList = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.Call(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.Call(secondList, secondValue);
                SingletonHolder08519.Call(parameter, values);
            }
        }

        /// <summary>
        /// Same steps and strings as InitPrimaryValues, applied to the first parameter that passes
        /// MatchesTertiaryValue.
        /// </summary>
        private void InitTertiaryValues()
        {
            AssistantParameter found = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.TertiaryFilter ?? (PredicateCache.TertiaryFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesTertiaryValue)));
            if (found != null)
            {
                AssistantParameter parameter = found;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.Call(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstList = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.Call(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.Call(firstList, firstValue);
                List<AssistantParameterValue> secondList = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.Call(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.Call(secondList, secondValue);
                SingletonHolder08519.Call(parameter, values);
            }
        }

        /// <summary>
        /// Same steps and strings as InitPrimaryValues, applied to the first parameter that passes
        /// MatchesQuaternaryValue.
        /// </summary>
        private void InitQuaternaryValues()
        {
            AssistantParameter found = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.QuaternaryFilter ?? (PredicateCache.QuaternaryFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesQuaternaryValue)));
            if (found != null)
            {
                AssistantParameter parameter = found;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.Call(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstList = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(firstValue, StringResources.ReadInternedString(69694));
                SingletonHolder10325.Call(firstValue, StringResources.ReadInternedString(68743));
                InstanceHolder0783.Call(firstList, firstValue);
                List<AssistantParameterValue> secondList = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(secondValue, StringResources.ReadInternedString(69635));
                SingletonHolder10325.Call(secondValue, StringResources.ReadInternedString(68746));
                InstanceHolder0783.Call(secondList, secondValue);
                SingletonHolder08519.Call(parameter, values);
            }
        }

        /// <summary>
        /// Same three-entry layout as the other Init methods, but both filled entries use their own
        /// resources (70169/70238 and 70245/70314). Resource 68746 never appears here, so no entry
        /// of this list equals the value that UpdateFeedRateState tests for.
        /// </summary>
        private void InitQuinaryValues()
        {
            AssistantParameter found = ParameterCollectionProvider.Invoke(this).FirstOrDefault(PredicateCache.QuinaryFilter ?? (PredicateCache.QuinaryFilter = new Func<AssistantParameter, bool>(PredicateCache.Instance.MatchesQuinaryValue)));
            if (found != null)
            {
                AssistantParameter parameter = found;
                List<AssistantParameterValue> values = ProbeMarker.Invoke();
                InstanceHolder0783.Call(values, InstanceHolder0786.Invoke());
                List<AssistantParameterValue> firstList = values;
                AssistantParameterValue firstValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(firstValue, StringResources.ReadInternedString(70169));
                SingletonHolder10325.Call(firstValue, StringResources.ReadInternedString(70238));
                InstanceHolder0783.Call(firstList, firstValue);
                List<AssistantParameterValue> secondList = values;
                AssistantParameterValue secondValue = InstanceHolder0786.Invoke();
                SingletonHolder01121.Call(secondValue, StringResources.ReadInternedString(70245));
                SingletonHolder10325.Call(secondValue, StringResources.ReadInternedString(70314));
                InstanceHolder0783.Call(secondList, secondValue);
                SingletonHolder08519.Call(parameter, values);
            }
        }

        /// <summary>
        /// Holds the parameter predicates and a shared instance, so one delegate per predicate can
        /// be built once and reused.
        /// </summary>
        [Serializable]
        internal sealed class PredicateCache
        {
            /// <summary>
            /// The target of every cached delegate below, created once by
            /// SingletonHolder11126.Invoke when the class is first used.
            /// </summary>
            public static readonly PredicateCache Instance = SingletonHolder11126.Invoke();
            /// <summary>
            /// These delegate fields start null and are filled by the first ?? assignment at each
            /// lookup site. Later calls reuse the stored delegate, and two threads racing here
            /// would each store an equivalent delegate.
            /// </summary>
            public static Func<AssistantParameter, bool> FeedModeFilter;
            public static Func<AssistantParameter, bool> ValueFilter;
            public static Func<AssistantParameter, bool> PrimaryFilter;
            public static Func<AssistantParameter, bool> SecondaryFilter;
            public static Func<AssistantParameter, bool> TertiaryFilter;
            public static Func<AssistantParameter, bool> QuaternaryFilter;
            public static Func<AssistantParameter, bool> QuinaryFilter;

            /// <summary>
            /// Passes the text that CalmCobble reads from the parameter, together with resource
            /// 131739, to InstanceHolder1182.
            /// </summary>
            internal bool MatchesFeedMode(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131739));
            }

            /// <summary>
            /// Same test as MatchesFeedMode, against resource 131776.
            /// </summary>
            internal bool MatchesFeedRate(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131776));
            }

            /// <summary>
            /// Uses the same resource as MatchesFeedMode, so the two predicates give the same
            /// answer for every parameter.
            /// </summary>
            internal bool MatchesPrimaryValue(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131739));
            }

            internal bool MatchesSecondaryValue(AssistantParameter parameter)
            {
                // Same test, against resource 131807.
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131807));
            }

            internal bool MatchesTertiaryValue(AssistantParameter parameter)
            {
                // Same test, against resource 131842.
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131842));
            }

            internal bool MatchesQuaternaryValue(AssistantParameter parameter)
            {
                // Same test, against resource 131869.
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131869));
            }

            internal bool MatchesQuinaryValue(AssistantParameter parameter)
            {
                // Same test, against resource 131888, which is used by InitQuinaryValues only.
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131888));
            }
        }
    }
}
