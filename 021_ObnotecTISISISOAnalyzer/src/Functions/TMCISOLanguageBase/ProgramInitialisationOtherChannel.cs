using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
	/// <summary>
	/// Initialisation des valeurs dynamiques pour les canaux nautres que 2
	/// </summary>
	[Function(HelpIdent = "G900")]
	public class ProgramInitialisationOtherChannel : SimpleFunction
	{
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ProgramInitialisationOtherChannel()
		{
		}

		/// <summary>
		/// Interprétation de la fonction
		/// </summary>
		/// <param name="_InterpretationData">Données machines</param>
		/// <returns>Résultat de l'interprétation</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// The result holds this function item followed by the variable initialisations
			// produced around it.
			InterpreterResult lResult = new InterpreterResult();

			lResult.AddNewInterpreterItem(this);
			// Initialisations already queued are emitted before this channel's reference position
			// is registered.
			lResult.AddNewInterpreterItems(_InterpretationData.GetNextVariableInitializations());

			// Only the magnitude of the machine value is stored, so its sign in the machine data
			// has no effect.
			VariableValue lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109940), System.Math.Abs(_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109944), EmbeddedDataReader.ReadDouble(109948), EmbeddedDataReader.ReadInt32(109956) != 0, EmbeddedDataReader.ReadInt32(109960) != 0)));
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109964) != 0);

			// Emits the initialisation produced by the registration just above.
			lResult.AddNewInterpreterItems(_InterpretationData.GetNextVariableInitializations());


			List<InterpreterResult> lListOfResults = new List<InterpreterResult>();

			lListOfResults.Add(lResult);

			return lListOfResults;
		}

		/// <summary>
		/// Crée une instance de <see cref="IInterpretableFunction"/>
		/// </summary>
		/// <param name="_FunctionCodeElement">Élément de code du <see cref="CodeElement"/></param>
		/// <returns>Une instance de <see cref="IInterpretableFunction"/></returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			ProgramInitialisationOtherChannel lToReturn = new ProgramInitialisationOtherChannel();

			lToReturn.InitializeWithCodeElement(_FunctionCodeElement);

			return lToReturn;
		}
	}
}
