/*
 * Checks a fixed sequence of cycle variables and reports a warning for each one that is out of
 * range, then completes the cycle. Each variable is read through ReadVariable using two keys into
 * the NumericConstants table, one for the variable index and one for a flag. Each reading is
 * compared against limits from the same table through IsEqual, IsLess or IsGreater. Each warning
 * is sent through WarningReporter under message 38958, with the text taken from StringTable. The
 * checks run in source order, so warnings come out in that order, and CycleFinalizer.Complete is
 * called last.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  public partial class G900_C1_InitializationProgram : MacroFunctionBase
  {
    protected void VariableInitializationChangeBar()
    {
      // alto is checked twice: first against a set of allowed values, then against one value that
      // triggers a second, composite check.
      double? alto = ReadVariable(190472, 190476);
      // A missing alto skips this check entirely, so no warning is raised for an absent value.
      if (InterpreterRuntime.ValueChecker.HasValue(ref alto))
      {
        // The warning is raised only when alto matches none of the three constants. The int
        // constants widen to double before the comparison.
        if (!IsEqual(alto, InterpreterRuntime.NumericConstants.GetDouble(190480)) &&
            !IsEqual(alto, InterpreterRuntime.NumericConstants.GetInt(190488)) &&
            !IsEqual(alto, InterpreterRuntime.NumericConstants.GetInt(190492)))
        {
          ReportWarning(40327, alto);
        }
      }

      // This check sits outside the HasValue guard, but IsEqual returns false for a missing alto,
      // so it still only fires on a present value equal to the constant.
      if (IsEqual(alto, InterpreterRuntime.NumericConstants.GetInt(190496)))
      {
        // Evaluates a separate variable in the same axis context. Any result other than the
        // constant produces the composite warning below.
        if (InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                                                     InterpreterRuntime.NumericConstants.GetInt(190500),
                                                     InterpreterRuntime.NumericConstants.GetDouble(190504),
                                                     InterpreterRuntime.NumericConstants.GetInt(190512) != 0,
                                                     InterpreterRuntime.NumericConstants.GetInt(190516) != 0) !=
            InterpreterRuntime.NumericConstants.GetDouble(190520))
        {
          // The message is built by hand instead of through ReportWarning because it joins two
          // message texts, the alto value and a second evaluated number into one argument.
          List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
          string holeText = InterpreterRuntime.StringTable.GetMessage(40327);
          string altoText = alto.ToString();
          string drillText = InterpreterRuntime.StringTable.GetMessage(40340);
          // This is evaluated only when a warning is about to be reported, so it is never computed
          // on the normal path.
          double drillNorm = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                                                                      InterpreterRuntime.NumericConstants.GetInt(190528),
                                                                      InterpreterRuntime.NumericConstants.GetDouble(190532),
                                                                      InterpreterRuntime.NumericConstants.GetInt(190540) != 0,
                                                                      InterpreterRuntime.NumericConstants.GetInt(190544) != 0);
          InterpreterRuntime.ListAdder.Add(arguments,
                                           InterpreterRuntime.TextConcatenator.Concat(holeText, altoText, drillText,
                                                                                      InterpreterRuntime.DoubleToText.Convert(ref drillNorm)));

          InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(38958), arguments);
        }
      }

      double? zsegr1 = ReadVariable(190548, 190552);

      // The lower-bound checks that follow all use IsLess, so a missing value never warns; only a
      // present value below its limit does.
      if (IsLess(zsegr1, InterpreterRuntime.NumericConstants.GetDouble(190556)))
      {
        ReportWarning(40365, zsegr1);
      }

      double? zsegr2 = ReadVariable(190564, 190568);

      if (IsLess(zsegr2, InterpreterRuntime.NumericConstants.GetDouble(190572)))
      {
        ReportWarning(40378, zsegr2);
      }

      double? zlimi = ReadVariable(190580, 190584);

      if (IsLess(zlimi, InterpreterRuntime.NumericConstants.GetDouble(190588)))
      {
        ReportWarning(40391, zlimi);
      }

      double? ztangext = ReadVariable(190596, 190600);

      // A missing ztangext gets a default from the constant table, unlike the other variables,
      // which stay missing.
      if (!InterpreterRuntime.ValueChecker.HasValue(ref ztangext))
      {
        InterpreterRuntime.NullableAssigner.Assign(ref ztangext, InterpreterRuntime.NumericConstants.GetInt(190604));
      }

      double? apanz = ReadVariable(190608, 190612);

      if (InterpreterRuntime.ValueChecker.HasValue(ref apanz))
      {
        // apanz must equal one of two constants; any other present value warns.
        if (!IsEqual(apanz, InterpreterRuntime.NumericConstants.GetDouble(190616)) &&
            !IsEqual(apanz, InterpreterRuntime.NumericConstants.GetInt(190624)))
        {
          ReportWarning(40404, apanz);
        }
      }

      double? apant = ReadVariable(190628, 190632);

      if (InterpreterRuntime.ValueChecker.HasValue(ref apant))
      {
        if (!IsEqual(apant, InterpreterRuntime.NumericConstants.GetInt(190636)) &&
            !IsEqual(apant, InterpreterRuntime.NumericConstants.GetInt(190640)))
        {
          ReportWarning(40417, apant);
        }
      }

      double? vsegap = ReadVariable(190644, 190648);

      if (IsLess(vsegap, InterpreterRuntime.NumericConstants.GetDouble(190652)))
      {
        ReportWarning(40430, vsegap);
      }

      double? vsegs = ReadVariable(190660, 190664);

      if (IsLess(vsegs, InterpreterRuntime.NumericConstants.GetDouble(190668)))
      {
        ReportWarning(40443, vsegs);
      }

      double? vsegin = ReadVariable(190676, 190680);

      if (IsLess(vsegin, InterpreterRuntime.NumericConstants.GetDouble(190684)))
      {
        ReportWarning(40456, vsegin);
      }

      ReadVariable(190692, 190696);

      double? pasmin = ReadVariable(190700, 190704);

      if (IsLess(pasmin, InterpreterRuntime.NumericConstants.GetDouble(190708)))
      {
        ReportWarning(40469, pasmin);
      }

      double? taps25 = ReadVariable(190716, 190720);

      if (InterpreterRuntime.ValueChecker.HasValue(ref taps25))
      {
        // taps25 warns when it lies outside the closed range given by the two constants. A value
        // equal to either bound passes.
        if (IsLess(taps25, InterpreterRuntime.NumericConstants.GetInt(190724)) ||
            IsGreater(taps25, InterpreterRuntime.NumericConstants.GetInt(190728)))
        {
          ReportWarning(40482, taps25);
        }
      }

      // Finalization runs after every check, whether or not any warnings were reported.
      InterpreterRuntime.CycleFinalizer.Complete(this);
    }

    /// <summary>
    /// The flag constant is turned into a bool by comparing it with zero, so any nonzero table
    /// value means true.
    /// </summary>
    private double? ReadVariable(int indexKey, int flagKey)
    {
      return InterpreterRuntime.VariableReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                                                    InterpreterRuntime.NumericConstants.GetInt(indexKey),
                                                    InterpreterRuntime.NumericConstants.GetInt(flagKey) != 0);
    }

    /// <summary>
    /// The non-short-circuit &amp; evaluates both sides, but the result is true only when a value
    /// is present. A missing value therefore never compares as equal, even if its default would
    /// match the limit.
    /// </summary>
    private static bool IsEqual(double? value, double limit)
    {
      return InterpreterRuntime.NullableComparer.GetValueOrDefault(ref value) == limit &
             InterpreterRuntime.ValueChecker.HasValue(ref value);
    }

    /// <summary>
    /// This uses the same presence rule as IsEqual. For example, a present 0.5 against a limit of 1
    /// gives true, while a missing value gives false.
    /// </summary>
    private static bool IsLess(double? value, double limit)
    {
      return InterpreterRuntime.NullableComparer.GetValueOrDefault(ref value) < limit &
             InterpreterRuntime.ValueChecker.HasValue(ref value);
    }

    private static bool IsGreater(double? value, double limit)
    {
      // Strict comparison, so a value equal to the limit returns false.
      return InterpreterRuntime.NullableComparer.GetValueOrDefault(ref value) > limit &
             InterpreterRuntime.ValueChecker.HasValue(ref value);
    }

    /// <summary>
    /// The message text is a template that is formatted with the value's text, and the result is
    /// wrapped as the single argument of the generic warning 38958.
    /// </summary>
    private void ReportWarning(int messageKey, double? value)
    {
      List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
      InterpreterRuntime.ListAdder.Add(arguments,
                                       InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.GetMessage(messageKey),
                                                                                     value.ToString()));

      InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(38958), arguments);
    }
  }
}
