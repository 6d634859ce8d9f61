/*
 * Interprets the G930 function, which sets and checks the Z withdrawal length. The length comes
 * from machine configuration unless the program supplies the optional WithdrawLengthZ1 parameter,
 * which then replaces it and is saved into the machine state. The length is then checked against
 * the configured withdrawal plus tool length, in a direction set by the G30 Z target axis. A
 * missing configuration for that axis is reported too. Each problem is added as an exception to
 * the single returned result instead of being thrown, so interpretation goes on.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(HelpIdent = "G930", Name = "ISOAnalyzerG930_ManagementWithoutMaterial")]
    public partial class ManageWithoutMaterial : SimpleFunction
    {
        public ManageWithoutMaterial()
            : base()
        {
            // The parameter's label comes from a resource string. Each instance gets its own
            // parameter object, so parsed values are not shared between code elements.
            this.WithdrawLengthZ1 = new FunctionParameter<double>(TISIS.ISOAnalyzer.Resources.ISOAnalyzerResources.WithdrawLengthZ1);
        }

        #region Parameters

        #region Retiro

        /// <summary>
        /// parámetro D
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerManageWithoutMaterialName", Description = "ISOAnalyzerManageWithoutMaterialDescription", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length, IsOptional = true,
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G930_A_ISO.png")]
        public FunctionParameter<double> WithdrawLengthZ1 { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Player function
        /// </summary>
        /// <param name="_InterpretationData">General interpretation data</param>
        /// <returns>Interpretation result</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> result = new List<InterpreterResult>();
            InterpreterResult innerResult = new InterpreterResult();

            // The result is added to the list before it is filled in. Every exception added later
            // ends up in this one returned entry.
            result.Add(innerResult);
            this.Validate(innerResult);
            innerResult.SetCodeElement(_InterpretationData.CodeElement);


            double withdrawLengthZ = TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.WITHDRAW_LENGTHZ_CFG);
            bool ZShiftEnable = TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetIntCfgParam(TMCISOConsts.WITHDRAW_LENGTHZ_SHIFT_ENABLE_CFG) != 0;

            // The program value replaces the configured default. This happens before the checks
            // below, so they test the value that is actually in effect.
            if (this.GetParameterParsed(this.WithdrawLengthZ1))
            {
                withdrawLengthZ = this.GetFunctionParameterValue<double>(this.WithdrawLengthZ1, _InterpretationData, innerResult);
                var configWithdrawHeight = new VariableValue(TMCISOConsts.WITHDRAW_LENGTHZ_CFG, withdrawLengthZ, "micra");
                // The new length is stored under the same configuration key it was read from, in
                // micra, along with the shift-enable flag. Nothing is stored when the parameter is
                // absent.
                _InterpretationData.GetMachineState().SaveConfigurationMemberVarValue(configWithdrawHeight, ZShiftEnable);
            }

            // The configured real value is cast to int, which truncates it; for example, 2.7
            // becomes axis 2.
            int withdrawAxis = (int)TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam("ISO_G30_ZTARGET");
            double maxShift = TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.MAX_ALLOWABLE_SHIFT);
            // The direction checks run only when withdrawal plus tool length is strictly below the
            // maximum allowed shift. For example, 15 + 10 = 25 against a maximum of 30 runs them,
            // while a maximum of 25 skips them.
            if ((TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.SCF_WITHDRAWAL_CFG)
                    + TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.T_TOOL_LENGTH_1)) < maxShift)
            {

                if (withdrawAxis <= TMCISOConsts.ISO_G30_ZTARGET_X)
                {
                    // Toward X, withdrawLengthZ must reach at least withdrawal plus tool length.
                    // With the numbers above, a length of 20 < 25 raises
                    // WithdrawCFGDimensionError.
                    if (withdrawLengthZ < (TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.SCF_WITHDRAWAL_CFG)
                        + TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.T_TOOL_LENGTH_1)))
                    {
                        // Errors go into the result's undoable exception list, tagged with this
                        // function's code element, instead of stopping interpretation.
                        List<InterpreterException> exceptions = Common.Quality.Exceptions.UndoableException.GetListFromResult(innerResult);
                        InterpreterException exception = new InterpreterException(Resources.ISOAnalyzerResources.WithdrawCFGDimensionError, null);
                        exception.SetCodeElement(this.GetCodeElement());
                        exceptions.Add(exception);
                    }
                }
                else if (withdrawAxis >= TMCISOConsts.ISO_G30_ZTARGET_SPINDLE)
                {
                    // Toward the spindle the rule is reversed: withdrawLengthZ may not exceed
                    // withdrawal plus tool length.
                    if (withdrawLengthZ > (TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.SCF_WITHDRAWAL_CFG)
                        + TorShopTech.GlobalVarsAgentTyp.GlobalVarsAgent.GetRealCfgParam(TMCISOConsts.T_TOOL_LENGTH_1)))
                    {
                        List<InterpreterException> exceptions = Common.Quality.Exceptions.UndoableException.GetListFromResult(innerResult);
                        InterpreterException exception = new InterpreterException(Resources.ISOAnalyzerResources.WithdrawCFGDimensionError, null);
                        exception.SetCodeElement(this.GetCodeElement());
                        exceptions.Add(exception);
                    }
                }
            }
            // This check runs whatever the shift result was. It maps the target axis to a working
            // axis type and reports ZTargetNotDefined when that type has no configuration. It can
            // therefore add a second error to the same result.
            if (_InterpretationData.GetMachineState().MachineAxisTable.GetAxisConfiguration(_InterpretationData.GetMachineState().MachineAxisTable.GetWorkingAxisType(withdrawAxis)) == null)
            {
                List<InterpreterException> exceptions = Common.Quality.Exceptions.UndoableException.GetListFromResult(innerResult);
                InterpreterException exception = new InterpreterException(Resources.ISOAnalyzerResources.ZTargetNotDefined, null);
                exception.SetCodeElement(this.GetCodeElement());
                exceptions.Add(exception);
            }

            // Parsed parameter state is cleared after all checks, so it does not carry over into
            // later interpretation.
            this.CleanParameterParsed(innerResult, _InterpretationData);

            return result;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets a fresh instance bound to it, so the code element used in
            // error reports is this one.
            ManageWithoutMaterial retVal = new ManageWithoutMaterial();
            retVal.SetCodeElement(_FunctionCodeElement);

            return retVal;
        }
    }
}
