/*
 * Fills the parameters of a variable-initialization-cut function from the keyed interpretable
 * fragments of a parsed block, then gives fallback values to parameters that fail a check.
 * ApplyFunctionParameters2 walks every fragment, matches its key against ten resource strings,
 * parses the body of the fragment's first element into the matching property with
 * GetFunctionParameter, and marks that element through BothHolder63.SetFlag. Once the loop has
 * finished, each property is tested with SelfHolder0052.Negate and, where that returns false,
 * replaced by a value built from the same resource key.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
	/// <summary>
	/// Класс, реализующий синтаксический анализ подмножества языка ISO-6983
	/// (системы Fanuc A) для станков SwissDT32.
	/// </summary>
	public partial class SwissDT32_5ISO_A : ISOFanucTypeA
	{
		#region Initialization cut

		private void ApplyFunctionParameters2(
			IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> blockElementsInterpretableFragments, ProgramContext context)
		{
			// The direct cast throws InvalidCastException unless the caller passes a
			// VariableInitializationCut instance.
			var initializationCut = (Functions.TMCISOLanguageBase.VariableInitializationCut)function;
			// Keys that match none of the ten resource strings are skipped. Dictionary keys are
			// unique, so the loop sets each property at most once.
			foreach (var fragment in blockElementsInterpretableFragments)
			{
				// Фрагмент – формирует параметры
				if (fragment.Key == StringResources.ReadString(4852))
				{
					// Only the first element of the fragment's list is read. An empty list makes
					// First() throw InvalidOperationException. This parameter is parsed as int,
					// while the other nine are parsed as double.
					initializationCut.SpindleAxisReference = GetFunctionParameter<int>(fragment.Key, fragment.Value.First().ElementBody);
					// The flag comes from an Int32 in embedded data, and any nonzero value counts
					// as true. The ten branches read offsets 46864 through 46900, each one 4 bytes
					// after the previous.
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46864) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(4855))
				{
					// This branch follows the same pattern as the one above. It parses the value
					// as double and reads the next Int32 slot (46868) for the flag.
					initializationCut.RearStopPosition = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46868) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(2876))
				{
					initializationCut.BackSetupFeedrate = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46872) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(9000))
				{
					initializationCut.WaitForProtectiveGuard = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46876) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(9089))
				{
					initializationCut.ChipBreakingCutting = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46880) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(8338))
				{
					initializationCut.TransverseChipBreaking = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46884) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(9077))
				{
					initializationCut.NoChipBreakingCutting = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46888) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(9080))
				{
					initializationCut.TappingNoFloatChuckNoCounterSpindle = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46892) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(9083))
				{
					initializationCut.TappingFloatChuckMain = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46896) != 0);
				}
				else if (fragment.Key == StringResources.ReadString(7801))
				{
					initializationCut.Machine28Back = GetFunctionParameter<double>(fragment.Key, fragment.Value.First().ElementBody);
					BothHolder63.SetFlag(fragment.Value.First(), EmbeddedDataReader.ReadInt32(46900) != 0);
				}
			}

			// Начальные значения могут быть переопределены фрагментами, поэтому повторная инициализация переменных
			// необходима тогда и только тогда, когда очередной фрагмент не формирует параметр в явном виде
			if (!SelfHolder0052.Negate(initializationCut.SpindleAxisReference))
				initializationCut.SpindleAxisReference = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852));
			// Apart from SpindleAxisReference, which takes its fallback from
			// InstanceHolder0774.CreateDefaultToolSet, every property gets its fallback from
			// InstanceHolder0745.CreateDefaultValue. Each fallback is looked up by the same
			// resource key that the fragment loop matched for that property.
			if (!SelfHolder0052.Negate(initializationCut.RearStopPosition))
				initializationCut.RearStopPosition = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855));
			if (!SelfHolder0052.Negate(initializationCut.BackSetupFeedrate))
				initializationCut.BackSetupFeedrate = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876));
			if (!SelfHolder0052.Negate(initializationCut.WaitForProtectiveGuard))
				initializationCut.WaitForProtectiveGuard = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000));
			if (!SelfHolder0052.Negate(initializationCut.ChipBreakingCutting))
				initializationCut.ChipBreakingCutting = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089));
			if (!SelfHolder0052.Negate(initializationCut.TransverseChipBreaking))
				initializationCut.TransverseChipBreaking = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338));
			if (!SelfHolder0052.Negate(initializationCut.NoChipBreakingCutting))
				initializationCut.NoChipBreakingCutting = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077));
			if (!SelfHolder0052.Negate(initializationCut.TappingNoFloatChuckNoCounterSpindle))
				initializationCut.TappingNoFloatChuckNoCounterSpindle = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080));
			if (!SelfHolder0052.Negate(initializationCut.TappingFloatChuckMain))
				initializationCut.TappingFloatChuckMain = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083));
			// These checks run after the loop, so they also test values parsed from fragments. A
			// parsed value for which Negate returns false is overwritten as well. Moving this
			// block before the loop would let fragments overwrite the fallbacks instead.
			if (!SelfHolder0052.Negate(initializationCut.Machine28Back))
				initializationCut.Machine28Back = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801));
		}

		#endregion
	}
}
