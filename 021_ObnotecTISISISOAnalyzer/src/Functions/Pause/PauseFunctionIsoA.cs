/*
 * Interprets a pause command: of three mutually exclusive duration parameters, at most one may be
 * set, and it is turned into a pause value, or a default is used when none is set. A pause at or
 * above 1/60 becomes a MachinePause. That pause is stored in the current channel's local
 * subprogram if one is in use, and is otherwise returned as an action block. Conflicts and
 * misplaced pauses are reported as exceptions on the single InterpreterResult returned.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
	[Function(Name = "ISOAnalyzerPauseFunctionName", HelpIdent = "G004")]
	public partial class PauseFunctionIsoA : SimpleFunction
	{
		/// <summary>
		/// Each parameter gets a localized label; Interprete later decides which one applies by
		/// checking IsEmpty.
		/// </summary>
		public PauseFunctionIsoA()
		{
			this.Duration = new FunctionParameter<double>(Localization.GetAppString("ISOAPauseFunctionDurationNameATROK"));
			this.OtherDuration = new FunctionParameter<double>(Localization.GetAppString("ISOAPauseFunctionDurationNameALTERNATIVE"));
			this.HundredthSecondDuration = new FunctionParameter<int>(Localization.GetAppString("ISOAPauseFunctionDurationNameHUNDREDTHSECOND"));
		}

		/// <summary>
		/// Duration and OtherDuration both take a time value, while HundredthSecondDuration takes
		/// an integer; only one of the three may be filled.
		/// </summary>
		[FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = EnumUnitType.Time)]
		public FunctionParameter<double> Duration { get; set; }

		[FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = EnumUnitType.Time)]
		public FunctionParameter<double> OtherDuration { get; set; }

		[FunctionParameter(Name = "ISOAnalyzerPauseFunctionDurationName", UnitType = EnumUnitType.HundredthSecond)]
		public FunctionParameter<int> HundredthSecondDuration { get; set; }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			KeyValuePair<int, InterpretationDataChannel> kvpChannelData =
				_InterpretationData.Channels.FirstOrDefault(_Pair => _Pair.Key == _InterpretationData.CurrentChannel);

			InterpretationDataChannel idc = kvpChannelData.Value;
			InterpreterResult ir = new InterpreterResult();
			ir.SetInitialProperties(this);
			ir.InitializeBasicParameters(_InterpretationData.GetMachiningCounters());
			// This starting value, 15/3600 ≈ 0.00417, is kept only when parameters conflict; it is
			// below the 1/60 threshold, so no pause action is made then.
			double pauseSeconds = 15.0 / 60.0 / 60.0;
			// The test checks each pair of parameters, so setting all three also ends up here.
			if((!this.Duration.IsEmpty && !this.OtherDuration.IsEmpty) ||
				(!this.Duration.IsEmpty && !this.HundredthSecondDuration.IsEmpty) ||
				(!this.OtherDuration.IsEmpty && !this.HundredthSecondDuration.IsEmpty))
			{
				List<InterpreterException> lstExceptions = ir.Exceptions;
				InterpreterException iex = new InterpreterException(Localization.GetAppString("ISOAPauseFunctionParameterException"), null);
				iex.AddStackLocatableElement(this.FunctionCodeElement);
				lstExceptions.Add(iex);
			}
			else
			{
				if(!this.Duration.IsEmpty)
				{
					pauseSeconds = this.GetFunctionParameterValue<double>(this.Duration, _InterpretationData, ir);
				}
				else if(!this.OtherDuration.IsEmpty)
				{
					pauseSeconds = this.GetFunctionParameterValue<double>(this.OtherDuration, _InterpretationData, ir);
				}
				else if(!this.HundredthSecondDuration.IsEmpty)
				{
					// The integer form is divided by 100 to get the value stored as the pause; for
					// example an input of 30 gives 0.3.
					pauseSeconds = this.GetFunctionParameterValue<int>(this.HundredthSecondDuration, _InterpretationData, ir) /
						100.0;
				}
				else
				{
					// The no-parameter default equals the threshold exactly, so a pause is still
					// emitted.
					pauseSeconds = 1.0 / 60.0;
				}
			}

			// For example, 30 hundredths gives 0.3 and creates a pause, while 1 hundredth gives
			// 0.01, which is below 1/60 ≈ 0.0167, so the function adds no action.
			if(pauseSeconds >= 1.0 / 60.0)
			{
				MachinePause mp = new MachinePause();
				mp.SetMachineActionValue(pauseSeconds);
				mp.InitializeAfterParsing(this);
				mp.InitializeRuntimeCounters(_InterpretationData.CurrentIndexP);
				MachineAction ma = mp;
				if(idc.UsingLocalSubprogram)
				{
					// A pause is accepted into the local subprogram only while it has recorded no
					// calls; otherwise an exception is added and the pause is dropped.
					if(idc.CurrentLocalSP.Calls.Count == 0)
					{
						idc.CurrentLocalSP.MachineActions.Add(ma);
					}
					else
					{
						List<InterpreterException> lstExceptions = ir.Exceptions;
						InterpreterException iex = new InterpreterException(Localization.GetAppString("ISOAPauseFunctionLSPException"), null);
						iex.AddStackLocatableElement(this.FunctionCodeElement);
						lstExceptions.Add(iex);
					}
				}
				else
				{
					// InitializeRuntimeCounters has already taken the current CurrentIndexP, and
					// the index is then advanced by one for the emitted block.
					ActionBlock ablock = ma.GetActionBlock();
					InterpretationDataGeneral _InterpretationDataN = _InterpretationData;
					int iIndex = _InterpretationDataN.CurrentIndexP;
					_InterpretationDataN.CurrentIndexP = iIndex + 1;
					ir.ActionBlocks.Add(ablock);
				}
			}

			// The list always holds exactly one result, including when exceptions were recorded.
			ir.InitializingFinalParameters(_InterpretationData.GetMachiningCounters());
			List<InterpreterResult> lstResult = new List<InterpreterResult>();
			lstResult.Add(ir);
			return lstResult;
		}

		/// <summary>
		/// Each code element gets a new instance, so parameter values are not shared between calls.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			PauseFunctionIsoA sf = new PauseFunctionIsoA();
			sf.InitializeBasicParameters(_FunctionCodeElement);
			return sf;
		}
	}
}
