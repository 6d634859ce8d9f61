/*
 * Reads ten numeric variables for the current context through ReadVariable and sends a report to
 * Holder53.Report for each check that fails, without stopping at the first failure. The id and
 * flag for each read, and the limit each value is compared with, come from EmbeddedDataReader at
 * fixed offsets rather than being written in the code. A missing first, second or third variable
 * is reported, while a missing fourth to tenth variable is skipped silently.
 * TokenHolder102.Execute runs once, after the checks on the second variable and before the third
 * is read. One call can therefore raise several reports, and none of them changes the order or set
 * of later checks.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Runs every check top to bottom and returns nothing, so callers see the outcome only
        /// through the reports sent with this instance as their source.
        /// </summary>
        protected void VariableInitializationPart()
        {
            // Scratch copy reused by every block; each block assigns it from its own valueN before
            // reading it, so nothing carries over from one block to the next.
            double? current;
            // Holds the current block's stored limit; like current, it is reassigned before each
            // use.
            double limit;

            // The variable id and the boolean flag both come from EmbeddedDataReader; the flag is
            // true for any nonzero stored integer.
            double? value1 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189572), ServiceLocator.EmbeddedDataReader.ReadInt32(189576) != 0);

            // A missing first variable gets the shared report text read at 35842 and a one-item
            // argument list; the second and third variables reuse that same text with their own
            // argument.
            if (!ServiceLocator.StaticHolder004.HasValue(ref value1))
            {
                List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.StringResources.ReadString(38790));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(35842), arguments);
            }
            else
            {
                current = value1;
                // The limit is a double read from the embedded data, so changing it there moves
                // the threshold with no change to this code.
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189580);

                // The left side becomes 1 when the value is above the limit, or NaN, and 0 when it
                // is at or below it, and that result must equal a stored integer. So the stored
                // number decides the direction: with 1, a value of 7 against a limit of 5 gives 1
                // == 1 and reports. With 0, only values at or below the limit report. Since ==
                // binds tighter than &, both sides are evaluated, and HasValue is already true in
                // this branch. The report carries null instead of an argument list.
                if ((!(ServiceLocator.NullableComparer.GetValueOrDefault(ref current) <= limit) ? 1 : 0) == ServiceLocator.EmbeddedDataReader.ReadInt32(189588) & ServiceLocator.StaticHolder004.HasValue(ref current))
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38807), null);
            }

            // This magnitude check runs after the if/else, but only when the first parameter was
            // found. Its limit comes from Evaluate on the current context rather than from a fixed
            // stored number. For example, a value of -12 is compared as 12.
            if (ServiceLocator.StaticHolder004.HasValue(ref value1) && ServiceLocator.PenRack.Abs((double)ServiceLocator.Session.GetValue(ref value1)) > ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189592), ServiceLocator.EmbeddedDataReader.ReadDouble(189596), ServiceLocator.EmbeddedDataReader.ReadInt32(189604) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(189608) != 0))
            {
                // Built only after the first variable's magnitude has passed the Evaluate result.
                List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                string message = ServiceLocator.StringResources.ReadString(38945);
                current = value1;
                // Nullable double ToString gives the value's text in the current culture, so -12
                // appears as -12 with its sign even though it was compared as 12.
                ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
            }

            // The second variable is read and checked in the same way as the first, but with a
            // lower-limit test instead of a stored direction.
            double? value2 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189612), ServiceLocator.EmbeddedDataReader.ReadInt32(189616) != 0);

            // A missing second variable is reported with the shared text and the argument read at
            // 39069.
            if (!ServiceLocator.StaticHolder004.HasValue(ref value2))
            {
                List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.StringResources.ReadString(39069));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(35842), arguments);
            }
            else
            {
                current = value2;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189620);

                // Reports only when the value is strictly below its limit, so equal passes: with a
                // limit of 0, a value of -0.5 reports and a value of 0 does not.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39086);
                    current = value2;
                    // The argument is the message formatted with the value's text, and the report
                    // uses the text at 38958, the same one used by every out-of-range report here.
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // Sits between the second and third blocks, so it runs after the first two variables
            // are read and before the third is read; moving it changes that order.
            ServiceLocator.TokenHolder102.Execute(this);

            // The third variable is read after Execute has returned.
            double? value3 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189628), ServiceLocator.EmbeddedDataReader.ReadInt32(189632) != 0);

            // A missing third variable is reported with the shared text and the argument at 39099.
            if (!ServiceLocator.StaticHolder004.HasValue(ref value3))
            {
                List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.StringResources.ReadString(39099));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(35842), arguments);
            }
            else
            {
                current = value3;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189636);

                // Same strict lower-limit test as the second variable, with the limit read at
                // 189636.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39116);
                    current = value3;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // Warns when the third parameter's magnitude is larger than the second's. Only
            // absolute values are compared, so 5 against -8 compares 5 with 8 and does not warn.
            // Like the check on parameter one, this runs after the if/else, but only when
            // parameters two and three were both found.
            if (ServiceLocator.StaticHolder004.HasValue(ref value3) && ServiceLocator.StaticHolder004.HasValue(ref value2) && ServiceLocator.PenRack.Abs((double)ServiceLocator.Session.GetValue(ref value3)) > ServiceLocator.PenRack.Abs((double)ServiceLocator.Session.GetValue(ref value2)))
            {
                // Reads the same message text as the third variable's lower-limit report above.
                List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                string message = ServiceLocator.StringResources.ReadString(39116);
                current = value3;
                // The value text is taken before the magnitudes are dropped, so value3 = -9
                // against value2 = 4 reports with -9 and 4 as written, since 9 > 4.
                string text = current.ToString();
                string separator = ServiceLocator.StringResources.ReadString(39129);
                current = value2;
                // Four parts go to SingletonHolder0822.Format: the message, the third value's
                // text, a separator string and the second value's text. Single-value reports use
                // SingletonHolder1074 instead.
                ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder0822.Format(message, text, separator, current.ToString()));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
            }

            // From the fourth variable on, a missing value is passed over without a report; only a
            // present value is tested.
            double? value4 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189644), ServiceLocator.EmbeddedDataReader.ReadInt32(189648) != 0);

            // The block only runs when a value was found, so the fourth variable's limit is read
            // only in that case.
            if (ServiceLocator.StaticHolder004.HasValue(ref value4))
            {
                current = value4;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189652);

                // Strict lower-limit test; a value equal to the limit read at 189652 does not
                // report.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39148);
                    current = value4;
                    // Formatted with the message read at 39148, which is distinct from every other
                    // block's message.
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The fifth variable follows the fourth's pattern, with its own id, limit and message
            // offsets.
            double? value5 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189660), ServiceLocator.EmbeddedDataReader.ReadInt32(189664) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value5))
            {
                current = value5;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189668);

                // Reports when the fifth value is below the limit read at 189668, for example 2
                // against a limit of 3.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39161);
                    current = value5;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The sixth variable is checked the same way, and skipped with no report when it is
            // missing.
            double? value6 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189676), ServiceLocator.EmbeddedDataReader.ReadInt32(189680) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value6))
            {
                current = value6;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189684);

                // Strict lower-limit test against the value read at 189684.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39174);
                    current = value6;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The seventh variable uses the same optional read and lower-limit test.
            double? value7 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189692), ServiceLocator.EmbeddedDataReader.ReadInt32(189696) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value7))
            {
                current = value7;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189700);

                // Reports only below the limit; equal or greater passes silently.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39187);
                    current = value7;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The eighth variable follows the same optional lower-limit pattern.
            double? value8 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189708), ServiceLocator.EmbeddedDataReader.ReadInt32(189712) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value8))
            {
                current = value8;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189716);

                // The limit comes from offset 189716, so each block's threshold can differ.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39200);
                    current = value8;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The ninth variable uses the same optional lower-limit pattern.
            double? value9 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189724), ServiceLocator.EmbeddedDataReader.ReadInt32(189728) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value9))
            {
                current = value9;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189732);

                // Strict lower-limit test; NaN never reports here because NaN < limit is false.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39213);
                    current = value9;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }

            // The tenth and last variable is checked; after this block the method returns, with no
            // summary beyond the reports already sent.
            double? value10 = ServiceLocator.SelfInstanceHolder034.ReadVariable(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(189740), ServiceLocator.EmbeddedDataReader.ReadInt32(189744) != 0);

            if (ServiceLocator.StaticHolder004.HasValue(ref value10))
            {
                current = value10;
                limit = ServiceLocator.EmbeddedDataReader.ReadDouble(189748);

                // Same strict test against the value read at 189748; when the value is equal to
                // the limit, nothing is reported.
                if (ServiceLocator.NullableComparer.GetValueOrDefault(ref current) < limit & ServiceLocator.StaticHolder004.HasValue(ref current))
                {
                    List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
                    string message = ServiceLocator.StringResources.ReadString(39226);
                    current = value10;
                    ServiceLocator.MapperHolder.Add(arguments, ServiceLocator.SingletonHolder1074.Format(message, current.ToString()));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(38958), arguments);
                }
            }
        }
    }
}
