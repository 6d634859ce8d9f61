/*
 * Extends the base class's G-function tables for one machine language. Each override asks the base
 * method for its dictionaries of address-string-to-handler entries, keyed by integers, then adds
 * more entries and returns the same object. Main codes go into two group dictionaries and into
 * every even-numbered channel key. Two auxiliary handlers go into every eighth channel key. Every
 * integer key indexed here must already exist in the base result, and no added address string may
 * already be there, or the indexer or Dictionary.Add throws.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
	public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
	{
		/// <summary>
		/// Fills three local lists first and copies them afterwards, so each handler object is
		/// shared by every channel dictionary it is copied into.
		/// </summary>
		protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		{
			// The base result is changed in place and returned, not copied.
			Dictionary<int, Dictionary<string, IInterpretableFunction>> MainFunctionsToAdd = base.GetLanguageSpecificGMainFunctions(_NbChannel);
			Dictionary<string, IInterpretableFunction> UnusedCodesFunctions = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> PreferredCodesFunctions = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> ForbiddenCodesFunctions = new Dictionary<string, IInterpretableFunction>();

			
			// Each key is the StringValue of a GCodeAddress built from the number; Add on the
			// local dictionary throws if two numbers yield the same string.
			UnusedCodesFunctions.Add(new GCodeAddress(12211).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(11851).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(11858).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(11865).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(12584).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8450).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8457).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8464).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8471).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8478).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8492).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(12747).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(8499).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(12591).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(12598).StringValue, new UnusedCodeCommand());
			UnusedCodesFunctions.Add(new GCodeAddress(12605).StringValue, new UnusedCodeCommand());
			// This address gets a G40Command instead of UnusedCodeCommand, and the preferred list
			// registers it again with a separate G40Command instance; both are allowed because the
			// lists end up in different group dictionaries.
			UnusedCodesFunctions.Add(new GCodeAddress(12577).StringValue, new G40Command());

			// Addresses 8450, 12591, 12598 and 12605 also appear in the unused list; here they map
			// to specific command handlers instead of UnusedCodeCommand.
			PreferredCodesFunctions.Add(new GCodeAddress(8450).StringValue, new G00Command());
			PreferredCodesFunctions.Add(new GCodeAddress(12563).StringValue, new G01Command());
			PreferredCodesFunctions.Add(new GCodeAddress(11900).StringValue, new G02Command());
			PreferredCodesFunctions.Add(new GCodeAddress(11893).StringValue, new G03Command());
			PreferredCodesFunctions.Add(new GCodeAddress(12591).StringValue, new G35Command());
			PreferredCodesFunctions.Add(new GCodeAddress(12598).StringValue, new G36Command());
			PreferredCodesFunctions.Add(new GCodeAddress(12605).StringValue, new G37Command());
			PreferredCodesFunctions.Add(new GCodeAddress(12577).StringValue, new G40Command());

			ForbiddenCodesFunctions.Add(new GCodeAddress(8558).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(12225).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(12232).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8607).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8614).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8621).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(11872).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(12246).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8670).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8684).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8705).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8579).StringValue, new ForbiddenCodeCommand());
			ForbiddenCodesFunctions.Add(new GCodeAddress(8761).StringValue, new ForbiddenCodeCommand());

			// Copying uses Add, so an address the base class already registered in that group
			// throws ArgumentException rather than being overwritten.
			foreach (KeyValuePair<string, IInterpretableFunction> Function in UnusedCodesFunctions)
				MainFunctionsToAdd[MainFunctionsGroups.UnusedMainFunctionGroup].Add(Function.Key, Function.Value);
			foreach (KeyValuePair<string, IInterpretableFunction> Function in PreferredCodesFunctions)
				MainFunctionsToAdd[MainFunctionsGroups.PreferedMainFunctionGroup].Add(Function.Key, Function.Value);

			// Starting at 2 with a step of 2 picks the even channel keys: _NbChannel = 5 runs for
			// i = 2 and 4, and any _NbChannel below 2 adds nothing.
			for (int i = 2; i <= _NbChannel; i += 2)
			{
				foreach (KeyValuePair<string, IInterpretableFunction> Function in ForbiddenCodesFunctions)
					MainFunctionsToAdd[i].Add(Function.Key, Function.Value);
			}

			return MainFunctionsToAdd;
		}

		/// <summary>
		/// Follows the same pattern for the auxiliary tables, whose inner values are typed as
		/// IDictionary, so any dictionary implementation from the base is accepted.
		/// </summary>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
		{
			Dictionary<int, IDictionary<string, IInterpretableFunction>> AuxFunctionsToAdd = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
			Dictionary<string, IInterpretableFunction> AddOnAuxFunctions1 = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> AddOnAuxFunctions2 = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> AddOnAuxFunctions9 = new Dictionary<string, IInterpretableFunction>();
			// These two entries are the ones copied into the channel keys chosen by the loop
			// below.
			AddOnAuxFunctions9.Add(new GCodeAddress(8392).StringValue, new G92SandMAxisPositionCommand());
			AddOnAuxFunctions9.Add(new GCodeAddress(8397).StringValue, new Functions.Mode.ConstantSurfaceSpeedFunctionOFF());
			foreach (KeyValuePair<string, IInterpretableFunction> Function in AddOnAuxFunctions1)
				AuxFunctionsToAdd[AuxFunctionsGroups.RequiredAuxFunctionGroup].Add(Function.Key, Function.Value);
			foreach (KeyValuePair<string, IInterpretableFunction> Function in AddOnAuxFunctions2)
				AuxFunctionsToAdd[AuxFunctionsGroups.OptionalAuxFunctionGroup].Add(Function.Key, Function.Value);
			// Starting at 8 with a step of 8: _NbChannel = 16 gives i = 8 and 16, while any
			// _NbChannel under 8 leaves the channel tables untouched.
			for (int i = 8; i <= _NbChannel; i += 8)
				foreach (KeyValuePair<string, IInterpretableFunction> Function in AddOnAuxFunctions9)
					AuxFunctionsToAdd[i].Add(Function.Key, Function.Value);
			// Returns the base object with the added entries, as the main-function override does.
			return AuxFunctionsToAdd;
		}
	}
}
