/*
 * Handles the G902 call for this machine family. It reads the CNC interpreter's main application M
 * input, then primes the auxiliary input registers and the dog and ball-screw action inputs. Next
 * it reads the optional sensor-state parameter and reports values equal to ConstG.Zero or
 * ConstG.Six to the monitor list. When the parameter is 3 and the input code is 2875, it clears
 * both register sets and writes a fixed group of inputs.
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
	public class G902_EvoDECO2032_CheckOperationSensor : G902_BASE_CheckOperationSensor
	{

		public G902_EvoDECO2032_CheckOperationSensor()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G902_EvoDECO2032_CheckOperationSensor g = new G902_EvoDECO2032_CheckOperationSensor();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}

		protected override void InterpreteFunction()
		{
			// The input is read once here and compared only in the manual branch further down.
			int codIn = CNC.ReadInput(ProtocolId, PT.CNC_INTERP_ID, (int)CNCInput.IN_M, CNCInput.IO_APL_IN_MAIN, CNCInput.IO_APL_IN_MAIN);
			int pieza = ConstG.Zero;

			// These three writes run on every call, before any parameter is examined, so they
			// apply even when no parameter is given.
			ClearInputRegistersAux(OperationInputsRegisterAux, 0);
			SetInputValue(NilCS2.MecSt_Dog_A_Action, ConstG.Activated);
			SetInputValue2(NilCS2.MecSt_Ball_Screw_A_Action, ConstG.Activated);

			if (ParametersProvided(ConstG.ParameterCheckSensorGripper))
			{
				pieza = this.ParameterValue<int>(ConstG.ParameterCheckSensorGripper);
				// pieza stays ConstG.Zero when the parameter is absent, so the manual branch
				// cannot run without it. A parameter of 0 is only listed for monitoring, as
				// "name=0".
				if (pieza == ConstG.Zero || pieza == ConstG.Six)
				{
					List<object> otrosParametros = new List<object>();

					otrosParametros.Add(Obnotec.ISIS.ISOAnalyzer.Support.LS.GetString(ConstG.ParameterCheckSensorGripper) + "=" + pieza.ToString());

					ItemsToMonitor(ViewsBases.ISOAnalyzerSensorPartGripperParameterDescription, otrosParametros);
				}
			}

			if (pieza == 3) // manual
			{
				if (codIn == 2875)
				{
					// Clearing the auxiliary set here wipes the dog and ball-screw values written
					// earlier, which is why both are written again at the end of this block.
					ClearInputRegisters(OperationInputsRegister); //Borro los valores de las variables auxiliares
					ClearInputRegistersAux(OperationInputsRegisterAux, 0);
					SetInputValue(NilCS2.CycleState_Request, ConstG.One); //Señal para resetear la calle del PLC del mecanizado para que no de error al pillar la pieza
					SetInputValue(NilCS2.MecSt_Part_Gripper_Invert, ConstG.Zero); // Valor que quiero comprobar
					SetInputValue(NilCS2.MecSt_Part_Gripper_Back, ConstG.One);
					SetInputValue(NilCS2.MecSt_Dog_A_Action, ConstG.Activated);
					SetInputValue2(NilCS2.MecSt_Ball_Screw_A_Action, ConstG.Activated);
				}
			}

		}
	}
}
