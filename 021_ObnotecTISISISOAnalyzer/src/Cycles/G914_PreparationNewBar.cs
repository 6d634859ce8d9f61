/*
 * Prepares a new bar by reading the current operation's parameters into a PreparationNewBarClass
 * and resolving each tool, movement and pause setting through
 * ISOAnalyzerLib.GetErrorCorrectionValue. It then writes the two resolved tool values back into
 * the parameter store and emits a fixed sequence: X approach, X end move, rapid move, axis set
 * line, chuck opening, Z support move, cloned opening, an optional second opening, chuck close and
 * point close. ExpressionControl holds the tool and correction context that each movement uses.
 * That context is switched to the support tool before certain moves and reset to tool 1 with both
 * corrections off afterwards, so the order of these calls matters.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region ISOAnalyzerG914_PreparationNewBar

	[Function(Name = "ISOAnalyzerG914_PreparationNewBar", HelpIdent = "G914")]
	public partial class G914_PreparationNewBar : MacroFunctionBase
	{
		#region ClassInitializer

		/// <summary>
		/// Creates a fresh macro instance bound to the given code element on each call, so no state
		/// carries over between interpreted occurrences.
		/// </summary>
		public override IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			G914_PreparationNewBar MacroInstance = new G914_PreparationNewBar();
			CommonMethodsLib.InitializeMacroFunctionInstance(MacroInstance, _FunctionCodeElement);
			return MacroInstance;
		}

		#endregion

		/// <summary>
		/// Runs once per interpreted G914 and reads every parameter for the current OperationNumber
		/// and OperationOrder.
		/// </summary>
		protected override void InterpreteFunction()
		{
			// The last two constructor arguments are flags, true for any nonzero stored value, so
			// 0.5 counts as true just as 1.0 does.
			var PreparationNewBarInstance = new PreparationNewBarClass(P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_DiameterPC1"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_WidthPC1"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_XLocationPC1"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_ZLocationPC1") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_CreatePC1") != 0.0);
			// Each resolve call passes a default from the instance, a tool parameter, a correction
			// flag and a Z tool flag, and the result is cast to int.
			int StationaryToolOrCValue = (int)ISOAnalyzerLib.GetErrorCorrectionValue((int)PreparationNewBarInstance.StationaryToolOrCValue, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1Tool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1Correction") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1ZTool") != 0.0);
			int SupportToolOrCValue = (int)ISOAnalyzerLib.GetErrorCorrectionValue((int)PreparationNewBarInstance.SupportToolOrCValue, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2Tool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2Correction") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2ZTool") != 0.0);
			int PC1MovementType = (int)ISOAnalyzerLib.GetErrorCorrectionValue((int)PreparationNewBarInstance.Pc1MovementType, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementTool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementCorrection") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementZTool") != 0.0);
			// The pause stays a double because its full value goes to CloneOpenChuckMove, while
			// CreateLathe2AxisSetLine uses only whether it is positive.
			double PC1PauseAfterOpening = (double)ISOAnalyzerLib.GetErrorCorrectionValue((double)PreparationNewBarInstance.Pc1PauseAfterOpening, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementPauseTool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementPauseCorrection") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementPauseZTool") != 0.0);
			int PC2MovementType = (int)ISOAnalyzerLib.GetErrorCorrectionValue((int)PreparationNewBarInstance.Pc2MovementType, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementTool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementCorrection") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementZTool") != 0.0);
			int PC2MovementEndUnlock = (int)ISOAnalyzerLib.GetErrorCorrectionValue((int)PreparationNewBarInstance.Pc2MovementEndUnlock, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementEndUnlockTool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementEndUnlockCorrection") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2RapidMovementEndUnlockZTool") != 0.0);
			double PC1MovementEndXDistance = (double)ISOAnalyzerLib.GetErrorCorrectionValue((double)PreparationNewBarInstance.MovementEndXDistance, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementDistanceTool"), P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementDistanceCorrection") != 0.0, P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC1RapidMovementDistanceZTool") != 0.0);
			// Shows the parameter name and its resolved value on separate terminal lines.
			ISOAnalyzerLib.AssertTerminal(PreparationNewBarInstance.StationaryToolOrC + "\n" + StationaryToolOrCValue);
			// Stored under operation 0, order 0 rather than the current operation and order.
			P_IAComponents_Interface.SetNumericDataValue(0, 0, "PRM_PC1Tool", StationaryToolOrCValue);
			// Variable 250 receives the resolved stationary tool value.
			Auxiliary.SetVariableState0No(250, StationaryToolOrCValue);
			ISOAnalyzerLib.AssertTerminal(PreparationNewBarInstance.SupportToolOrC + "\n" + SupportToolOrCValue);
			P_IAComponents_Interface.SetNumericDataValue(0, 0, "PRM_PC2Tool", SupportToolOrCValue);
			// The support tool context is set before the first X move, so that move is evaluated
			// with PC2's tool and corrections.
			ExpressionControl.SetNewValueToVar0Tool(SupportToolOrCValue);
			ExpressionControl.SetNewValueToZeroCorrection(P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2Correction"));
			ExpressionControl.SetNewValueToZZeroTool(P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2ZTool"));
			// The call goes through base, so any override of this method in this class is skipped
			// for this move only.
			base.SelectStationaryOrMobileToolMovement(null, null, "X", PreparationNewBarInstance.XAxisAbsoluteLocation, null, Auxiliary.GetVariableState0No(100), null, null, -1, 0, null, Auxiliary.GetAnalyzerOperation(OperationNumber, OperationOrder, "PRM_MilliScndDwellIfXEqual") != 0.0, PC1MovementType);
			// Resets to tool 1 with both corrections off, so the X end move below runs without the
			// support tool context.
			ExpressionControl.SetNewValueToVar0Tool(1.0);
			ExpressionControl.SetNewValueToZeroCorrection(false);
			ExpressionControl.SetNewValueToZZeroTool(false);
			// Passes null as the movement type, unlike the approach move, which passes
			// PC1MovementType.
			this.SelectStationaryOrMobileToolMovement(null, null, "X", PreparationNewBarInstance.XAxisEndLocation, null, Auxiliary.GetVariableState0No(100), null, null, -1, 0, null, Auxiliary.GetAnalyzerOperation(OperationNumber, OperationOrder, "PRM_MilliScndDwellIfXEqual") != 0.0, null);
			// Restores the support tool context for the rapid move, using the same values as
			// before the approach.
			ExpressionControl.SetNewValueToVar0Tool(SupportToolOrCValue);
			ExpressionControl.SetNewValueToZeroCorrection(P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2Correction"));
			ExpressionControl.SetNewValueToZZeroTool(P_IAComponents_Interface.GetNumericDataValue(OperationNumber, OperationOrder, "PRM_PC2ZTool"));
			// The target is the absolute X location plus the final margin, for example 40 + 2
			// gives 42.
			this.SelectRapidMovement(null, null, null, new double?(PreparationNewBarInstance.XAxisAbsoluteLocation + PreparationNewBarInstance.FinalMargin), -1, 0, null, Auxiliary.GetAnalyzerOperation(OperationNumber, OperationOrder, "PRM_MilliScndDwellIfXEqual") != 0.0, null);
			// Resets the context again so the set line and chuck steps run with tool 1 and no
			// corrections.
			ExpressionControl.SetNewValueToVar0Tool(1.0);
			ExpressionControl.SetNewValueToZeroCorrection(false);
			ExpressionControl.SetNewValueToZZeroTool(false);
			// The last argument is true only for a strictly positive pause, so a pause of 0 or
			// below gives false.
			this.CreateLathe2AxisSetLine(OperationNumber, PreparationNewBarInstance.SecondAxisLocation, PreparationNewBarInstance.CutoffDiameter, PC1PauseAfterOpening > 0.0);
			// The first opening uses the cutoff diameter, while the optional reopening below uses
			// the new end diameter.
			SelectOpenChuck(OperationNumber, OperationOrder, PreparationNewBarInstance.SecondAxisLocation, PreparationNewBarInstance.CutoffDiameter, PreparationNewBarInstance.IsThereFaceClamp, PreparationNewBarInstance.IsPC1OnZAxis);
			// Only ISO_SMSD is passed through as the displacement type; any other stored value
			// falls back to ISO_SFSD.
			if (Auxiliary.GetAnalyzerOperation(OperationNumber, OperationOrder, "PRM_SupportDisplacementType") == PCO.ISO_SMSD)
			{
				this.SelectStationaryOrMobileToolMovement(null, null, "Z", PreparationNewBarInstance.StationaryAboveMobile, null, null, null, null, Auxiliary.GetAnalyzerOperation(OperationNumber, OperationOrder, "PRM_SupportDisplacementType"), 0, false, false, PC2MovementType);
			}
			else
			{
				this.SelectStationaryOrMobileToolMovement(null, null, "Z", PreparationNewBarInstance.StationaryAboveMobile, null, null, null, null, PCO.ISO_SFSD, 0, false, false, PC2MovementType);
			}
			// Receives the full resolved pause value, not just its sign.
			CloneOpenChuckMove(OperationNumber, OperationOrder, PC1PauseAfterOpening);
			// Runs only when the resolved unlock value is exactly 1, so 0 or 2 skip the second
			// opening.
			if (PC2MovementEndUnlock == 1)
			{
				SelectOpenChuck(OperationNumber, OperationOrder, PreparationNewBarInstance.SecondAxisLocation, PreparationNewBarInstance.NewEndDiameter, PreparationNewBarInstance.IsThereFaceClamp, PreparationNewBarInstance.IsPC1OnZAxis);
			}
			// Closing the chuck and then the PC1 point ends the sequence, after every movement and
			// opening above.
			CloseChuck(null, null, null);
			ClosePointPC1(OperationNumber, OperationOrder);
		}
	}

	#endregion

}
