/*
 * Interprets a program-initialisation function and publishes its results as execution variables on
 * the shared interpretation data. Interprete first records the function and any pending variable
 * initialisations. It then computes a series of values from Math calls on the interpretation data,
 * the optional tool-number parameter and the current tool geometry. It registers each value with
 * AddExecutionVariable and finally gathers the initialisations again. CreateInstance builds a
 * fresh instance from a parsed code element.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
	/// <summary>
	/// Initialisation des valeurs dynamiques pour le canal 2
	/// </summary>
	[Function(ShortName = "ISOAnalyzerProgramInitialisationC2FunctionShortName", Description = "ISOAnalyzerProgramInitialisationC2FunctionDescription", Name = "ISOAnalyzerProgramInitialisationC2FunctionName", HelpIdent = "G900")]
	public partial class ProgramInitialisationCounterSpindleChannel : SimpleFunction
	{
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ProgramInitialisationCounterSpindleChannel()
		{
			// The parameter's name comes from the string resources. InversingFactor starts from an
			// embedded value but has a public setter, and it is only used as the final multiplier
			// of the last variable.
			CounterSpindleToolNumber = new FunctionParameter<int>(StringResources.ReadString(4852));
			InversingFactor          = EmbeddedDataReader.ReadInt32(109936);
		}

		/// <summary>
		/// Gets ou sets le facteur d'inversion
		/// </summary>
		public int InversingFactor { get; set; }

		/// <summary>
		/// Gets ou sets le numéro outil contre-broche
		/// </summary>
		[FunctionParameter(Description = "ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberDescription", IsOptional = true, IsToolNumber = true, Name = "ISOAnalyzerVariableInitializationBackspindleToolNumberWithCorrectorName")]
		public FunctionParameter<int> CounterSpindleToolNumber { get; set; }

		/// <summary>
		/// Interprétation de la fonction
		/// </summary>
		/// <param name="_InterpretationData">Données machines</param>
		/// <returns>Résultat de l'interprétation</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// Only this one result object is filled, so the method always returns a list holding
			// exactly one result.
			InterpreterResult lResult = new InterpreterResult();

			// The function itself is added before the pending initialisations, which are taken
			// before any of this method's variables are registered.
			lResult.AddNewInterpreterItem(this);
			lResult.AddNewInterpreterItems(_InterpretationData.GetNextVariableInitializations());

			int lXBrutCounterSpindle;

			// A supplied tool number is used as is unless it is below an embedded threshold. In
			// that case it is multiplied by an embedded factor, so with threshold T and factor F,
			// a value v < T becomes v × F.
			if (CounterSpindleToolNumber.HasValue)
			{
				lXBrutCounterSpindle = CounterSpindleToolNumber.Value;

				if (lXBrutCounterSpindle < EmbeddedDataReader.ReadInt32(109492))
				{
					lXBrutCounterSpindle *= EmbeddedDataReader.ReadInt32(109496);
				}
			}
			else
			{
				// Without the parameter, the value comes from a Math call. The int cast drops any
				// fraction toward zero.
				lXBrutCounterSpindle = (int)_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109500), EmbeddedDataReader.ReadDouble(109504), EmbeddedDataReader.ReadInt32(109512) != 0, EmbeddedDataReader.ReadInt32(109516) != 0);
			}

			// The value is -a + b - (c + d) - e - f, where each term is a Math call whose
			// arguments are all read from embedded data.
			VariableValue lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109520),
				-_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109524), EmbeddedDataReader.ReadDouble(109528), EmbeddedDataReader.ReadInt32(109536) != 0, EmbeddedDataReader.ReadInt32(109540) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109544), EmbeddedDataReader.ReadDouble(109548), EmbeddedDataReader.ReadInt32(109556) != 0, EmbeddedDataReader.ReadInt32(109560) != 0) -
				(_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109564), EmbeddedDataReader.ReadDouble(109568), EmbeddedDataReader.ReadInt32(109576) != 0, EmbeddedDataReader.ReadInt32(109580) != 0) +
				 _InterpretationData.Math(EmbeddedDataReader.ReadInt32(109584), EmbeddedDataReader.ReadDouble(109588), EmbeddedDataReader.ReadInt32(109596) != 0, EmbeddedDataReader.ReadInt32(109600) != 0)) -
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109604), EmbeddedDataReader.ReadDouble(109608), EmbeddedDataReader.ReadInt32(109616) != 0, EmbeddedDataReader.ReadInt32(109620) != 0) -
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109624), EmbeddedDataReader.ReadDouble(109628), EmbeddedDataReader.ReadInt32(109636) != 0, EmbeddedDataReader.ReadInt32(109640) != 0));
			// The boolean passed with each variable is also read from embedded data, separately
			// for every variable.
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109644) != 0);

			// Only the first term is made positive with Abs; the other four terms are added with
			// their own sign.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109648),
				System.Math.Abs(_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109652), EmbeddedDataReader.ReadDouble(109656), EmbeddedDataReader.ReadInt32(109664) != 0, EmbeddedDataReader.ReadInt32(109668) != 0)) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109672), EmbeddedDataReader.ReadDouble(109676), EmbeddedDataReader.ReadInt32(109684) != 0, EmbeddedDataReader.ReadInt32(109688) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109692), EmbeddedDataReader.ReadDouble(109696), EmbeddedDataReader.ReadInt32(109704) != 0, EmbeddedDataReader.ReadInt32(109708) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109712), EmbeddedDataReader.ReadDouble(109716), EmbeddedDataReader.ReadInt32(109724) != 0, EmbeddedDataReader.ReadInt32(109728) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109732), EmbeddedDataReader.ReadDouble(109736), EmbeddedDataReader.ReadInt32(109744) != 0, EmbeddedDataReader.ReadInt32(109748) != 0));
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109752) != 0);

			// The value is -a + b + c over three Math calls.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109756),
				-_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109760), EmbeddedDataReader.ReadDouble(109764), EmbeddedDataReader.ReadInt32(109772) != 0, EmbeddedDataReader.ReadInt32(109776) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109780), EmbeddedDataReader.ReadDouble(109784), EmbeddedDataReader.ReadInt32(109792) != 0, EmbeddedDataReader.ReadInt32(109796) != 0) +
				_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109800), EmbeddedDataReader.ReadDouble(109804), EmbeddedDataReader.ReadInt32(109812) != 0, EmbeddedDataReader.ReadInt32(109816) != 0));
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109820) != 0);

			// The raw counter-spindle value is stored unchanged, before it is split below.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109824), lXBrutCounterSpindle);
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109828) != 0);

			// Integer division and remainder split the value into a quotient q and remainder r
			// with value = q × D + r. C# truncates toward zero, so a negative value gives
			// non-positive parts (for example, -7 / 2 = -3 and -7 % 2 = -1).
			int lDemiLongueurPiece = lXBrutCounterSpindle / EmbeddedDataReader.ReadInt32(109832);
			int lOffsetCounter     = lXBrutCounterSpindle % EmbeddedDataReader.ReadInt32(109836);

			// This default is kept whenever the tool or its geometry entry is not found.
			double lOffsetZPinceCounterSpindle = EmbeddedDataReader.ReadDouble(109840);

			// Tool information is keyed by an int tool key for the current tool configuration.
			IDictionary<int, ToolInformation> lInformationAllOutils = _InterpretationData.GetOutilInformation(ToolConfiguration.Current);

			// The lookup key is rebuilt as q × M + r, with M read from embedded data. The
			// ContainsKey guard leaves the default offset in place when no such tool exists.
			if (lInformationAllOutils.ContainsKey(lDemiLongueurPiece * EmbeddedDataReader.ReadInt32(109848) + lOffsetCounter))
			{
				// This key uses a multiplier read from a different embedded offset and must equal
				// the key tested just above. The dictionary indexer throws KeyNotFoundException
				// for an absent key.
				IDictionary<string, GeometryValues> lResultGeometrie = lInformationAllOutils[lDemiLongueurPiece * EmbeddedDataReader.ReadInt32(109852) + lOffsetCounter].GetGeometrie(ToolConfiguration.Current);
				// The geometry entry name comes from GetAC, using the NC code's correction-name
				// format option and an axis direction cast from an embedded int.
				string                              lCode            = _InterpretationData.GetAC(_InterpretationData.InterpreterNcCode.ToolCorrectionNameFormatOption, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(109856));

				// If the geometry has no entry under this name, the default offset stays.
				if (lResultGeometrie.ContainsKey(lCode))
				{
					lOffsetZPinceCounterSpindle = lResultGeometrie[lCode].Valeur;
				}
			}

			// The quotient and remainder are published as two separate variables.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109860), lDemiLongueurPiece);
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109864) != 0);

			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109868), lOffsetCounter);
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109872) != 0);

			// This is either the default offset or the geometry value found for the tool.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109876), lOffsetZPinceCounterSpindle);
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109880) != 0);

			// This variable is the magnitude of a single Math result.
			lResultExecutionVariableValue = new VariableValue(EmbeddedDataReader.ReadInt32(109884),
				System.Math.Abs(_InterpretationData.Math(EmbeddedDataReader.ReadInt32(109888), EmbeddedDataReader.ReadDouble(109892), EmbeddedDataReader.ReadInt32(109900) != 0, EmbeddedDataReader.ReadInt32(109904) != 0)));
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109908) != 0);

			// The difference of two machine-geometry positions, named from string resources, plus
			// the Z offset, is multiplied by InversingFactor. A negative factor therefore flips
			// the sign of the whole sum.
			lResultExecutionVariableValue =
				new VariableValue(EmbeddedDataReader.ReadInt32(109912), (_InterpretationData.GetPositionGeometrieMachine(StringResources.ReadString(18918), EmbeddedDataReader.ReadDouble(109916)) - _InterpretationData.GetPositionGeometrieMachine(StringResources.ReadString(19852), EmbeddedDataReader.ReadDouble(109924)) + lOffsetZPinceCounterSpindle) * InversingFactor);
			_InterpretationData.AddExecutionVariable(lResultExecutionVariableValue, EmbeddedDataReader.ReadInt32(109932) != 0);

			// Initialisations are collected again after all the variables above have been
			// registered.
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
			// A new object is created, so it starts from constructor defaults rather than this
			// instance's state before the code element fills it.
			ProgramInitialisationCounterSpindleChannel lToReturn = new ProgramInitialisationCounterSpindleChannel();

			lToReturn.InitializeWithCodeElement(_FunctionCodeElement);

			return lToReturn;
		}
	}
}
