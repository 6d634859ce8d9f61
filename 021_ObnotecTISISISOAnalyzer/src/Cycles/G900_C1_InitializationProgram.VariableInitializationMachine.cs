/*
 * Checks and prepares a set of nullable values that SelfInstanceHolder034.GetValue reads from the
 * context returned by GetContext(this). Two required values are each checked for presence and
 * range, and the first also for one value, with Holder53.Report called for each failed check.
 * Entries missing from the context are filled in with StoreValue. Only when HasOptions holds does
 * the method go on to store more entries, call SetValue once, and run cross-checks between the
 * first, third and fourth values that can raise further reports. Every key, flag, limit and
 * message text is read from embedded data at a fixed offset, and the method keeps nothing beyond
 * its locals.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Runs top to bottom with no loops; later steps rely on firstState and thirdState captured
        /// earlier, so moving a read below a store changes which value the checks see.
        /// </summary>
        protected void VariableInitializationMachine()
        {
            // The key and a flag (nonzero int taken as true) select the entry; the result may be
            // null, which the checks below treat as absent rather than zero.
            double? firstState = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189988), ServiceLocator.EmbeddedDataReader.ReadInt32(189992) != 0);
            double? current;
            double limit;

            // A missing first value gets its own report with a one-item parameter list; the method
            // does not stop here, so the later checks still run against the null value.
            if (!ServiceLocator.StaticHolder004.HasValue(ref firstState))
            {
                List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.StringResources.ReadString(39480));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(35842), receptionParam);
            }

            // current is passed by ref to the helper calls, so it is reset from firstState before
            // each comparison so that every check starts from the value as read.
            current = firstState;
            limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189996);
            // The comparison only counts when HasValue also holds for current, so a null value is
            // never treated as out of range; the single & evaluates both sides every time.
            bool outOfRange = ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current);
            // The upper limit is only tested when the value is not already below the lower one, so
            // at most one out-of-range report is raised per value.
            if (!outOfRange)
            {
                current = firstState;
                limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190004);
                outOfRange = ServiceLocator.NullableComparer.GetValueOrDefault(ref current) > limit & ServiceLocator.StaticHolder004.HasValue(ref current);
            }
            if (outOfRange)
            {
                List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                string text = ServiceLocator.StringResources.ReadString(39497);
                current = firstState;
                // The report text is built by formatting the message template with the value's
                // string form; outOfRange can only be true when the value is present, so the text
                // is never empty here.
                ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.SingletonHolder1074.Format(text, current.ToString()));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), receptionParam);
            }

            current = firstState;
            limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190008);
            // This equality test is independent of the range check, so a value can produce both an
            // out-of-range report and this one, and a null value produces neither.
            if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current))
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(39510), null);
            }

            // The second value goes through the same presence and range checks as the first, with
            // its own keys and messages, but it has no equality check.
            double? secondState = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190012), ServiceLocator.EmbeddedDataReader.ReadInt32(190016) != 0);
            if (!ServiceLocator.StaticHolder004.HasValue(ref secondState))
            {
                List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.StringResources.ReadString(39567));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(35842), receptionParam);
            }

            current = secondState;
            limit = ServiceLocator.EmbeddedDataReader.ReadDouble(190020);
            outOfRange = ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current);
            if (!outOfRange)
            {
                current = secondState;
                limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190028);
                outOfRange = ServiceLocator.NullableComparer.GetValueOrDefault(ref current) > limit & ServiceLocator.StaticHolder004.HasValue(ref current);
            }
            if (outOfRange)
            {
                List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                string text = ServiceLocator.StringResources.ReadString(39584);
                current = secondState;
                ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.SingletonHolder1074.Format(text, current.ToString()));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), receptionParam);
            }

            // When Check fails for its key, a fixed double from embedded data is stored under
            // another key.
            if (!ServiceLocator.Comparison.Check(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190032), ServiceLocator.EmbeddedDataReader.ReadInt32(190036) != 0))
            {
                ServiceLocator.InstanceHolder843.StoreValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190040), ServiceLocator.EmbeddedDataReader.ReadDouble(190044));
            }
            else
            {
                // When Check passes, the entry is stored only if its value is absent, so an
                // existing value is left unchanged.
                double? optionalState = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190052), ServiceLocator.EmbeddedDataReader.ReadInt32(190056) != 0);
                if (!ServiceLocator.StaticHolder004.HasValue(ref optionalState))
                {
                    ServiceLocator.InstanceHolder843.StoreValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190060), ServiceLocator.EmbeddedDataReader.ReadDouble(190064));
                }
            }

            // Without options the method ends here; the checks and stores above have already been
            // done, and nothing below runs.
            if (!ServiceLocator.InstanceHolder57.HasOptions(this))
            {
                return;
            }

            if (!ServiceLocator.Comparison.Check(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190072), ServiceLocator.EmbeddedDataReader.ReadInt32(190076) != 0))
            {
                ServiceLocator.InstanceHolder843.StoreValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190080), ServiceLocator.EmbeddedDataReader.ReadDouble(190084));
            }
            // thirdState is captured before the store that may follow, so the nullable copy keeps
            // the value as it was before that store.
            double? thirdState = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190092), ServiceLocator.EmbeddedDataReader.ReadInt32(190096) != 0);
            if (!ServiceLocator.Comparison.Check(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190100), ServiceLocator.EmbeddedDataReader.ReadInt32(190104) != 0))
            {
                ServiceLocator.InstanceHolder843.StoreValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190108), ServiceLocator.EmbeddedDataReader.ReadDouble(190112));
            }

            // current is reused for a fresh read that is unrelated to firstState, and it decides
            // which set of three embedded ints goes to SetValue.
            current = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190120), ServiceLocator.EmbeddedDataReader.ReadInt32(190124) != 0);
            limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190128);
            if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current))
            {
                // Both branches pass null as the last argument; they differ only in the three
                // ints.
                int first = ServiceLocator.EmbeddedDataReader.ReadInt32(190132);
                int second = ServiceLocator.EmbeddedDataReader.ReadInt32(190136);
                int third = ServiceLocator.EmbeddedDataReader.ReadInt32(190140);
                current = null;
                ServiceLocator.InstanceHolder0994.SetValue(this, first, second, third, current);
            }
            else
            {
                int first = ServiceLocator.EmbeddedDataReader.ReadInt32(190144);
                int second = ServiceLocator.EmbeddedDataReader.ReadInt32(190148);
                int third = ServiceLocator.EmbeddedDataReader.ReadInt32(190152);
                current = null;
                ServiceLocator.InstanceHolder0994.SetValue(this, first, second, third, current);
            }

            // This cross-check reports only when thirdState equals its embedded value and
            // firstState is either absent or different from its own; an absent thirdState skips
            // it.
            current = thirdState;
            limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190156);
            if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current))
            {
                current = firstState;
                limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190160);
                if (!(ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current)))
                {
                    List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                    ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.StringResources.ReadString(39597));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(39628), receptionParam);
                }
            }

            // Both thresholds are read once and then used by the two independent checks below.
            double? fourthState = ServiceLocator.SelfInstanceHolder034.GetValue(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(190164), ServiceLocator.EmbeddedDataReader.ReadInt32(190168) != 0);
            double firstThreshold = ServiceLocator.EmbeddedDataReader.ReadDouble(190172);
            double secondThreshold = ServiceLocator.EmbeddedDataReader.ReadDouble(190180);

            current = fourthState;
            limit = firstThreshold;
            // A fourthState above the first threshold is reported unless firstState equals its
            // embedded value; the message joins a prefix, the value text and a suffix.
            if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) > limit & ServiceLocator.StaticHolder004.HasValue(ref current))
            {
                current = firstState;
                limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190188);
                if (!(ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current)))
                {
                    List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                    string text = ServiceLocator.StringResources.ReadString(38945);
                    current = fourthState;
                    ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.SelfInstanceHolder012.Concat(text, current.ToString(), ServiceLocator.StringResources.ReadString(39774)));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(39793), receptionParam);
                }
            }

            // This block runs whether or not the one above did, so a value above both thresholds
            // can produce two reports. Here the exemption depends on thirdState rather than
            // firstState.
            current = fourthState;
            limit = secondThreshold;
            if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) > limit & ServiceLocator.StaticHolder004.HasValue(ref current))
            {
                current = thirdState;
                limit = ServiceLocator.EmbeddedDataReader.ReadInt32(190192);
                if (!(ServiceLocator.NullableComparer.GetValueOrDefault(ref current) == limit & ServiceLocator.StaticHolder004.HasValue(ref current)))
                {
                    List<object> receptionParam = ServiceLocator.InstanceHolder1006.CreateList();
                    string text = ServiceLocator.StringResources.ReadString(38945);
                    current = fourthState;
                    // The prefix is the same as in the block above, but the suffix and the report
                    // message keys differ, so the two reports can be told apart.
                    ServiceLocator.MapperHolder.Add(receptionParam, ServiceLocator.SelfInstanceHolder012.Concat(text, current.ToString(), ServiceLocator.StringResources.ReadString(39931)));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(39950), receptionParam);
                }
            }
        }
    }
}
