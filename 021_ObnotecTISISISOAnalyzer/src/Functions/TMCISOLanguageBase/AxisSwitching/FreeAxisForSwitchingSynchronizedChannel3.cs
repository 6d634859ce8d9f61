/*
 * Checks the axis and spindle operands of the G921 function and records an interpreter error for
 * each one it rejects; it does not throw them. CreateInstance builds a separate object for each
 * code element, and TestSwitchingAxis reads the operand fields held by the base class, such as
 * Axis1LogicalIndex and SwitchingAxis. Each error carries a machine parameter built from the
 * operand's machine axis index, plus the position of the offending operand. The class also
 * declares that the function is synchronized.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Resources;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Function G921 implementation
    /// </summary>
    [Function(HelpIdent = "G921")]
    public partial class FreeAxisForSwitchingSynchronizedChannel3 : AxisSwitchingSynchronizedBase
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public FreeAxisForSwitchingSynchronizedChannel3()
        {
        }


        /// <inheritdoc />
        /// <summary>
        ///     Creates an instance of the function
        /// </summary>
        /// <param name="_FunctionCodeElement">Code element associated to the function</param>
        /// <returns>A function instance</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is created for each code element, so the options read from that element
            // are set on the new instance and the object used as a factory is left unchanged.
            FreeAxisForSwitchingSynchronizedChannel3 newFunctionInstance = new FreeAxisForSwitchingSynchronizedChannel3();
            newFunctionInstance.UpdateFunctionOptions(_FunctionCodeElement);
            return newFunctionInstance;
        }

        /// <summary>
        /// Errors are added to the list returned by _Result.GetExceptions() rather than thrown, so
        /// one call can report several operands. Entries are added in a fixed order: Axis1 to
        /// Axis4, then SwitchingAxis, then SwitchingSpindle.
        /// </summary>
        protected override void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            List<object> DeltaPLCMachineParameters;

            int MachineIndex;

            // Any defined Axis1 operand is reported, whatever its value. There is no check against
            // the not-defined index here, unlike the switching axis and spindle checks further
            // down.
            if (Axis1LogicalIndex.IsDefined())
            {
                DeltaPLCMachineParameters = new List<object>();
                // The machine axis index is turned into text for the message parameter. For
                // example, an index of 5 gives a p_delta_topcnc_plc_segment parameter with the
                // value "5".
                MachineIndex = Axis1LogicalIndex.GetValue().GetMachineAxisLogicalIndex().Get();
                DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                // For the four Axis operands, the machine data is added as a second parameter
                // after the segment parameter.
                DeltaPLCMachineParameters.Add(_InterpretationData.GetMachineData());
                List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedDoesNotMatchWithProjectMachineDefinition, new ParameterString(DeltaPLCMachineParameters));
                // The position information ties the error to the source location of this operand,
                // not to the function as a whole.
                Exception.Information.AddInformation(GetPositionInformation(Axis1LogicalIndex));
                CurrentExceptions.Add(Exception);
            }
            // Same handling as Axis1, applied to the second axis operand.
            if (Axis2LogicalIndex.IsDefined())
            {
                DeltaPLCMachineParameters = new List<object>();
                MachineIndex = Axis2LogicalIndex.GetValue().GetMachineAxisLogicalIndex().Get();
                DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                DeltaPLCMachineParameters.Add(_InterpretationData.GetMachineData());
                List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedDoesNotMatchWithProjectMachineDefinition, new ParameterString(DeltaPLCMachineParameters));
                Exception.Information.AddInformation(GetPositionInformation(Axis2LogicalIndex));
                CurrentExceptions.Add(Exception);
            }
            // Same handling as Axis1, applied to the third axis operand.
            if (Axis3LogicalIndex.IsDefined())
            {
                DeltaPLCMachineParameters = new List<object>();
                MachineIndex = Axis3LogicalIndex.GetValue().GetMachineAxisLogicalIndex().Get();
                DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                DeltaPLCMachineParameters.Add(_InterpretationData.GetMachineData());
                List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedDoesNotMatchWithProjectMachineDefinition, new ParameterString(DeltaPLCMachineParameters));
                Exception.Information.AddInformation(GetPositionInformation(Axis3LogicalIndex));
                CurrentExceptions.Add(Exception);
            }
            // Same handling as Axis1, applied to the fourth axis operand.
            if (Axis4LogicalIndex.IsDefined())
            {
                DeltaPLCMachineParameters = new List<object>();
                MachineIndex = Axis4LogicalIndex.GetValue().GetMachineAxisLogicalIndex().Get();
                DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                DeltaPLCMachineParameters.Add(_InterpretationData.GetMachineData());
                List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedDoesNotMatchWithProjectMachineDefinition, new ParameterString(DeltaPLCMachineParameters));
                Exception.Information.AddInformation(GetPositionInformation(Axis4LogicalIndex));
                CurrentExceptions.Add(Exception);
            }
            if (SwitchingAxis.IsDefined())
            {
                // A switching axis is reported only when it resolves to a real machine axis. An
                // operand that is defined but maps to AXISNUMBER_MACHINEAXIS_NOTDEFINED produces
                // no error.
                if (SwitchingAxis.GetValue().GetMachineAxisLogicalIndex().Get() != MAXISCHANNELSPINDLE.AXISNUMBER_MACHINEAXIS_NOTDEFINED)
                {
                    DeltaPLCMachineParameters = new List<object>();
                    MachineIndex = SwitchingAxis.GetValue().GetMachineAxisLogicalIndex().Get();
                    // Unlike the Axis blocks, no machine data is appended, so the message
                    // parameters hold only the segment parameter. The error message used is also
                    // different: the axis is not available for switching.
                    DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                    List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                    InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedNotAvailableForSwitching, new ParameterString(DeltaPLCMachineParameters));
                    Exception.Information.AddInformation(GetPositionInformation(SwitchingAxis));
                    CurrentExceptions.Add(Exception);
                }
            }
            if (SwitchingSpindle.IsDefined())
            {
                // The spindle gets the same test as the switching axis: it is skipped when its
                // machine axis index equals the not-defined constant.
                if (SwitchingSpindle.GetValue().GetMachineAxisLogicalIndex().Get() != MAXISCHANNELSPINDLE.AXISNUMBER_MACHINEAXIS_NOTDEFINED)
                {
                    DeltaPLCMachineParameters = new List<object>();
                    MachineIndex = SwitchingSpindle.GetValue().GetMachineAxisLogicalIndex().Get();
                    DeltaPLCMachineParameters.Add(new MachineParameter("p_delta_topcnc_plc_segment", MachineIndex.ToString()));
                    List<InterpreterException> CurrentExceptions = _Result.GetExceptions();
                    InterpreterException Exception = new InterpreterException(ErrorMessages.MAxisRequestedNotAvailableForSwitching, new ParameterString(DeltaPLCMachineParameters));
                    // The error points to the spindle operand's own position, so each switching
                    // error can be located on its own.
                    Exception.Information.AddInformation(GetPositionInformation(SwitchingSpindle));
                    CurrentExceptions.Add(Exception);
                }
            }
        }

        /// <inheritdoc />
        /// <summary>
        ///     Synchronization constraint of the function
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint { get; } = EnumSynchronizationConstraint.Synchronized;
    }
}
