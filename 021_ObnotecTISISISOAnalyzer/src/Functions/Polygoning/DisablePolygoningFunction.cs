/*
 * Interprets a disable-polygoning function for the current channel. It wraps its output between
 * slice markers taken from FunctionNumeration. Only when the channel has a polygon does it emit
 * one clockwise spindle action in Speed state and release the channel's locked revolving spindle.
 * CreateInstance builds a new instance and fills it from the code element through
 * FunctionCreation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning
{
	[Function (Name = "ISOAnalyzerDisablePolygoningFunctionName")]
	public class DisablePolygoningFunction : SimpleFunction
	{
		#region Constructores

		public DisablePolygoningFunction ()
		{
		}

		#endregion Constructores

		#region Metodos publicos

		public override IEnumerable<InterpreterResult> Interprete (InterpretationDataGeneral _InterpretationData)
		{
			InterpretationDataChannel idc = _InterpretationData.Channels.FirstOrDefault (kvp => kvp.Key == _InterpretationData.ChannelNumber).Value;

			InterpreterResult res = new InterpreterResult ();
			res.AddLaunchedFunction (this);
			res.AddSliceFunction (_InterpretationData.FunctionNumeration ());

			// When the channel has no polygon, the result holds only the launched function and the
			// two slice markers, with no action block.
			if (idc.IsChannelWithPolygon ())
			{
				SpindleFunction spIndFunction = new SpindleFunction ();
				spIndFunction.SetFunctionType (GCodeInstructionsConstants.DirectionOfRotation.CW_DinSyntaxNumber);
				spIndFunction.SetContainerFunction (this);
				// The spindle action takes the current action number, and the counter is advanced
				// only after the block is built, so the next action gets the following number.
				spIndFunction.SetActionNumber (_InterpretationData.ActionNumber);
				// The tool number comes from the channel, so the spindle action refers to the tool
				// that channel currently holds.
				spIndFunction.SetNumberOfTool (idc.NumberOfTool);
				spIndFunction.SetSpindleState (EnumSpindleState.Speed);
				spIndFunction.SetSpindleSpeed (null);	// Hay que ponerlo a null, pues no debe cambiarlo

				ActionBlock spIndActionBlock = new ActionBlock (spIndFunction);
				_InterpretationData.ActionNumber++;
				res.ActionBlocks.Add (spIndActionBlock);

				// This flag is cleared only after the spindle action is queued, so later functions
				// see the revolving spindle as no longer locked.
				idc.SetLockedRevolvingSpindle (false);
			}

			res.AddEndSliceFunction (_InterpretationData.FunctionNumeration ());

			List<InterpreterResult> results = new List<InterpreterResult> ();
			results.Add (res);
			return results;
		}

		#endregion Metodos publicos

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			DisablePolygoningFunction FunctionResult = new DisablePolygoningFunction ();

			FunctionCreation (FunctionResult, _FunctionCodeElement);

			return(FunctionResult);
		}
	}
}
