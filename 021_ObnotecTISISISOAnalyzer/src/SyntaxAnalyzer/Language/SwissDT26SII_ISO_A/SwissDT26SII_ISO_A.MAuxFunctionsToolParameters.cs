/*
 * Builds the M-code table that tells the ISO analyzer which function object interprets each M code
 * on each channel, and decodes a tool-change block into a ToolSetFunction.
 * GetLanguageSpecificMAuxFunctions starts from the base class tables and overlays this language's
 * entries, so they win over base entries with the same key. SetToolParameters creates the tool
 * function and reads the tool number. It then calls DecodeGeometryTool to attach a geometry
 * number, taken from the block's matching G code or, failing that, from GetFunctionParameter. The
 * finished function is put at the front of the block's auxiliary function list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
		/// <summary>
		/// Classe représentant le langage ISO au format FANUC
		/// </summary>
	public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
	{
		/// <summary>
		/// Obtention des fonctions M spécifiques au langage.
		/// </summary>
		/// <param name="_NbChannel">Nombre de canaux en analyse</param>
		/// <param name="_Features">Features pour lesquelles on décode le bloc</param>
		/// <returns>Les fonctions M spécifiques au langage.</returns>
		protected override Dictionary<Int32, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(Int32 _NbChannel, FeaturesManagementBase _Features)
		{
			// The base tables are kept and extended, so channels and keys that only the base class
			// defines stay unchanged.
			Dictionary<Int32, IDictionary<String, IInterpretableFunction>> lFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

			// One shared template for every channel: the dictionary copy made below copies
			// references, so all channels point to the same function instances.
			Dictionary<String, IInterpretableFunction> lChannelFunctions = new Dictionary<String, IInterpretableFunction>();

			// Only the five tool-selection codes depend on the machine type; every other entry
			// below is the same for lathe and non-lathe configurations.
			if (IsLathe(_Features))
			{
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannel.ToString()] = new ToolSetFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannelWithMagasin.ToString()] = new ToolSetFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.DecodeToolsStartTool.ToString()] = new ToolSetFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.DecodeToolsPairTools.ToString()] = new ToolSetFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannelAndNumTrans.ToString()] = new ToolSetFunction();
			}
			else
			{
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannel.ToString()] = new ISO_MSetToolFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannelWithMagasin.ToString()] = new ISO_MSetToolFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.DecodeToolsStartTool.ToString()] = new ISO_MSetToolFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.DecodeToolsPairTools.ToString()] = new ISO_MSetToolFunction();
				lChannelFunctions["M" + ISO_MFunctionsName.SetToolUsedOnChannelAndNumTrans.ToString()] = new ISO_MSetToolFunction();
			}

			// Each key is "M" followed by the enum member's ToString(), so a key exists only
			// through this naming rule.
			lChannelFunctions["M" + ISO_MFunctionsName.NameOfTheFilePgmOminous.ToString()] = new ISO_MSpindleFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.SetWorkToMachineFace.ToString()] = new ISO_MAuxBFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.ResetWorkToMachineFace.ToString()] = new ISO_MAuxCFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.DecodeGeometryTransSquel.ToString()] = new ISO_MProgramStopFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.DecodeGeometryMirrorFeature.ToString()] = new ISO_MDwellFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.DecodePartialMirrorWith14Parameters.ToString()] = new ISO_MOrientFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.DecodeMeasureExAndSas.ToString()] = new ISO_MClampFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.MeasureAndSas.ToString()] = new ISO_MUnclampFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.ReStoreMeasureExResultOnMachineTool.ToString()] = new ISO_MToolLengthFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.MeasurementMAesEditCycle.ToString()] = new ISO_MToolRadiusFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.SetMicrogagingError.ToString()] = new ISO_MWorkOffsetFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.AntiStartCondition.ToString()] = new ISO_MMirrorFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.UpdateTim.ToString()] = new ISO_MScaleFunction();

			// These ten codes alternate between two interpreter types, and each new instance is
			// separate even where the type repeats.
			lChannelFunctions["M" + ISO_MFunctionsName.StartToolTimeLife.ToString()] = new ISO_MCoolantFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.CancelToolTimeLife.ToString()] = new ISO_MAirFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.ContinueToolTimeLife.ToString()] = new ISO_MCoolantFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.ConstraintsToolTimeLife.ToString()] = new ISO_MAirFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.StopProgramTimeLife.ToString()] = new ISO_MCoolantFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.StartProgramTimeLife.ToString()] = new ISO_MAirFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.SetTheMaxValueCountPerChannel.ToString()] = new ISO_MCoolantFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.CancelTheCountingOfLifeForTheToolSelected.ToString()] = new ISO_MAirFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.CancelTheCountingOfLifeForAllTheTools.ToString()] = new ISO_MCoolantFunction();
			lChannelFunctions["M" + ISO_MFunctionsName.CompatibilityMAdjusterDataFunction.ToString()] = new ISO_MAirFunction();

			// Channels are numbered from 1; when _NbChannel is zero or negative the loop does
			// nothing and the base tables are returned as they are.
			for (Int32 lChannel = 1; lChannel <= _NbChannel; lChannel++)
			{
				if (!lFunctions.ContainsKey(lChannel))
				{
					// A channel the base class did not define gets its own dictionary. Adding or
					// removing keys there does not affect other channels, but the function objects
					// inside are still shared.
					lFunctions.Add(lChannel, new Dictionary<String, IInterpretableFunction>(lChannelFunctions));
				}
				else
				{
					foreach (KeyValuePair<String, IInterpretableFunction> lItem in lChannelFunctions)
					{
						// The indexer assigns rather than adds, so a key already present in the
						// base table is replaced instead of raising a duplicate-key error.
						lFunctions[lChannel][lItem.Key] = lItem.Value;
					}
				}
			}

			// Because of the overlay above, every channel from 1 to _NbChannel now holds at least
			// the template's keys.
			return lFunctions;
		}

		/// <summary>
		/// Définition des paramètres de l'outil
		/// </summary>
		/// <param name="_ProgramContext">Le contexte de la lecture</param>
		/// <param name="_Block">Bloc en cours d'analyse</param>
		/// <param name="_SyntaxAnalyserCodeElement">Elément de code en croue d'analyse</param>
		/// <param name="_CodeElements">Eléments de code</param>
		/// <param name="_AuxFunctions">Fonctions M à compléter</param>
		public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<String, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
		{
			ToolSetFunction lFunction = new ToolSetFunction();
			lFunction.Block = _Block;
			// AddTool is true only for SetToolUsedOnChannelAndNumTrans; the other tool codes that
			// reach here leave it false.
			lFunction.AddTool = _SyntaxAnalyserCodeElement.FunctionCodeValue == ISO_MFunctionsName.SetToolUsedOnChannelAndNumTrans;
			lFunction.IsomorphicDimsionToolUsed = _SyntaxAnalyserCodeElement.IsomorphicDimensionToActivate;
			// The tool number is read through GetFunctionParameter, keyed on the element's
			// IsomorphicDimensionToActivate value.
			lFunction.Tool = this.GetFunctionParameter<Int32>(ISOCodeEnum.GFunction, _SyntaxAnalyserCodeElement.IsomorphicDimensionToActivate);

			// Must run after Block and Tool are set, because it only fills the geometry fields of
			// this same object.
			this.DecodeGeometryTool(lFunction, _CodeElements, _ProgramContext);

			// Inserting at index 0 places the tool selection ahead of the other auxiliary
			// functions already collected for this block.
			_AuxFunctions.Insert(0, lFunction);
		}

		/// <summary>
		/// Décodage du changement de repère
		/// </summary>
		/// <param name="_Function">La fonction à ajouter</param>
		/// <param name="_SyntaxCodeElements">Bloc de code</param>
		/// <param name="_ProgramContext">Le contexte du programme</param>
		public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// Dictionary keys are unique, so at most one entry matches the G-code key below.
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> lItem in _SyntaxCodeElements)
			{
				if (lItem.Key.Equals(ISOCodeEnum.GFunction.ToString() + ISOGCodes.ChangeCurrentRepereInterprete.ToString()))
				{
					// Only the first element of the matching list is used; an empty list would
					// make First() throw.
					_Function.CurrentGeometryUsedOnTool = this.GetFunctionParameter<Int32>(ISOGCodes.ChangeCurrentRepereInterprete, lItem.Value.First().FunctionValue);

					// A geometry counts as defined only when it is non-zero. For example, a
					// decoded value of 3 is kept, while 0 leaves GeometryDefined false and
					// triggers the fallback below.
					_Function.GeometryDefined = _Function.CurrentGeometryUsedOnTool != 0;
				}
			}

			// This fallback runs when the block has no matching G code or its value was 0. The
			// geometry is then taken from GetFunctionParameter without a code value, and
			// GeometryDefined stays false.
			if (!Convert.ToBoolean(_Function.GeometryDefined))
			{
				// Pas de géométrie définie pour l'outil
				_Function.CurrentGeometryUsedOnTool = Convert.ToInt32(this.GetFunctionParameter<Int32>(ISOGCodes.ChangeCurrentRepereInterprete));
			}
		}
	}
}
