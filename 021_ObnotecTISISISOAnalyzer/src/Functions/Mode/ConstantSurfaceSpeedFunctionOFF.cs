/*
 * Interprets the constant-surface-speed OFF function for one channel by turning its optional
 * spindle speed and spindle command into nested spindle actions. Interprete reads the
 * ConstantSurfaceSpeedParameter kept on the channel, creating it if absent, and updates its two
 * flags. It then picks a rotate-right, rotate-left or stop function from the stored rotation, the
 * decoded command or both, with the command taking precedence. The chosen nested function gets the
 * speed and spindle name as parameters and is interpreted on the same data. Its actions are merged
 * into one returned result, and CreateInstance makes fresh instances bound to a code element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>
    /// Class: ConstantSurfaceSpeedFunctionOFF
    /// </summary>
    [Function(Name = "ISOAnalyzerConstantSurfaceSpeedFunctionOFFName")]
    public partial class ConstantSurfaceSpeedFunctionOFF : SimpleFunction
    {
        #region Parameters

        /// <summary>
        /// Optional command; its value is reduced modulo SpindleRotationPoint and offset by
        /// PointBase to choose rotate right, rotate left or stop.
        /// </summary>
        private FunctionParameter<int> m_SpindleCommand;
        /// <summary>
        /// Optional speed; only when it is non-null is a rotation function built, with the resolved
        /// value passed to it as text.
        /// </summary>
        private FunctionParameter<double> m_SpindleSpeed;
        /// <summary>
        /// Backing field for Spindle; neither the constructor nor CreateInstance assigns it, so it
        /// stays null until set.
        /// </summary>
        private String m_Spindle;

        #endregion

        #region The Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ConstantSurfaceSpeedFunctionOFF()
        {
            // Both parameters are created here, so the null checks in Interprete find them present
            // unless a caller replaces them. Entry 9003 also serves below as the parameter key on
            // the nested speed function.
            FunctionParameter<double> sSpindleSpeed = new FunctionParameter<double>(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.FunctionsLanguageFile[9003]);
            SpindleSpeed = sSpindleSpeed;

            FunctionParameter<int> spindleCommand = new FunctionParameter<int>(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.FunctionsLanguageFile[7801]);
            SpindleCommand = spindleCommand;

        }
        #endregion

        #region The Execution
        /// <summary>
        /// Interprete
        /// </summary>
        /// <param name="_InterpretationData"></param>
        /// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Selects the data of the channel whose key equals this function's Channel, and all
            // reads and writes below go to that channel.
            var interpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(channel => channel.Key == this.Channel).Value;

            // A single InterpreterResult gathers every action and exception and is returned as the
            // only list item.
            List<InterpreterResult> result = new List<InterpreterResult>();
            var functionResult = new InterpreterResult();

            // The mode parameter persists on the channel between functions, so a missing one is
            // stored before being read back. Its stored rotation and spindle name are the fallback
            // when no command is given.
            var valor = interpretationDataChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();

            if (valor == null)
            {
                interpretationDataChannel.SetFunctionData<ConstantSurfaceSpeedParameter>(new ConstantSurfaceSpeedParameter());
            }
            var constantSurfaceSpeed = interpretationDataChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();

            if (constantSurfaceSpeed != null)
            {
                // Activate and AutomaticTools are true exactly when StatusPoint and
                // SelectedElement are nonzero. This happens before any spindle handling, even with
                // neither speed nor command.
                constantSurfaceSpeed.Activate = (ConstantSurfaceSpeedCodeElement.StatusPoint != 0);
                constantSurfaceSpeed.AutomaticTools = (ConstantSurfaceSpeedCodeElement.SelectedElement != 0);
            

                if (SpindleSpeed != null)
                {
                    // Starts from the stored rotation: a match on the right or left point
                    // preselects a speed function, any other value leaves none, and the stored
                    // spindle name is the default.
                    SetSpindleRotationSpeed spindle = null;
                    StopSpindle stopSpindle = null;
                    string spindleName = constantSurfaceSpeed.Spindle;

                    if ((int)constantSurfaceSpeed.SpindleRotation == ConstantSurfaceSpeedCodeElement.SpindleRotationRightPoint)
                        spindle = SetSpindleRotationSpeed.GetSpindleSpeedRight();
                    else if ((int)constantSurfaceSpeed.SpindleRotation == ConstantSurfaceSpeedCodeElement.SpindleRotationLeftPoint)
                        spindle = SetSpindleRotationSpeed.GetSpindleSpeedLeft();

                    if (SpindleCommand != null)
                    {
                        // The command overrides the stored choice and switches the name to
                        // this.Spindle. Because of the modulo, a value V and V plus
                        // SpindleRotationPoint decode to the same case. An unmatched result falls
                        // to default and keeps the rotation chosen from stored state.
                        var decodedValue = SpindleCommand.Value % ConstantSurfaceSpeedCodeElement.SpindleRotationPoint;
                        spindleName = this.Spindle;

                        switch (decodedValue - ConstantSurfaceSpeedCodeElement.PointBase)
                        {
                            case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.SpindleRotationRight:
                                spindle = SetSpindleRotationSpeed.GetSpindleSpeedRight();
                                break;
                            case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.SpindleRotationLeft:
                                spindle = SetSpindleRotationSpeed.GetSpindleSpeedLeft();
                                break;
                            case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.StopSpindle:
                                stopSpindle = StopSpindle.GetStopSpindle();
                                // Clearing spindle makes the stop branch run even if the stored
                                // rotation had selected a speed function.
                                spindle = null;
                                break;
                            default:
                                break;

                        }

                    }
                    else
                    {
                        // A speed without a command is reported with error 31420, but processing
                        // continues. A stored rotation therefore still yields a speed action under
                        // the stored spindle name.
                        InterpreterException interpreterException = new InterpreterException(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.InterpreterLanguageFile[31420], null);
                        interpreterException.SetErrorSource(this);
                        functionResult.InterpreterExceptions.Add(interpreterException);
                    }
                    if (spindle != null)
                    {
                        spindle.SetErrorSource(this);

                        // The speed is resolved against the interpretation data, and problems go
                        // into functionResult. It is passed as a string under the same language
                        // key used for this parameter's name.
                        spindle.AddParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.FunctionsLanguageFile[9003], GetFunctionParameterValue<double>(SpindleSpeed, _InterpretationData, functionResult).ToString());
                        spindle.AddParameter("Spindle", spindleName);

                        // Both the actions and the exceptions of the nested function are copied
                        // here, as in the branch with no stored mode state.
                        IEnumerable<InterpreterResult> aux = spindle.Interprete(_InterpretationData);
                        // The results are walked twice, so they are materialized once; walking a
                        // lazy sequence twice would run the nested interpretation again.
                        IList<InterpreterResult> interpreterResults = aux as IList<InterpreterResult> ?? aux.ToList();
                        foreach (var action in interpreterResults.SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                        {
                            functionResult.AddInterpretedAction(action);
                        }
                        foreach (var iterpreterResult in interpreterResults)
                        {
                            foreach (var exception in iterpreterResult.InterpreterExceptions)
                            {
                                functionResult.InterpreterExceptions.Add(exception);
                            }
                        }

                    }
                    else if (stopSpindle != null)
                    {
                        stopSpindle.SetErrorSource(this);
                        stopSpindle.AddParameter("Spindle", spindleName);
                        // Only the stop function's actions are merged here, and its exceptions are
                        // not copied.
                        foreach (var action in stopSpindle.Interprete(_InterpretationData).SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                        {
                            functionResult.AddInterpretedAction(action);
                        }
                    }
                }
                else if (SpindleCommand != null)
                {
                    // With a command but no speed, the spindle is stopped whatever the command
                    // value. The stored spindle name is used and the switch is not consulted.
                    StopSpindle stopSpindle = StopSpindle.GetStopSpindle();
                    stopSpindle.SetErrorSource(this);
                    stopSpindle.AddParameter("Spindle", constantSurfaceSpeed.Spindle);
                    foreach (var action in stopSpindle.Interprete(_InterpretationData).SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                    {
                        functionResult.AddInterpretedAction(action);
                    }
                }
            }
            else if (SpindleSpeed != null)
            {
                // No mode parameter is available here, so only the command can select a function.
                // With no default case, an unmatched decoded value produces neither an action nor
                // an error.
                if (SpindleCommand != null)
                {
                    SetSpindleRotationSpeed spindle = null;
                    StopSpindle stopSpindle = null;

                    // Same decoding as above: the modulo and the PointBase offset map the command
                    // value onto SpindleCommandOptions.
                    var decodedValue = SpindleCommand.Value % ConstantSurfaceSpeedCodeElement.SpindleRotationPoint;
                    string spindleName = this.Spindle;
                    switch (decodedValue - ConstantSurfaceSpeedCodeElement.PointBase)
                    {
                        case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.SpindleRotationRight:
                            spindle = SetSpindleRotationSpeed.GetSpindleSpeedRight();
                            break;
                        case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.SpindleRotationLeft:
                            spindle = SetSpindleRotationSpeed.GetSpindleSpeedLeft();
                            break;
                        case (int)ConstantSurfaceSpeedCodeElement.SpindleCommandOptions.StopSpindle:
                            stopSpindle = StopSpindle.GetStopSpindle();
                            break;

                    }
                    if (spindle != null)
                    {
                        spindle.SetErrorSource(this);
                        spindle.AddParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.FunctionsLanguageFile[9003], GetFunctionParameterValue<double>(SpindleSpeed, _InterpretationData, functionResult).ToString());
                        spindle.AddParameter("Spindle", spindleName);

                        IEnumerable<InterpreterResult> aux = spindle.Interprete(_InterpretationData);
                        IList<InterpreterResult> interpreterResults = aux as IList<InterpreterResult> ?? aux.ToList();

                        foreach (var action in interpreterResults.SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                        {
                            functionResult.AddInterpretedAction(action);
                        }
                        foreach (var iterpreterResult in interpreterResults)
                        {
                            foreach (var exception in iterpreterResult.InterpreterExceptions)
                            {
                                functionResult.InterpreterExceptions.Add(exception);
                            }
                        }
                    }
                    else if (stopSpindle != null)
                    {
                        stopSpindle.SetErrorSource(this);
                        stopSpindle.AddParameter("Spindle", spindleName);
                        foreach (var action in stopSpindle.Interprete(_InterpretationData).SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                        {
                            functionResult.AddInterpretedAction(action);
                        }
                    }
                }
                else
                {
                    // This is the same error as in the stored-state branch, but nothing else
                    // follows because there is no stored rotation to fall back on.
                    InterpreterException interpreterException = new InterpreterException(global::Obnotec.ISIS.ISOAnalyzer.Data.Languages.DataAccess.InterpreterLanguageFile[31420], null);
                    interpreterException.SetErrorSource(this);
                    functionResult.InterpreterExceptions.Add(interpreterException);
                }
            }
            else if (SpindleCommand != null)
            {
                // With neither speed nor mode parameter, any command value stops the spindle named
                // by this.Spindle.
                StopSpindle stopSpindle = StopSpindle.GetStopSpindle();
                stopSpindle.SetErrorSource(this);
                stopSpindle.AddParameter("Spindle", this.Spindle);
                foreach (var action in stopSpindle.Interprete(_InterpretationData).SelectMany(_FunctionResult => _FunctionResult.GetInterpretedActions()))
                {
                    functionResult.AddInterpretedAction(action);
                }
            }

            // The list is returned even when no branch added anything, holding one result that may
            // be empty.
            result.Add(functionResult);
            return result;
        }

        /// <summary>
        /// CreateInstance
        /// </summary>
        /// <param name="_FunctionCodeElement"></param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The copy gets fresh parameters from its constructor and the given code element.
            // Spindle is not carried over.
            var instance = new ConstantSurfaceSpeedFunctionOFF();
            instance.CodeElement = _FunctionCodeElement;
            return instance;
        }
        #endregion

        #region The Properties
        /// <summary>
        /// SpindleCommand
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleCommand", IsOptional = true, UnitType = EnumUnitType.None)]
        public FunctionParameter<int> SpindleCommand
        {
            // Optional and unitless, so a null value routes Interprete to the error or fallback
            // paths.
            get
            {
                return m_SpindleCommand;
            }
            set
            {
                m_SpindleCommand = value;
            }
        }


        /// <summary>
        /// SpindleSpeed
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleSpeedName", IsOptional = true, UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> SpindleSpeed
        {
            // Optional with the spindle-speed unit; when null, a command can only stop the
            // spindle.
            get
            {
                return m_SpindleSpeed;
            }
            set
            {
                m_SpindleSpeed = value;
            }
        }

        /// <summary>
        /// Name handed to nested functions whenever a command is present or the channel yields no
        /// mode parameter. Unlike the other two properties, it carries no FunctionParameter
        /// attribute.
        /// </summary>
        public String Spindle { get => m_Spindle; set => m_Spindle = value; }
        #endregion
    }
}
