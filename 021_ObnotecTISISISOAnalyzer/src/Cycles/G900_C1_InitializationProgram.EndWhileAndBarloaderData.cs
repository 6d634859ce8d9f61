/*
 * Reads, checks and stores interpreter values, with most numeric arguments read from
 * EmbeddedDataReader at fixed offsets and the context taken from InstanceHolder0392.GetContext.
 * When a Comparison check passes, VariableInitializationAxesPositionForEndWhile either stores a
 * default or copies one variable into another, then stores a value that ResultCalculator derives.
 * CheckAdmissiblePartLenght compares TokenHolder85's current position with a length built from
 * evaluated values, and reports through Holder53 when the position falls short.
 * InitializeDataIntegreatedBarloader writes a run of InstanceHolder0994 entries, scaling each
 * computed length by one embedded factor.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Inicialización de los parámetros e identificación de los ejes
	/// </summary>
	public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
		/// <summary>
		/// Does nothing unless Comparison.IsActive returns true for the context and its embedded
		/// arguments.
		/// </summary>
		protected void VariableInitializationAxesPositionForEndWhile()
		{
			// The last argument turns an embedded integer into a flag: any non-zero value gives
			// true, so 1 and 5 both pass true and only 0 passes false.
			if (Comparison.IsActive(InstanceHolder0392.GetContext(this),
									EmbeddedDataReader.ReadInt32(190732),
									EmbeddedDataReader.ReadInt32(190736) != 0))
			{
				// The interpreter variable is read before either branch, so the calculation below
				// sees the value as it was on entry, or the default when it had none.
				double? dEndWhile = SelfInstanceHolder034.GetValue(InstanceHolder0392.GetContext(this),
										EmbeddedDataReader.ReadInt32(190740),
										EmbeddedDataReader.ReadInt32(190744) != 0);

				// Every path through the block overwrites this zero with the calculation below, so
				// the zero itself is never stored.
				int iEndWhile = 0;
				// When StaticHolder004.HasValue reports no value, the default goes to the
				// interpreter and is also written back into the local, so the later calculation
				// uses that same number.
				if (!StaticHolder004.HasValue(ref dEndWhile))
				{
					InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190748),
						EmbeddedDataReader.ReadDouble(190752));
					dEndWhile = EmbeddedDataReader.ReadDouble(190752);
				}
				else
				{
					// The context is fetched once into a local and reused by the store at the end
					// of this branch, while the read in between fetches it again.
					InterpretationDataGeneral iVariablesPopupExpressionC = InstanceHolder0392.GetContext(this);
					int iVariableNumberEjeWHILECFanuc = EmbeddedDataReader.ReadInt32(190760);
					// This branch copies a different variable into the target and leaves dEndWhile
					// as read on entry, so the entry value still feeds the calculation after the
					// branch.
					double? dEndWhileGeneralFanuc = SelfInstanceHolder034.GetValue(InstanceHolder0392.GetContext(this),
								EmbeddedDataReader.ReadInt32(190764),
						EmbeddedDataReader.ReadInt32(190768) != 0);
					InstanceHolder843.StoreValue(iVariablesPopupExpressionC, iVariableNumberEjeWHILECFanuc, (double)Session.GetValue(ref dEndWhileGeneralFanuc));
				}

				// This cast on the nullable read has no guard. When the earlier check found no
				// value, dEndWhile holds the default stored above, so the conversion always has
				// a value.
				iEndWhile = ResultCalculator.Calculate(this, (double)Session.GetValue(ref dEndWhile), EmbeddedDataReader.ReadInt32(190772));

				// The integer result goes to a third variable, separate from the default or copy
				// target, so one call changes two variables.
				InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190776), iEndWhile);
			}
		}

		/// <summary>
		/// Only checks: it stores no variable and raises at most one report.
		/// </summary>
		protected void CheckAdmissiblePartLenght()
		{
			// The inner Evaluate reads one variable, and its result becomes the third argument of
			// the outer Evaluate, the slot the other calls fill with an embedded double.
			double dLongitud = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),
									EmbeddedDataReader.ReadInt32(190780),
								QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190784), EmbeddedDataReader.ReadDouble(190788), EmbeddedDataReader.ReadInt32(190796) != 0, EmbeddedDataReader.ReadInt32(190800) != 0), EmbeddedDataReader.ReadInt32(190804) != 0, EmbeddedDataReader.ReadInt32(190808) != 0);

			double dLongitudTotal = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this),
								EmbeddedDataReader.ReadInt32(190812),
							QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190816), EmbeddedDataReader.ReadDouble(190820), EmbeddedDataReader.ReadInt32(190828) != 0, EmbeddedDataReader.ReadInt32(190832) != 0), EmbeddedDataReader.ReadInt32(190836) != 0, EmbeddedDataReader.ReadInt32(190840) != 0);

			// The piece count is read from embedded data, not from the interpreter context.
			int pieces_nr = EmbeddedDataReader.ReadInt32(190844);

			// The int cast truncates toward zero before the equality test, so 2.9 compares as 2.
			if ((int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190848), EmbeddedDataReader.ReadDouble(190852), EmbeddedDataReader.ReadInt32(190860) != 0, EmbeddedDataReader.ReadInt32(190864) != 0) == EmbeddedDataReader.ReadInt32(190868))
			{
				// The limit is Holder109's value times pieces_nr, plus dLongitud, plus
				// FieldHolder's value. For 100 × 3 + 20 + 5 = 325, a position of 324.9 triggers
				// the report, but 325 does not, because the test is strictly less than.
				if (TokenHolder85.GetCurrentPosition(this) < Holder109.GetValue(InstanceHolder0392.GetContext(this)) * pieces_nr + dLongitud + FieldHolder.GetValue(InstanceHolder0392.GetContext(this)))
				{
					// Reports the string at resource 19887, with null as the last argument.
					Holder53.Report(this, StringResources.ReadString(19887), null);
				}
			}
		}

		/// <summary>
		/// The writes come in five groups, each a computed pair followed by three pairs of embedded
		/// integers, and then a conditional tail.
		/// </summary>
		protected void InitializeDataIntegreatedBarloader()
		{
            // Each computed length is multiplied by this factor, so with a factor of 2 an
            // evaluated 50 becomes 100 in both the wrapped value and the bound value.
            double dHighMachineXWorkDisk = EmbeddedDataReader.ReadDouble(190872);

			// Each computed entry passes the same product twice, once through
			// StaticHolder011.WrapParameter and once through Zinnia.BindAxis, so both sides must
			// change together. Here the source is SingletonHolder038's value.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190880),
				StaticHolder011.WrapParameter(this, SingletonHolder038.GetValue(this) * dHighMachineXWorkDisk),
				Zinnia.BindAxis(this, SingletonHolder038.GetValue(this) * dHighMachineXWorkDisk), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190884), EmbeddedDataReader.ReadInt32(190888), EmbeddedDataReader.ReadInt32(190892), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190896), EmbeddedDataReader.ReadInt32(190900), EmbeddedDataReader.ReadInt32(190904), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190908), EmbeddedDataReader.ReadInt32(190912), EmbeddedDataReader.ReadInt32(190916), null);

			// Here both products also go through Holder31.Wrap, and each side runs its own
			// Evaluate with SourceProvider's value as the third argument.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190920),
				Holder31.Wrap(StaticHolder011.WrapParameter(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190924), SourceProvider.GetValue(this), EmbeddedDataReader.ReadInt32(190928) != 0, EmbeddedDataReader.ReadInt32(190932) != 0) * dHighMachineXWorkDisk)),
				Holder31.Wrap(Zinnia.BindAxis(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190936), SourceProvider.GetValue(this), EmbeddedDataReader.ReadInt32(190940) != 0, EmbeddedDataReader.ReadInt32(190944) != 0) * dHighMachineXWorkDisk)), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190948), EmbeddedDataReader.ReadInt32(190952), EmbeddedDataReader.ReadInt32(190956), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190960), EmbeddedDataReader.ReadInt32(190964), EmbeddedDataReader.ReadInt32(190968), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190972), EmbeddedDataReader.ReadInt32(190976), EmbeddedDataReader.ReadInt32(190980), null);

			// Uses the same nested-evaluation shape as the length reads in
			// CheckAdmissiblePartLenght, run once for each side.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(190984),
				StaticHolder011.WrapParameter(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190988),
					QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(190992), EmbeddedDataReader.ReadDouble(190996), EmbeddedDataReader.ReadInt32(191004) != 0, EmbeddedDataReader.ReadInt32(191008) != 0),
					EmbeddedDataReader.ReadInt32(191012) != 0, EmbeddedDataReader.ReadInt32(191016) != 0) * dHighMachineXWorkDisk),
				Zinnia.BindAxis(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191020),
					QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191024), EmbeddedDataReader.ReadDouble(191028), EmbeddedDataReader.ReadInt32(191036) != 0, EmbeddedDataReader.ReadInt32(191040) != 0),
					EmbeddedDataReader.ReadInt32(191044) != 0, EmbeddedDataReader.ReadInt32(191048) != 0) * dHighMachineXWorkDisk), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191052), EmbeddedDataReader.ReadInt32(191056), EmbeddedDataReader.ReadInt32(191060), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191064), EmbeddedDataReader.ReadInt32(191068), EmbeddedDataReader.ReadInt32(191072), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191076), EmbeddedDataReader.ReadInt32(191080), EmbeddedDataReader.ReadInt32(191084), null);

			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191088),
				StaticHolder011.WrapParameter(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191092), EmbeddedDataReader.ReadDouble(191096), EmbeddedDataReader.ReadInt32(191104) != 0, EmbeddedDataReader.ReadInt32(191108) != 0) * dHighMachineXWorkDisk),
				Zinnia.BindAxis(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191112), EmbeddedDataReader.ReadDouble(191116), EmbeddedDataReader.ReadInt32(191124) != 0, EmbeddedDataReader.ReadInt32(191128) != 0) * dHighMachineXWorkDisk), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191132), EmbeddedDataReader.ReadInt32(191136), EmbeddedDataReader.ReadInt32(191140), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191144), EmbeddedDataReader.ReadInt32(191148), EmbeddedDataReader.ReadInt32(191152), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191156), EmbeddedDataReader.ReadInt32(191160), EmbeddedDataReader.ReadInt32(191164), null);

			// The source is Holder109's value, the same term the length check multiplies by the
			// piece count.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191168),
				StaticHolder011.WrapParameter(this, Holder109.GetValue(InstanceHolder0392.GetContext(this)) * dHighMachineXWorkDisk),
				Zinnia.BindAxis(this, Holder109.GetValue(InstanceHolder0392.GetContext(this)) * dHighMachineXWorkDisk), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191172), EmbeddedDataReader.ReadInt32(191176), EmbeddedDataReader.ReadInt32(191180), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191184), EmbeddedDataReader.ReadInt32(191188), EmbeddedDataReader.ReadInt32(191192), null);
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191196), EmbeddedDataReader.ReadInt32(191200), EmbeddedDataReader.ReadInt32(191204), null);

			// The inequality test is exact, so an evaluated value that differs from the embedded
			// one only by rounding still takes the first branch.
			if (QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191208), EmbeddedDataReader.ReadDouble(191212),
									EmbeddedDataReader.ReadInt32(191220) != 0, EmbeddedDataReader.ReadInt32(191224) != 0) != EmbeddedDataReader.ReadDouble(191228))
			{
				// Only this branch writes a computed pair, and both branches then end with one
				// integer-pair write.
				InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191236),
					StaticHolder011.WrapParameter(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191240), EmbeddedDataReader.ReadDouble(191244), EmbeddedDataReader.ReadInt32(191252) != 0, EmbeddedDataReader.ReadInt32(191256) != 0) * dHighMachineXWorkDisk),
					Zinnia.BindAxis(this, QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191260), EmbeddedDataReader.ReadDouble(191264), EmbeddedDataReader.ReadInt32(191272) != 0, EmbeddedDataReader.ReadInt32(191276) != 0) * dHighMachineXWorkDisk), null);
				InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191280), EmbeddedDataReader.ReadInt32(191284), EmbeddedDataReader.ReadInt32(191288), null);
			}
			else
			{
				// This key differs from the one written in the other branch, so the two outcomes
				// leave different entries set.
				InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191292), EmbeddedDataReader.ReadInt32(191296), EmbeddedDataReader.ReadInt32(191300), null);
			}
			// This write happens on every path; its value is evaluated with SingletonHolder0645's
			// value as the third argument and truncated by the int cast, so 3.7 is stored as 3.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(191304), EmbeddedDataReader.ReadInt32(191308),
							(int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(191312), SingletonHolder0645.GetValue(this),
								EmbeddedDataReader.ReadInt32(191316) != 0, EmbeddedDataReader.ReadInt32(191320) != 0), null);

		}
	}
}
