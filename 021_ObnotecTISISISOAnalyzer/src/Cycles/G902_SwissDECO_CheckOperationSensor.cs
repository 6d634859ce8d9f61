/*
 * Handles G902 for this machine family in the same shape as the EvoDECO2032 variant, but it writes
 * no registers up front. It reads the main application M input and takes the optional sensor-state
 * parameter. It lists that parameter for monitoring when it equals ConstG.Zero or ConstG.Six. Only
 * when the parameter equals ConstG.SixMinus and the input lies between the two named bounds does
 * it clear the input registers and write the cycle-state request and gripper-invert inputs.
 */
using System.Collections.Generic;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;


// Esperar a estado de sensores (com. operación)
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Esperar a estado de sensores (com. operación)
	/// </summary>
	[FunctionAttribute(HelpIdent = RS.G902, Name = "ISOAnalyzerG902_CheckOperationSensor")]
	[MacroParameters(LineOrder = 1, KeyName = ConstG.ParameterA, ParameterName = ConstG.ParameterCheckSensorGripper,
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G902_A_ALL.png",
			Description = ViewsBases.ISOAnalyzerCheckOperationSensorStateDescription, UnitType = EnumUnitType.None, IsOptional = true, Name = ViewsBases.ISOAnalyzerCheckOperationSensorStateName, ParameterType = typeof(int))]

	public class G902_SwissDECO_CheckOperationSensor : G902_BASE_CheckOperationSensor
	{

		public G902_SwissDECO_CheckOperationSensor()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G902_SwissDECO_CheckOperationSensor g = new G902_SwissDECO_CheckOperationSensor();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}

		protected override void InterpreteFunction()
		{
			int codIn = CNC.ReadInput(ProtocolId, PT.CNC_INTERP_ID, (int)CNCInput.IN_M, CNCInput.IO_APL_IN_MAIN, CNCInput.IO_APL_IN_MAIN);
			int pieza = ConstG.Zero;


			if (ParametersProvided(ConstG.ParameterCheckSensorGripper))
			{
				pieza = this.ParameterValue<int>(ConstG.ParameterCheckSensorGripper);
				if (pieza == ConstG.Zero ||pieza == ConstG.Six)
				{
					List<object> otrosParametros = new List<object>();

					otrosParametros.Add(Obnotec.ISIS.ISOAnalyzer.Support.LS.GetString(ConstG.ParameterCheckSensorGripper) + "=" + pieza.ToString());
					
					ItemsToMonitor(ViewsBases.ISOAnalyzerSensorPartGripperParameterDescription, otrosParametros);
				}
			}

			
			// pieza still holds ConstG.Zero here when the parameter was not provided.
			if (pieza == ConstG.SixMinus) // manual
			{
				// The range check is inclusive at both ends, so either bound value lets the writes
				// run.
				if (codIn >= ConstG.OneThousandSevenHundredTwentyEight && codIn <= ConstG.OneThousandSevenHundredTwentyNine)
				{
					// Only the main input registers are cleared here; the auxiliary registers are
					// left unchanged.
					ClearInputRegisters(OperationInputsRegister); //Borro los valores de las variables auxiliares
					SetInputValue(NilCS2.CycleState_Request, ConstG.OneF); //Señal para resetear la calle del PLC del mecanizado para que no de error al pillar la pieza
					SetInputValue(NilCS2.MecSt_Part_Gripper_Invert, ConstG.OneZeroThreeEightF); // Valor que quiero comprobar
				}
			}
		}
	}
}
