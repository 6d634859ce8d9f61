/*
 * Interprets one spindle-axis activation call: it picks a working diameter, checks that the
 * spindle named by AxelName and its axis can be switched, and records the switch in the shared
 * interpretation data. Interprete builds a single InterpreterResult and passes it to
 * ActivateModeSpindleAxis, which adds exceptions or action blocks to it. Only when every check
 * passes is the spindle register added to TechnologyData, its axis speeds rescaled and the
 * SpindleObjects counter advanced. A spindle register already in TechnologyData is left unchanged
 * on later calls.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    public partial class ActivationModeSpindleAxisPto : ActivationModeSpindleAxisBase
    {
        /// <summary>
        /// Instances start with an empty AxelName and an unspecified WorkingDiameter;
        /// CreateInstance then fills them from a code element.
        /// </summary>
        public  ActivationModeSpindleAxisPto()
        {
            AxelName = string.Empty;
            WorkingDiameter = new FunctionParameter<double>(GeneralMessages.TISIS_Interpreter_PTO2);
        }

        [FunctionParameter(IsOptional = true, UnitType = EnumUnitType.Length, LineOrder = 1, Name = "ISOAnalyzerSpindleAxisActivationWorkingDiameter")]
        public FunctionParameter<double> WorkingDiameter {get;set;}

        /// <summary>
        /// Always returns a list with exactly one result, whose StartTime and EndTime enclose the
        /// activation.
        /// </summary>
        public override IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();
            result.SetFunctionSender(this);
            
            result.StartTime = _InterpretationData.CurrentTime;
           

            double diameter;

            // An explicit parameter wins; otherwise the diameter falls back to the general
            // settings.
            if (this.WorkingDiameter.IsSpecified)
            {
                diameter = this.GetFunctionParameterValue<double>(this.WorkingDiameter, _InterpretationData, result);
            }
            else
            {
                diameter = _InterpretationData.Settings.WorkingDiameter;
            }            
            
            this.ActivateModeSpindleAxis(_InterpretationData, result, diameter);            

            result.EndTime = _InterpretationData.CurrentTime;
            var results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Each parsed call gets its own fresh instance, so parameter values are never shared
        /// between calls.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var instance =new ActivationModeSpindleAxisPto();
            instance.InitializeInstance(_FunctionCodeElement);
            return instance;
        }

        /// <summary>
        /// Failures are reported as exceptions in _Result rather than thrown, and most of them end
        /// the method early.
        /// </summary>
        protected override void ActivateModeSpindleAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result,double _WorkingDiameter)
        {
            // The channel comes from the current ChannelNumber, and the spindle is matched by name
            // against AxelName.
            var channel = _InterpretationData.Channels.FirstOrDefault(c => c.Key == _InterpretationData.ChannelNumber).Value;
            var spindleRegister = _InterpretationData.Spindles.FirstOrDefault(c => c.Key.Name == this.AxelName).Value;

            // These two empty checks only record an exception and do not return, so processing
            // goes on to the null and type checks below.
            if (channel.IsEmpty)
            {
                var additionalInfo = new List<object>();
                additionalInfo.Add(spindleRegister?.Spindle.Name);
                var exception = new InterpreterException(GeneralMessages.SpindleNotFoundInChannel, this.FunctionCodeElement, additionalInfo.ToArray());
                _Result.Exceptions.Add(exception);
            }
            if (spindleRegister.IsEmpty)
            {
                var additionalInfo = new List<object>();
                additionalInfo.Add(this.AxelName);
                var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_SpindleNotFoundInChannel2, additionalInfo.ToArray());
                exception.CodeElement = this.FunctionCodeElement;
                _Result.Exceptions.Add(exception);
            }
            
            if (spindleRegister != null)
            {                    
                // Only this spindle type can be switched; the STAZE20 type gets a separate error,
                // and any other type passes silently with no action and no exception.
                if ((int)spindleRegister.Spindle.SpindleType == TISPLCMitter.STA_ZERO20)
                {
                    var axisInfo = channel.FindAxis(spindleRegister.Spindle.AxisName);

                    if (axisInfo != null)
                    {
                        // The axis must exist and be active in the channel, otherwise the PTO8
                        // error ends the activation.
                        if (!channel.IsAxisActive(axisInfo.Item2.Id))
                        {
                            var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_PTO8, null);
                            exception.CodeElement = this.FunctionCodeElement;
                            _Result.Exceptions.Add(exception);
                            return;
                        }
                        else if (spindleRegister.State == EnumSpindleState.OR40 || spindleRegister.State == EnumSpindleState.OR80)
                        {
                            var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_PTO9, null);
                            exception.CodeElement = this.FunctionCodeElement;
                            _Result.Exceptions.Add(exception);
                            return;
                        }
                        else if (Math.Abs(spindleRegister.Rpm) > TISPLCMitter.RPM20)
                        {
                            var stopSpindleFunction =  new Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle()
                            {
                                FunctionCodeElement = this.FunctionCodeElement,
                                AxsName = this.AxelName,
                            };
                            
                            var stopSpindleResult = stopSpindleFunction.Interprete(_InterpretationData).ToList();

                            foreach (var actionBlock in stopSpindleResult.SelectMany(r => r.Actions))
                            {
                                _Result.Actions.Add(actionBlock);
                            }

                            foreach (var r in stopSpindleResult)
                            {   
                                _Result.Exceptions.AddRange(r.Exceptions);                             
                            }
                        }                            
                        // The containment check makes activation happen once: a register already
                        // in TechnologyData skips rescaling, and no second action block is
                        // emitted.
                        if (!_InterpretationData.TechnologyData.Contains(spindleRegister))
                        {
                            spindleRegister.WorkingState = EnumRotaryAxisState.Default;
                            // The diameter is divided by 1000 before it is stored, so 50 becomes
                            // 0.05.
                            spindleRegister.WorkingDiameter = _WorkingDiameter / 1000;
                            _InterpretationData.TechnologyData.Add(spindleRegister);
                            var activeAxisRegister = _InterpretationData.Channels[axisInfo.Item1].AxisRegisters[axisInfo.Item2];
                            // With a positive diameter, the speed is multiplied by the
                            // circumference π·d and divided by 60. For example, 600 with d = 0.05
                            // gives 600·π·0.05/60 ≈ 1.571. A zero or negative diameter leaves both
                            // speeds unchanged.
                            activeAxisRegister.RotatingSpeed = spindleRegister.WorkingDiameter > 0 ? activeAxisRegister.RotatingSpeed * Math.PI * spindleRegister.WorkingDiameter / 60 : activeAxisRegister.RotatingSpeed;
                            activeAxisRegister.MaxFeedRate = spindleRegister.WorkingDiameter > 0 ? activeAxisRegister.MaxFeedRate * Math.PI * spindleRegister.WorkingDiameter / 60 : activeAxisRegister.MaxFeedRate;

                            // The action block tells later stages that the spindle moves to state
                            // OR80 at RPM20, using the spindle-object index current before this
                            // call.
                            var actionBlock = new SpindleFunction();
                            actionBlock.FunctionCode = 1049;
                            actionBlock.SetFunctionSender(this);
                            actionBlock.SpindleObjectIndex = _InterpretationData.SpindleObjects;
                            actionBlock.Spindle = spindleRegister.Spindle;
                            actionBlock.NextSpindleState = EnumSpindleState.OR80;
                            actionBlock.NextRpm = TISPLCMitter.RPM20;
                            var b = actionBlock.CreateActionBlockWithSpindleFunctionXmlObjects();

                            // The shared SpindleObjects counter advances by SPN_FOR_SPP20 only
                            // after the block has taken the old value, so the next activation gets
                            // a new index range.
                            var count = _InterpretationData.SpindleObjects;
                            _InterpretationData.SpindleObjects = count + TISPLCMitter.SPN_FOR_SPP20;

                            _Result.Actions.Add(b);
                            return;
                        }
                    }
                    else
                    {
                        var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_PTO8, null);
                        exception.CodeElement = this.FunctionCodeElement;
                        _Result.Exceptions.Add(exception);
                        return;
                    }
                }
                else if ((int)spindleRegister.Spindle.SpindleType == TISPLCMitter.STAZE20)
                {
                    // This spindle type reports SppFunctionIsNotTerminated and adds no actions.
                    var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_SppFunctionIsNotTerminated, null);
                    exception.CodeElement = this.FunctionCodeElement;
                    _Result.Exceptions.Add(exception);
                    return;
                }
            }
            else
            {
                // A spindle register that was not found gets a not-found exception without a
                // spindle name.
                var exception =  new InterpreterException(GeneralMessages.TISIS_Interpreter_SpindleNotFoundInChannel2, null);
                exception.CodeElement = this.FunctionCodeElement;
                _Result.Exceptions.Add(exception);
            }
        }
    }
}
