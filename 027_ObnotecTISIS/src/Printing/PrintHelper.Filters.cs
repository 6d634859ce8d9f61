/*
 * Predicate classes for the print code: each holds the value to compare against in a field, and a
 * caller sets that field before using the instance method as a filter over columns, switch zones,
 * program view models, editors, variable values or allowed values.
 */
using System;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Document.ViewModel;
using Singletons;

namespace Obnotec.TISIS.Printing
{
	public static partial class PrintHelper
	{
		private sealed partial class ColumnFilterState
		{
			/// <summary>
			/// When the printer's first value is at or below ColumnIndex, the result is whether its
			/// second value lies below ColumnIndex, turned into 1 or 0 and compared with a stored
			/// integer; otherwise a stored integer alone decides.
			/// </summary>
			internal bool IsWithinLimit(TimeColumnPrinter printer)
			{
				if (Singleton090.Get(SingletonHolder07316.Get(printer)) <= ColumnIndex)
				{
					return (SingletonHolder06622.Get(SingletonHolder07316.Get(printer)) < ColumnIndex ? 1 : 0) == ResourceReader.ReadInt32(55900);
				}
				return ResourceReader.ReadInt32(55904) != 0;
			}

			internal bool IsInSwitchZone(ISOTextEditor.Data.SwitchZone zone)
			{
				// The zone passes only if its first value is at or below ColumnIndex and its
				// second exceeds ColumnIndex minus a stored offset; with 2, 5 and offset 1, index
				// 4 passes since 5 > 3.
				if (SingletonHolder10623.Get(zone) <= ColumnIndex)
				{
					return InstanceHolder0014.Get(zone) > ColumnIndex - ResourceReader.ReadInt32(55908);
				}
				return ResourceReader.ReadInt32(55912) != 0;
			}
		}

		private sealed class ProgramViewModelFilter
		{
			public ProgramViewModel viewModel;

			public Func<ProgramViewModel, bool> Matcher;

			internal bool Matches(ProgramViewModel candidate)
			{
				// Two different view models match when the objects Orchard returns for them yield
				// the same key.
				return DefaultHolder342.Get(Orchard.Get(candidate)) == DefaultHolder342.Get(Orchard.Get(viewModel));
			}
		}

		private sealed class ChannelEditorFilter
		{
			public Obnotec.DNCLib.Part.Data.ProgramChannel channel;

			internal bool MatchesChannel(ISOTextEditor.ProgramEditor editor)
			{
				return ValueHolder063.Get(InstanceHolder1188.Get(editor)) == ValueHolder063.Get(channel);
			}
		}

		private sealed class CategoryFilter
		{
			public Obnotec.DNCLib.Part.Data.EnumVariableCategory category;

			internal bool MatchesCategory(Obnotec.DNCLib.Part.Data.PartVariableValue value)
			{
				return SingletonHolder0379.Get(value) == category;
			}
		}

		private sealed class AllowedValueFilter
		{
			public Obnotec.DNCLib.Part.Data.PartVariableValue variableValue;

			internal bool MatchesAllowedValue(PartVariableAllowedValue allowedValue)
			{
				string text = SingletonHolder10423.Get(allowedValue);
				// The nullable number is reduced to a plain double before conversion, and the
				// result is then checked against the allowed value's text.
				double? number = NumericValueHolder.Get(variableValue);
				double value = SingletonHolder03813.Call(ref number);
				return InstanceHolder1182.Call(text, SingletonHolder0712.Call(ref value));
			}
		}

		private sealed class ProgramMatcher
		{
			public Obnotec.DNCLib.Part.Data.Program program;

			internal bool MatchesProgram(ProgramViewModel candidate)
			{
				// A view model without a result from Orchard is decided by a stored integer and
				// never reaches the key comparison.
				if (Orchard.Get(candidate) != null)
				{
					return DefaultHolder342.Get(Orchard.Get(candidate)) == DefaultHolder342.Get(program);
				}
				return ResourceReader.ReadInt32(55916) != 0;
			}
		}

		private sealed class AlternateProgramMatcher
		{
			public Obnotec.DNCLib.Part.Data.Program program;

			internal bool MatchesProgramIdentity(ProgramViewModel candidate)
			{
				if (Orchard.Get(candidate) != null)
				{
					return DefaultHolder342.Get(Orchard.Get(candidate)) == DefaultHolder342.Get(program);
				}
				// This matcher reads a different stored integer than ProgramMatcher, so the two
				// can treat such view models differently.
				return ResourceReader.ReadInt32(55920) != 0;
			}
		}
	}
}
