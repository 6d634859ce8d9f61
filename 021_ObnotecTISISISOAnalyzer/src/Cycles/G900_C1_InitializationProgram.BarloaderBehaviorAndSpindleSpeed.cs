/*
 * Checks numeric settings, read through this instance's context, against stored lower and upper
 * bounds. When a value is present and out of bounds, it sends a formatted message to
 * Holder53.Report. Each bound check follows the same steps: SelfInstanceHolder034.GetNumber
 * returns a nullable double, StaticHolder004.HasValue gates the comparison, and a StringResources
 * template is formatted into a fresh list. The barloader step runs only in one machine state and
 * then calls Holder66.Complete. The spindle-speed step only reads values, choosing which ones by a
 * stored flag and by Comparison.Compare and InstanceHolder1233.IsEnabled.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;


    public partial class G900_C1_InitializationProgram : MacroFunctionBase
	{
	#region Protected Functions

		/// <summary>
		/// The whole body is skipped unless MachineStateChecker.GetState(this) equals a stored
		/// integer, so in any other state neither the checks nor Holder66.Complete run.
		/// </summary>
		protected void VariableInitializationIntegratedBarloader()
		{
            if (MachineStateChecker.GetState(this) == EmbeddedDataReader.ReadInt32(190196))
            {
				double? feedDiameter = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190200), EmbeddedDataReader.ReadInt32(190204) != 0);
				StaticHolder004.HasValue(ref feedDiameter);
				// Each GetNumber call takes the context from InstanceHolder0392.GetContext(this),
				// an integer key and a flag that is true when a second stored integer is nonzero.
				double? barloaderDiameter1 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190208), EmbeddedDataReader.ReadInt32(190212) != 0);
				double? value;
				double limit;
				if (StaticHolder004.HasValue(ref barloaderDiameter1))
				{
					value = barloaderDiameter1;
					limit = EmbeddedDataReader.ReadDouble(190216);
					// The non-short-circuit & evaluates both sides, but a report needs both: a
					// present value strictly below the limit. With a limit of 25, a value of 20
					// reports and a value of exactly 25 does not.
					if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
					{
					    // A new list is built for every report, so messages from separate checks
					    // never share a list; args and arguments are both aliases of this one
					    // list.
					    List<object> uvwxList = InstanceHolder1006.CreateList();
					    List<object> args = uvwxList;
					    string failureMessage = StringResources.ReadString(40104);
					    value = barloaderDiameter1;
					    MapperHolder.Add(args, SingletonHolder1074.Format(failureMessage, value.ToString()));
					    List<object> arguments = uvwxList;
					    // Every report in this file passes the same StringResources entry as its
					    // second argument; only the formatted message in the list differs between
					    // checks.
					    Holder53.Report(this, StringResources.ReadString(38958), arguments);
					}
				}
				// This value gets two checks, a lower bound and then an upper bound, and both
				// start from the same message template.
				double? barloaderDiameter2 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190224), EmbeddedDataReader.ReadInt32(190228) != 0);
				if (StaticHolder004.HasValue(ref barloaderDiameter2))
				{
					value = barloaderDiameter2;
					limit = EmbeddedDataReader.ReadDouble(190232);
					if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
					{
					    List<object> uvwxList2 = InstanceHolder1006.CreateList();
					    List<object> args2 = uvwxList2;
					    string failureMessage2 = StringResources.ReadString(40117);
					    value = barloaderDiameter2;
					    MapperHolder.Add(args2, SingletonHolder1074.Format(failureMessage2, value.ToString()));
					    List<object> arguments2 = uvwxList2;
					    Holder53.Report(this, StringResources.ReadString(38958), arguments2);
					}
				}
				if (StaticHolder004.HasValue(ref barloaderDiameter2))
				{
					value = barloaderDiameter2;
					// Unlike the other limits, the upper bound is stored as an integer and widened
					// to double for the comparison.
					limit = EmbeddedDataReader.ReadInt32(190240);
					// The test is strictly greater, so a value equal to the stored bound passes
					// without a report.
					if (NullableComparer.GetValue(ref value) > limit & StaticHolder004.HasValue(ref value))
					{
					    List<object> uvwxList3 = InstanceHolder1006.CreateList();
					    List<object> args3 = uvwxList3;
					    string failureMessage3 = StringResources.ReadString(40117);
					    value = barloaderDiameter2;
					    // The upper-bound message is built by SelfInstanceHolder012.Format with an
					    // extra resource string. This is the only difference from the lower-bound
					    // message, which uses the same template.
					    MapperHolder.Add(args3, SelfInstanceHolder012.Format(failureMessage3, value.ToString(), StringResources.ReadString(40130)));
					    List<object> arguments3 = uvwxList3;
					    Holder53.Report(this, StringResources.ReadString(38958), arguments3);
					}
				}
				double? parameter3 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190244), EmbeddedDataReader.ReadInt32(190248) != 0);
				if (StaticHolder004.HasValue(ref parameter3))
				{
					value = parameter3;
					limit = EmbeddedDataReader.ReadDouble(190252);
					if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
					{
					    List<object> uvwxList4 = InstanceHolder1006.CreateList();
					    List<object> args4 = uvwxList4;
					    string failureMessage4 = StringResources.ReadString(40151);
					    value = parameter3;
					    MapperHolder.Add(args4, SingletonHolder1074.Format(failureMessage4, value.ToString()));
					    List<object> arguments4 = uvwxList4;
					    Holder53.Report(this, StringResources.ReadString(38958), arguments4);
					}
				}
				double? parameter4 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190260), EmbeddedDataReader.ReadInt32(190264) != 0);
				if (StaticHolder004.HasValue(ref parameter4))
				{
					value = parameter4;
					limit = EmbeddedDataReader.ReadDouble(190268);
					if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
					{
					    List<object> uvwxList5 = InstanceHolder1006.CreateList();
					    List<object> args5 = uvwxList5;
					    string failureMessage5 = StringResources.ReadString(40164);
					    value = parameter4;
					    MapperHolder.Add(args5, SingletonHolder1074.Format(failureMessage5, value.ToString()));
					    List<object> arguments5 = uvwxList5;
					    Holder53.Report(this, StringResources.ReadString(38958), arguments5);
					}
				}
				double? parameter5 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190276), EmbeddedDataReader.ReadInt32(190280) != 0);
				if (StaticHolder004.HasValue(ref parameter5))
				{
					value = parameter5;
					limit = EmbeddedDataReader.ReadDouble(190284);
					if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
					{
					    List<object> uvwxList6 = InstanceHolder1006.CreateList();
					    List<object> args6 = uvwxList6;
					    string failureMessage6 = StringResources.ReadString(40177);
					    value = parameter5;
					    MapperHolder.Add(args6, SingletonHolder1074.Format(failureMessage6, value.ToString()));
					    List<object> arguments6 = uvwxList6;
					    Holder53.Report(this, StringResources.ReadString(38958), arguments6);
					}
				}
				// Holder66.Complete is called once, after all five checks, no matter how many of
				// them reported.
				Holder66.Complete(this);
			}
		}

		/// <summary>
		/// Runs without any state gate: four lower-bound checks shaped like the barloader ones,
		/// plus one equality test that raises a notification instead of a report.
		/// </summary>
		protected void VariableInitializationMachineBehavior()
		{
			double? parameter1 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190292), EmbeddedDataReader.ReadInt32(190296) != 0);
			double? value;
			double limit;
			if (StaticHolder004.HasValue(ref parameter1))
			{
				value = parameter1;
				limit = EmbeddedDataReader.ReadDouble(190300);
				if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
				{
				    List<object> uvwxList = InstanceHolder1006.CreateList();
				    List<object> args = uvwxList;
				    string failureMessage = StringResources.ReadString(40190);
				    value = parameter1;
				    MapperHolder.Add(args, SingletonHolder1074.Format(failureMessage, value.ToString()));
				    List<object> arguments = uvwxList;
				    Holder53.Report(this, StringResources.ReadString(38958), arguments);
				}
			}
			double? parameter2 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190308), EmbeddedDataReader.ReadInt32(190312) != 0);
			if (StaticHolder004.HasValue(ref parameter2))
			{
				value = parameter2;
				limit = EmbeddedDataReader.ReadDouble(190316);
				if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
				{
				    List<object> uvwxList2 = InstanceHolder1006.CreateList();
				    List<object> args2 = uvwxList2;
				    string failureMessage2 = StringResources.ReadString(40203);
				    value = parameter2;
				    MapperHolder.Add(args2, SingletonHolder1074.Format(failureMessage2, value.ToString()));
				    List<object> arguments2 = uvwxList2;
				    Holder53.Report(this, StringResources.ReadString(38958), arguments2);
				}
			}
			// QueueHolder.Evaluate's result is cast to int, which drops any fractional part,
			// before it is compared with a stored integer. For example, 2.9 becomes 2.
			if ((int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190324), EmbeddedDataReader.ReadDouble(190328), EmbeddedDataReader.ReadInt32(190336) != 0, EmbeddedDataReader.ReadInt32(190340) != 0) == EmbeddedDataReader.ReadInt32(190344))
			{
				// This reuses parameter2 as read above rather than reading it again, so both tests
				// see the same value.
				value = parameter2;
				limit = EmbeddedDataReader.ReadInt32(190348);
				// The equality is exact on a double: 1.0 matches a stored 1, but 1.0000001 does
				// not. A missing parameter2 fails through the HasValue term.
				if (NullableComparer.GetValue(ref value) == limit & StaticHolder004.HasValue(ref value))
				{
				    // Unlike the bound checks, this calls InstanceHolder696.Notify with a resource
				    // string and null, with no list or value text.
				    InstanceHolder696.Notify(this, StringResources.ReadString(40216), null);
				}
			}
			double? parameter3 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190352), EmbeddedDataReader.ReadInt32(190356) != 0);
			if (StaticHolder004.HasValue(ref parameter3))
			{
				value = parameter3;
				limit = EmbeddedDataReader.ReadDouble(190360);
				if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
				{
				    List<object> uvwxList3 = InstanceHolder1006.CreateList();
				    List<object> args3 = uvwxList3;
				    string failureMessage3 = StringResources.ReadString(40301);
				    value = parameter3;
				    MapperHolder.Add(args3, SingletonHolder1074.Format(failureMessage3, value.ToString()));
				    List<object> arguments3 = uvwxList3;
				    Holder53.Report(this, StringResources.ReadString(38958), arguments3);
				}
			}
			double? parameter4 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190368), EmbeddedDataReader.ReadInt32(190372) != 0);
			if (StaticHolder004.HasValue(ref parameter4))
			{
				value = parameter4;
				limit = EmbeddedDataReader.ReadDouble(190376);
				if (NullableComparer.GetValue(ref value) < limit & StaticHolder004.HasValue(ref value))
				{
				    List<object> uvwxList4 = InstanceHolder1006.CreateList();
				    List<object> args4 = uvwxList4;
				    string failureMessage4 = StringResources.ReadString(40314);
				    value = parameter4;
				    MapperHolder.Add(args4, SingletonHolder1074.Format(failureMessage4, value.ToString()));
				    List<object> arguments4 = uvwxList4;
				    Holder53.Report(this, StringResources.ReadString(38958), arguments4);
				}
			}
		}

		/// <summary>
		/// Reads up to six numbers through the same GetNumber path and makes no comparisons or
		/// reports. Which numbers are read depends on a flag and on two conditions.
		/// </summary>
		protected void VariableInitializationSpindleSpeed()
		{
			// The (byte) cast keeps only the low eight bits of the stored integer, so the flag is
			// false when those bits are zero. For example, 256 gives false and 257 gives true.
			bool spindleFlag = (byte)EmbeddedDataReader.ReadInt32(190384) != 0;
			if ((int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190388), EmbeddedDataReader.ReadDouble(190392), EmbeddedDataReader.ReadInt32(190400) != 0, EmbeddedDataReader.ReadInt32(190404) != 0) == EmbeddedDataReader.ReadInt32(190408))
			{
				// The flag's starting value is replaced only when QueueHolder.Evaluate, cast to
				// int, equals its stored integer.
				spindleFlag = (byte)EmbeddedDataReader.ReadInt32(190412) != 0;
			}
			double? speed1 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190416), EmbeddedDataReader.ReadInt32(190420) != 0);
			StaticHolder004.HasValue(ref speed1);
			double? speed2 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190424), EmbeddedDataReader.ReadInt32(190428) != 0);
			StaticHolder004.HasValue(ref speed2);
			// speed3 is read only when the final flag is false.
			if (!spindleFlag)
			{
				double? speed3 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190432), EmbeddedDataReader.ReadInt32(190436) != 0);
				StaticHolder004.HasValue(ref speed3);
			}
			double? speed4 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190440), EmbeddedDataReader.ReadInt32(190444) != 0);
			StaticHolder004.HasValue(ref speed4);
			// The checks are nested, so InstanceHolder1233.IsEnabled is not called at all when
			// Comparison.Compare returns false; speed5 needs both to be true.
			if (Comparison.Compare(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190448), EmbeddedDataReader.ReadInt32(190452) != 0))
			{
				if (InstanceHolder1233.IsEnabled(this))
				{
					double? speed5 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190456), EmbeddedDataReader.ReadInt32(190460) != 0);
					StaticHolder004.HasValue(ref speed5);
				}
			}
			// speed6 is always read, and it is the last read of this step.
			double? speed6 = SelfInstanceHolder034.GetNumber(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190464), EmbeddedDataReader.ReadInt32(190468) != 0);
			StaticHolder004.HasValue(ref speed6);
		}

	#endregion
	}
}
