/*
 * Implements G920 axis switching for channel 1 on top of AxisSwitchingSynchronizedBase. During
 * parsing, CreateInstance uses the registered object as a prototype and builds a new instance for
 * each code element. During interpretation, TestSwitchingAxis checks which switching parameters
 * were given and what they hold. It records each violation as an InterpreterException in the
 * result instead of throwing. The static CalculateShiftingValueChannel1 handles the Z axis: when
 * its virtual index is 52 or 54, it writes a motion shift factor to the feature at bit 13 of the
 * matching virtual axis.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Implementation of the Interpretable Function G-Code G920 (SWITCHING NC-Channel 1)
    /// </summary>
    [Function(HelpIdent = "G920")]
    public partial class CallAxisForSwitchingSynchronizedChannel1 : AxisSwitchingSynchronizedBase
    {
        #region Public Constructor
        
        /// <summary>
        /// Public Standard Constructor
        /// </summary>
        public CallAxisForSwitchingSynchronizedChannel1()
        {
            
        }

        #endregion

        #region IInterpretableFunction

        /// <summary>
        /// This function creates an instance of this class. This method is utilized
        /// during the parse phase of a Nc Program
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is built for each call, so the registered instance only acts as a
            // template and its own parameters stay unfilled.
            var instance = new CallAxisForSwitchingSynchronizedChannel1();
            // The base helper copies the parameters and comments of the parsed code element into
            // the new instance, so it must run before the instance is returned.
            this.FillFunctionParametersAndComments(instance, _FunctionCodeElement);
            return instance;
        }


        /// <summary>
        /// Interpretation and Test Method. Tests whether the assigned switching axes
        /// are valid for this channel.
        /// </summary>
        protected override void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Every virtual switching axis is rejected in this channel whatever its index; only
            // the presence of a value matters.
            if (this.ParamSwitchingVirtualAxis1.Value != null)
            {
                var message = new List<object>();
                message.Add("Switching axis #1 as Virtual Axis isn't allowed! ==> (virtual axis index: ");
                var virtualAxisNumber = (int)this.ParamSwitchingVirtualAxis1;
                message.Add(virtualAxisNumber);
                message.Add(")");
                // The interpretation data is appended as an object, so the message contains its
                // string form after the closing bracket.
                message.Add(_InterpretationData);
                // string.Join with an empty separator concatenates the string form of each
                // element, for example the text, then 7, then ")".
                var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                ex.AttachAdditionalInformation(this.ParamSwitchingVirtualAxis1.Ident);
                // The exception is added to the result rather than thrown, so the later checks
                // still run and several errors can be reported for one block.
                _Result.Exceptions.Add(ex);
            }

            if (this.ParamSwitchingVirtualAxis2.Value != null)
            {
                var message = new List<object>();
                message.Add("Switching axis #2 as Virtual Axis isn't allowed! ==> (virtual axis index: ");
                var virtualAxisNumber = (int)this.ParamSwitchingVirtualAxis2;
                message.Add(virtualAxisNumber);
                message.Add(")");
                message.Add(_InterpretationData);
                var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                ex.AttachAdditionalInformation(this.ParamSwitchingVirtualAxis2.Ident);
                _Result.Exceptions.Add(ex);
            }

            if (this.ParamSwitchingVirtualAxis3.Value != null)
            {
                var message = new List<object>();
                message.Add("Switching axis #3 as Virtual Axis isn't allowed! ==> (virtual axis index: ");
                var virtualAxisNumber = (int)this.ParamSwitchingVirtualAxis3;
                message.Add(virtualAxisNumber);
                message.Add(")");
                message.Add(_InterpretationData);
                var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                ex.AttachAdditionalInformation(this.ParamSwitchingVirtualAxis3.Ident);
                _Result.Exceptions.Add(ex);
            }

            // A third regular switching axis is not accepted in channel 1 under any index, unlike
            // axes 1 and 2, which are checked by range.
            if (this.ParamSwitchingAxis3.Value != null)
            {
                var message = new List<object>();
                message.Add("Switching axis #3 isn't allowed in Channel 1! ==> (axis index: ");
                var axisNumber = (int)this.ParamSwitchingAxis3;
                message.Add(axisNumber);
                message.Add(")");
                message.Add(_InterpretationData);
                var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                ex.AttachAdditionalInformation(this.ParamSwitchingAxis3.Ident);
                _Result.Exceptions.Add(ex);
            }

            if (this.ParamSwitchingAxis1.Value != null)
            {
                int axisVirtualIndex = (int)this.ParamSwitchingAxis1;
                // Indexes 52, 53 and anything above 54 are rejected, so 54 and every index below
                // 52 pass; for example 54 passes, 53 and 55 fail, and 51 passes.
                if (this.ParamSwitchingAxis1 == 52 ||
                    this.ParamSwitchingAxis1 == 53 ||
                    this.ParamSwitchingAxis1 > 54)
                {
                    var message = new List<object>();
                    message.Add("Axis no. ");
                    message.Add(axisVirtualIndex);
                    message.Add(" as switching axis can't be switched into Channel.");
                    var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                    ex.AttachAdditionalInformation(this.ParamSwitchingAxis1.Ident);
                    _Result.Exceptions.Add(ex);
                }
            }

            if (this.ParamSwitchingAxis2.Value != null)
            {
                int axisVirtualIndex = (int)this.ParamSwitchingAxis2;
                // The same pattern shifted by four: 56, 57 and anything above 58 are rejected, so
                // 58 and indexes below 56 pass; for example 58 passes and 59 fails.
                if (this.ParamSwitchingAxis2 == 56 ||
                    this.ParamSwitchingAxis2 == 57 ||
                    this.ParamSwitchingAxis2 > 58)
                {
                    var message = new List<object>();
                    message.Add("Axis no. ");
                    message.Add(axisVirtualIndex);
                    message.Add(" as switching axis can't be switched into Channel.");
                    var ex = new InterpreterException(StringTable.SwitchingAxisIsNotASwitchingAxis, string.Join(string.Empty, message));
                    ex.AttachAdditionalInformation(this.ParamSwitchingAxis2.Ident);
                    _Result.Exceptions.Add(ex);
                }
            }
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Method to calulate the shift value for switching axis z
        /// </summary>
        public static void CalculateShiftingValueChannel1(InterpretationDataGeneral _InterpretationData, 
                                        InterpreterResult _Result, FunctionParameter<int> _AxisZ)
        {
            #region INPUT CHECKS AND TESTS

            // With a null parameter the method does nothing, and any index other than 52 or 54
            // also leaves the shift factors unchanged.
            if (_AxisZ != null)
            {
                int virtualAxisNuxmber = _AxisZ.Value;
                if (virtualAxisNuxmber == 52) // ==> switching axis 1
                {
                    // The factor is computed before the axis lookup, so it is calculated even when
                    // no virtual axis with index 52 exists.
                    var shiftingFacotor = GetMotionShiftFactorForSwitchingAxis1(_InterpretationData, _Result,
                                            true, true);

                    // VirtualAxes yields key-value pairs, so FirstOrDefault returns a default pair
                    // with a null Value when nothing matches; the null check below relies on that.
                    var axisZ = _InterpretationData.MachineData.Machine.VirtualAxes.
                                    FirstOrDefault(item => item.Value.VirtualIndex == 52);
                    if (axisZ.Value != null)
                    {
                        // Only the feature at bit 13 receives the factor; if the axis has no such
                        // feature, nothing is set.
                        var cpp = axisZ.Value.GetFeatByBitNumber(13);
                        if (cpp != null)
                        {
                            _InterpretationData.PPCP.SetShiftFactorForCPPMachineFeature(cpp, shiftingFacotor);
                        }
                    }
                }
                else if (virtualAxisNuxmber == 54) // ==> switching axis 2
                {
                    var shiftingFacotor = GetMotionShiftFactorForSwitchingAxis1(_InterpretationData, _Result,
                                            true, true);

                    // Same lookup as above but for virtual index 54; the shift factor is computed
                    // the same way as for index 52.
                    var axisZ = _InterpretationData.MachineData.Machine.VirtualAxes.
                                    FirstOrDefault(item => item.Value.VirtualIndex == 54);
                    if (axisZ.Value != null)
                    {
                        var cpp = axisZ.Value.GetFeatByBitNumber(13);
                        if (cpp != null)
                        {
                            _InterpretationData.PPCP.SetShiftFactorForCPPMachineFeature(cpp, shiftingFacotor);
                        }
                    }
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Property, returns the enum value for the constraint 'prepare and select axis'
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            // Identifies this function to the synchronization logic as the G920 constraint.
            get { return EnumSynchronizationConstraint.isoG920; }
        }
    }
}
