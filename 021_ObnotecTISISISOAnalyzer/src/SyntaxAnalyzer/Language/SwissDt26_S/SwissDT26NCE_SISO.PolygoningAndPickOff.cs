/*
 * Reads the parsed parameters of three kinds of machining functions and copies them onto the typed
 * function objects, then fills in defaults for values that are left unset. Each method casts the
 * incoming function to one concrete type and walks the key-to-elements dictionary once. When a key
 * matches a resource string, it converts the first code element and stores it on the function. It
 * also sets a flag on that element from an embedded integer. After the walk, each target value is
 * checked, and a default built from the same key is assigned when the check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
	public partial class SwissDT26NCE_SISO : ISOFanucTypeA
	{
		/// <summary>
		/// Handles five keys, each mapped to its own setter on the polygoning object. Four of the
		/// values are doubles and one is an int.
		/// </summary>
		private void ApplyPolygoningParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
		{
			// A direct cast, so a function of any other type throws InvalidCastException before
			// any parameter is read.
			Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning polygoning = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning)function;
			// The enumerator is taken explicitly rather than through foreach, so the finally block
			// below must release it.
			System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = LightHolder.GetEnumerator(parameters);
			try
			{
				while (InstanceHolder0964.MoveNext(enumerator))
				{
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = EnumeratorCurrent.GetCurrent(enumerator);
					// Because the parameters are an IDictionary, its keys are unique, so each
					// branch runs at most once per call. Keys that match none of the five strings
					// are skipped without error.
					if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(4852)))
					{
						// Only the first code element of the entry's list is used, and any further
						// elements are ignored. First() throws on an empty list, so every matched
						// key must carry at least one element.
						SingletonHolder0014.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						// The flag on the element is true only when the embedded integer is
						// nonzero. Each key reads its own embedded integer, in steps of four from
						// 64120 to 64136.
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64120) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(4855)))
					{
						// This is the only int-typed parameter among the five.
						InstanceHolder0652.Set(polygoning, GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64124) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(2876)))
					{
						SingletonHolder16.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64128) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(9000)))
					{
						InstanceHolder594.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64132) != 0);
					}
					else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(9089)))
					{
						StyleHolder.Set(polygoning, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64136) != 0);
					}
				}
			}
			finally
			{
				// The null check keeps the finally block from throwing if no enumerator was
				// obtained.
				if (enumerator != null)
				{
					InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
			// The defaults run only after the loop, so a value read from the program is never
			// overwritten by its default when the check passes. The check reads the value through
			// a different accessor than the one used to set it.
			if (!SelfHolder0052.Negate(StaticHolder060.Get(polygoning)))
			{
				SingletonHolder0014.Set(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
			}
			if (!SelfHolder0052.Negate(HasIntegerParameter.Get(polygoning)))
			{
				// This default comes from CreateDefaultToolSet, whereas the four double values use
				// CreateDefaultValue.
				InstanceHolder0652.Set(polygoning, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855)));
			}
			if (!SelfHolder0052.Negate(Nectar.Get(polygoning)))
			{
				SingletonHolder16.Set(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2876)));
			}
			if (!SelfHolder0052.Negate(SelfHolder0422.Get(polygoning)))
			{
				InstanceHolder594.Set(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9000)));
			}
			if (!SelfHolder0052.Negate(Kestrel.Get(polygoning)))
			{
				StyleHolder.Set(polygoning, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9089)));
			}
		}

		/// <summary>
		/// Uses the same first resource key as the polygoning method, but here the stored value is
		/// built from text instead of converted through GetFunctionParameter.
		/// </summary>
		private void ApplyMaterialFreeParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
		{
			Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial withoutMaterial = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial)function;
			System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = LightHolder.GetEnumerator(parameters);
			try
			{
				while (InstanceHolder0964.MoveNext(enumerator))
				{
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = EnumeratorCurrent.GetCurrent(enumerator);
					if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(4852)))
					{
						// The first element's text is converted and combined with the default
						// material. The result is passed to Create together with the key and the
						// wrapped element, so the stored value keeps a link to its source element.
						TokenHolder118.Set(withoutMaterial, InstanceHolder0843.Create(StringResources.GetMessage(4852), SelfHolder117.Combine(InstanceHolder30.Convert(Fern.GetText(ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First()))), DefaultMaterialProvider.Get()), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64140) != 0);
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
			// As in the other methods, the default is applied after the loop and only when the
			// check on the stored value fails.
			if (!SelfHolder0052.Negate(Lea.Get(withoutMaterial)))
			{
				TokenHolder118.Set(withoutMaterial, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
			}
		}

		/// <summary>
		/// Reads two double values for the pick-off function and sets one fixed value from embedded
		/// data before the parameters are walked.
		/// </summary>
		private void ApplyPickOffParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
		{
			Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff pickOff = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff)function;
			// This value is assigned on every call, regardless of which parameters are present.
			SelfInstanceHolder049.Set(pickOff, EmbeddedDataReader.GetInt(64144));
			System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator = LightHolder.GetEnumerator(parameters);
			try
			{
				while (InstanceHolder0964.MoveNext(enumerator))
				{
					System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> entry = EnumeratorCurrent.GetCurrent(enumerator);
					if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(4852)))
					{
						InstanceHolder867.Set(pickOff, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64148) != 0);
					}
					// This is a second independent if rather than an else-if, so both key tests
					// run for every entry. With distinct keys, at most one of them can match.
					if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref entry), StringResources.GetMessage(3165)))
					{
						BothHolder24.Set(pickOff, GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref entry), ParameterValueWrapper.Wrap(PairValueAccessor.GetElements(ref entry).First())));
						BothHolder63.SetFlag(PairValueAccessor.GetElements(ref entry).First(), EmbeddedDataReader.GetInt(64152) != 0);
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					InstanceHolder794.DisposeEnumerator(enumerator);
				}
			}
			// Each of the two values receives its own default from the same key that was used to
			// read it.
			if (!SelfHolder0052.Negate(InstanceHolder1018.Get(pickOff)))
			{
				InstanceHolder867.Set(pickOff, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852)));
			}
			if (!SelfHolder0052.Negate(HasPartPickOffB.Get(pickOff)))
			{
				BothHolder24.Set(pickOff, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(3165)));
			}
		}
	}
}
