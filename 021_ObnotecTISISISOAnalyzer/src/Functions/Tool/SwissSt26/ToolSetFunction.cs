/*
 * Interprets a SwissSt26 tool-set function. It writes the tool and geometry parameters into the
 * channel's active tool, then looks them up in the program's tool information under a combined
 * key. When the key is found, that tool's geometries for this channel become axis park positions;
 * otherwise an interpreter exception is recorded instead of aborting. Every run then emits one
 * machine pause, typed with the program's tool-change function type, between the slice markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26
{
	public partial class ToolSetFunction : ToolSetFunctionBase
	{
		#region Atributos privados

		private FunctionParameter<int> numHerramienta;

		private FunctionParameter<int> metrica;

		#endregion Atributos privados



		#region Constructores

		/// <summary>
		/// Both parameters start from the text "9000" and keep that default unless FunctionCreation
		/// overrides them from the code element.
		/// </summary>
		public ToolSetFunction()
		{
			ToolNumber = new FunctionParameter<int> ("9000");
			GeometryNumber = new FunctionParameter<int> ("9000");
		}

		#endregion Constructores



		#region Propiedades públicas

		[FunctionParameterAttribute (Name = "ISOAnalyzerToolSetFunctionToolNumberName", IsToolNumber=true)]
		public override FunctionParameter<int> ToolNumber { get { return numHerramienta; } set { numHerramienta = value; } }

		[FunctionParameterAttribute (Name = "ISOAnalyzerToolSetFunctionGeometryNumberName")]
		public override FunctionParameter<int> GeometryNumber { get { return metrica; } set { metrica = value; } }

		#endregion Propiedades públicas



		#region Metodos publicos

		public override IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(Interpreter.Data.InterpretationDataGeneral _InterpretationData)
		{
			Interpreter.Data.InterpretationDataChannel idc = _InterpretationData.Channels.FirstOrDefault (kvp => kvp.Key == _InterpretationData.ChannelNumber).Value;

			InterpreterResult res = new InterpreterResult ();
			res.AddLaunchedFunction (this);
			res.AddSliceFunction (_InterpretationData.FunctionNumeration ());

			// A tool number that cannot be evaluated leaves the active tool's previous number in
			// place and adds an exception, but interpretation goes on.
			if (IsEvaluabe (ToolNumberOfParameters))
				idc.ActiveTool.SetNumberOfTool (GetFunctionParameterValue<int> (ToolNumberOfParameters, _InterpretationData, res));
			else
			{
				List<Interpreter.Exceptions.InterpreterException> ex = res.InterpreterExceptions;
				InterpreterException ie = new InterpreterException (ToolResources.ToolSetFunctionNumberOfToolNotPresent, null);
				ie.SetInterpreterExceptionData (this.FunctionData ());
				ex.Add (ie);
			}

			// A missing geometry falls back to the first active geometry number rather than
			// raising an error.
			int checkedNumber = (IsEvaluabe (GeometryNumberOfParameters)) ? GetFunctionParameterValue<int> (GeometryNumberOfParameters, _InterpretationData, res) : ToolConstants.FirstActiveGeometryNumber;
			idc.ActiveTool.SetGeometryNumber (checkedNumber);

			// The key packs tool and geometry together; for instance, with a maximum of 100
			// geometries, tool 3 with geometry 2 gives 302.
			int actualMetrica = (idc.ActiveTool.NumberOfTool * ToolConstants.SwissSt26MaxNumberOfGeometries) + idc.ActiveTool.GeometryNumber;

			IDictionary<int, ToolInformation > ti = _InterpretationData.Program.GetToolsInformations ();
			// The no-tool and channel-not-active values pass this check even when the table has no
			// entry for them.
			if ( ti.ContainsKey (actualMetrica) || (idc.ActiveTool.NumberOfTool == ToolConstants.VALOR_SIN_HERRAMIENTA ) || (idc.ActiveTool.NumberOfTool == ToolConstants.USED_CHANNEL_NOT_ACTIVE ) )
			{
				// The minimal and extra tool numbers are accepted but leave every park position
				// unchanged.
				if ( (idc.ActiveTool.NumberOfTool != ToolConstants.SwissSt26ToolConstantsMinimal ) && (idc.ActiveTool.NumberOfTool != ToolConstants.SwissSt26ToolConstantsExtra ) )
				{
					// Only geometry values tagged with this channel's number are applied.
					foreach ( KeyValuePair<string, GeometryValues> kvp in ti[actualMetrica].Geometries.Where ( kvpg => kvpg.Value.ChannelNumber == _InterpretationData.ChannelNumber ) )
					{
						Tuple<int, Axis> result = idc.GetAxisFromName ( kvp.Value.Axis );
						// Axis names the channel cannot resolve are skipped silently.
						if ( result != null )
							_InterpretationData.GetMachineData ( _InterpretationData.ChannelNumber, result.Item2.Name ).SetAxisParkPosition ( kvp.Value.GetValue () );
					}
				}
			}
			else if (ti.ContainsKey (idc.ActiveTool.NumberOfTool * ToolConstants.SwissSt26MaxNumberOfGeometries))
			{
				// This branch means the tool has an entry for geometry zero (tool times maximum
				// geometries) but not for the requested geometry.
				List<InterpreterException> ex = res.InterpreterExceptions;
				InterpreterException ie = new InterpreterException (ToolResources.SwissSt26ToolRaudeGeometry, null);
				ie.SetInterpreterExceptionData (this.FunctionData ());
				ex.Add (ie);
			}
			else
			{
				// Neither the requested geometry nor the tool's base key exists in the tool
				// information.
				List<InterpreterException> ex = res.InterpreterExceptions;
				InterpreterException ie = new InterpreterException (ToolResources.GeometryNumberNotPresent, null);
				ie.SetInterpreterExceptionData (this.FunctionData ());
				ex.Add (ie);
			}

			// The pause is added on every path, including after recorded exceptions.
			MachinePause pause = new MachinePause ();
			pause.SetFunctionType (_InterpretationData.Program.ToolChangeFunctionType);
			pause.SetContainerFunction (this);
			pause.SetActionNumber (_InterpretationData.ActionNumber);

			ActionBlock ab = new ActionBlock (pause);
			// The action counter advances after the pause takes its number, matching the other
			// action-producing functions.
			_InterpretationData.ActionNumber++;
			res.ActionBlocks.Add (ab);
			res.AddEndSliceFunction (_InterpretationData.FunctionNumeration ());

			List<InterpreterResult> results = new List<InterpreterResult> ();
			results.Add (res);
			return results;
		}

		#endregion Methodos publicos

		/// <summary>
		/// Returns a new ToolSetFunction whose parameters FunctionCreation fills from the code
		/// element, replacing the "9000" defaults where present.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			ToolSetFunction FunctionResult = new ToolSetFunction ();

			FunctionCreation (FunctionResult, _FunctionCodeElement);

			return(FunctionResult);
		}

	}
}
