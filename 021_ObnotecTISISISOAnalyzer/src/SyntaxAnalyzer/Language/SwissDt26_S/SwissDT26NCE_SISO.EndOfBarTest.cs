/*
 * Fills an interpretable function element for the end-of-bar command from its parsed syntax words,
 * then from values held by the program context. EndOfBarTest first runs the sub-scope test and
 * reads the X, Y, Z, U, V, N and G words into the element. For any of these, when the context's
 * per-instance test returns false, it takes the value from the context instead, so that value
 * replaces the parsed one.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
	using Obnotec.TISIS.ISOAnalyzer.Data;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public partial class SwissDT26NCE_SISO : ISOFanucTypeA
	{
		/// <summary>
		/// Look for end of bar command.
		/// </summary>
		private void EndOfBarTest(Functions.IInterpretableFunction Elt, IDictionary<string, List<SyntaxAnalyserCodeElement>> CodeElts, ProgramContext Context)
		{
			// This runs before any word is read, so the sub-scope check sees the element with no
			// axis, sequence or G values set by this method yet.
			TestInSubScope(Elt, Context);
			// Only the first element of each list is inspected, and an empty list makes First()
			// throw InvalidOperationException. Names that match none of the branches below are
			// ignored.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SynaxElt in CodeElts)
			{
				if ("X".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.AxePosition.X = GetFunctionParameter<double>(SynaxElt.Value.First().Childs);
					// A nonzero X marks the word as a machining path: X0 leaves the flag false,
					// while X12.5 sets it true. Y and Z follow the same rule, but U and V never
					// set the flag.
					SynaxElt.Value.First().IsMachiningPath = Elt.AxePosition.X != 0;
				}
				else if ("Y".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.AxePosition.Y = GetFunctionParameter<double>(SynaxElt.Value.First().Childs);
					SynaxElt.Value.First().IsMachiningPath = Elt.AxePosition.Y != 0;
				}
				else if ("Z".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.AxePosition.Z = GetFunctionParameter<double>(SynaxElt.Value.First().Childs);
					SynaxElt.Value.First().IsMachiningPath = Elt.AxePosition.Z != 0;
				}
				else if ("U".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.AxePosition.U = GetFunctionParameter<double>(SynaxElt.Value.First().Childs);
				}
				else if ("V".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.AxePosition.V = GetFunctionParameter<double>(SynaxElt.Value.First().Childs);
				}
				else if ("N".Equals(SynaxElt.Value.First().ElementName))
				{
					// N and G are parsed as integers, while the axis words are parsed as doubles.
					Elt.SequenceNumber = GetFunctionParameter<int>(SynaxElt.Value.First().Childs);
				}
				else if ("G".Equals(SynaxElt.Value.First().ElementName))
				{
					Elt.NgFonction = GetFunctionParameter<int>(SynaxElt.Value.First().Childs);
				}
			}

			// These fallbacks run after parsing, so when a test returns false the context value
			// replaces any value read from the words above. The seven checks are independent, and
			// any number of them may apply.
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.X))
			{
				Elt.AxePosition.X = Context.GetThisInstanceRessource<double>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.X);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Y))
			{
				Elt.AxePosition.Y = Context.GetThisInstanceRessource<double>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Y);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Z))
			{
				Elt.AxePosition.Z = Context.GetThisInstanceRessource<double>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.Z);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.U))
			{
				Elt.AxePosition.U = Context.GetThisInstanceRessource<double>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.U);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.V))
			{
				Elt.AxePosition.V = Context.GetThisInstanceRessource<double>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.V);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.G))
			{
				Elt.NgFonction = Context.GetThisInstanceRessource<int>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.G);
			}
			if (!Context.TestThisInstanceRessource<double>(Elt, SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.N))
			{
				Elt.SequenceNumber = Context.GetThisInstanceRessource<int>(SyntaxAnalyzerRessources.InterpretableFunctionRessourceNames.N);
			}
		}
	}
}
