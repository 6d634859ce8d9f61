/*
 * Interprets an axis-switching instruction that hands axes between the current channel and a
 * synchronized channel given by the Q parameter. Interprete drives the flow: InitializeVariables
 * turns the optional X, Y, Z, A, B and C parameters into axis names checked against the machine
 * and validates Q, collecting problems as exceptions on the result. Only if no exception was
 * collected does CreateAxisSwitchAction emit a Connect or Desconnect action, chosen by the
 * concrete subclass type. When the interpretation data reports that action as belonging to the
 * embedded simulator, SwitchingAxis moves axes between the two channels' data and
 * CalculateShiftingValue updates shifting values. The action is then registered, followed by a
 * zero-time pause and a re-issue of the active tool and corrector, while TestSwitchingAxis is an
 * empty virtual hook that subclasses can fill to add checks before the exception count is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Funcion que permite desconectar eje y conectarse
    /// </summary>
    [Function(Name = "ISOAnalyzerFreeAxisForSwitchingName")]
	public abstract partial class AxisSwitchingSynchronizedBase : SimpleFunction
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected AxisSwitchingSynchronizedBase()
		{
            // Each axis parameter is keyed by its address letter and its integer value is the axis
            // number, so X with value 2 names the axis X2 in InitializeVariables; Q carries the
            // synchronized channel index.
            this.AxisX = new FunctionParameter<int>("X");
            this.AxisY = new FunctionParameter<int>("Y");
            this.AxisZ = new FunctionParameter<int>("Z");
            this.AxisA = new FunctionParameter<int>("A");
            this.AxisB = new FunctionParameter<int>("B");
            this.AxisC = new FunctionParameter<int>("C");
            this.SynchronizedChannel = new FunctionParameter<int>("Q");
		}

        /// <summary>
        /// Eje X
        /// </summary>
		[FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisXName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_X_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 1, IsOptional = true)]
        public FunctionParameter<int> AxisX { get; set; }

        /// <summary>
        /// Eje Y
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisYName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Y_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 2, IsOptional = true)]
        public FunctionParameter<int> AxisY { get; set; }

        /// <summary>
        /// Eje Z
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisZName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Z_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 3, IsOptional = true)]
        public FunctionParameter<int> AxisZ { get; set; }

        /// <summary>
        /// Eje A
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisAName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_A_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 4, IsOptional = true)]
        public FunctionParameter<int> AxisA { get; set; }

        /// <summary>
        /// Eje B
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisBName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_B_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 5, IsOptional = true)]
        public FunctionParameter<int> AxisB { get; set; }

        /// <summary>
        /// Eje C
        /// </summary>
		[FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingAxisCName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_C_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerCallAxisForSwitchingDescription), LineOrder = 6, IsOptional = true)]
        public FunctionParameter<int> AxisC { get; set; }

        /// <summary>
        /// Canal sincronizado
        /// </summary>
		[FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingSynchronizedChannelName), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Q_ISO.png", Description = nameof(ISOAnalyzerResources.ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription), LineOrder = 7)]
        public FunctionParameter<int> SynchronizedChannel { get; set; }

        /// <summary>
        /// interpretacion del simulador
        /// </summary>
        /// <param name="_InterpretationData">Datos de intrepretacion</param>
        /// <returns>resultados de interpretacion</returns>
		public override System.Collections.Generic.IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
            // Fetched before any axes are moved; it is read later only for its active tool number
            // and corrector.
            InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.Channels[_InterpretationData.CurrentChannelIndex];

            System.Collections.Generic.List<InterpreterResult> oResults = new List<InterpreterResult>();

            // A single result collects everything the instruction produces: the switch action
            // block, the pause blocks, the tool blocks and any validation exceptions, and it is
            // the only element of the returned list.
            InterpreterResult _InterpreterResult = new InterpreterResult();
            oResults.Add(_InterpreterResult);
            // añade esta funcion al resultado
            _InterpreterResult.AddFunction(this);
            // The start time is taken before any nested function runs and the end time after them,
            // so any time the nested pause or tool interpretation adds falls between the two
            // marks.
            _InterpreterResult.TimeExecution = _InterpretationData.TimeExecution;

            //Actualiza variables de intrepretacion
            var axisNames = InitializeVariables(_InterpretationData, _InterpreterResult);

            //si no hay errores prosigue
            if(_InterpreterResult.Exceptions.Count == 0)
            {
                // Any exception from InitializeVariables, including ones a subclass adds in
                // TestSwitchingAxis, skips this whole block, so an invalid instruction yields no
                // machine actions, only the function and its exceptions.
                var switchAction = this.CreateAxisSwitchAction(_InterpretationData, axisNames, _InterpreterResult);
                // The channel axis sets are rearranged and shifting values computed only when the
                // data reports the action as embedded in the simulator; the action is registered
                // on the interpretation data in both cases.
                if (_InterpretationData.IsEmbeddedSimulator(switchAction))
                {
                    //Modifica el simulador
                    this.SwitchingAxis(_InterpretationData, axisNames.Item1, switchAction.SwitchAction);
                    this.CalculateShiftingValue(_InterpretationData, _InterpreterResult, switchAction.SwitchAction);
                }
                _InterpretationData.AddNewSwitchingAxisAction(switchAction);

                //Añade la pausa al interpretador
                this.AddPause(_InterpretationData, _InterpreterResult);

                // The current channel's active tool is re-issued through a nested ToolSetFunction
                // on the same path, with its T and D parameters built from the tool number and
                // corrector. Only the action blocks of its results are copied in, after the pause
                // blocks; anything else its results carry is not merged.
                ToolSetFunction ToolSetFunctionIsoC_ = new ToolSetFunction();
                ToolSetFunctionIsoC_.CurrentPath = this.CurrentPath;
                ToolSetFunctionIsoC_.Tool = new FunctionParameterNumeric<int>("T", _InterpretationDataChannel.ActiveTool.Number, null);
                ToolSetFunctionIsoC_.Corrector = new FunctionParameterNumeric<int>("D", _InterpretationDataChannel.ActiveTool.Corrector, null);
                foreach (var refAction in ToolSetFunctionIsoC_.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
                {
                    _InterpreterResult.ActionBlocks.Add(refAction);
                }
            }

            // Set on both the error path and the success path, so every result gets an end time.
            _InterpreterResult.TimeExecutionEnd = _InterpretationData.TimeExecution;

            return oResults;
		}

        /// <summary>
        /// Calcula desplazamiento del eje, segun cambio a realizar (actualiza _InterpretationData)
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="_Result">Resultados resultado de interpretar la funcion</param>
        /// <param name="_SwitchAction">Cambio a realizar</param>
        protected void CalculateShiftingValue(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, AxisSwitchAction.EnumSwitchAction _SwitchAction)
        {
            // Release picks the target from the current channel index and Get from the Q value;
            // indices 0, 1 and 2 map to the Ch1, Ch2 and Ch3 setters, and only the index-1 setter
            // also receives the current path. Any other action, any index outside 0 to 2, or a Get
            // with no Q parameter sets nothing. Only the Z axis parameter is passed in every case.
            switch (_SwitchAction)
            {
                case AxisSwitchAction.EnumSwitchAction.Release:
                    switch(_InterpretationData.CurrentChannelIndex)
                    {
                        case 0:
                            _InterpretationData.SetAxisShiftingValueCh1(_Result, this.AxisZ);
                            break;
                        case 1:
                            _InterpretationData.SetAxisShiftingValueCh2(_Result, this.AxisZ, this.CurrentPath);
                            break;
                        case 2:
                            _InterpretationData.SetAxisShiftingValueCh3(_Result, this.AxisZ);
                            break;
                    }
                    break;
                case AxisSwitchAction.EnumSwitchAction.Get:
                    if (this.SynchronizedChannel != null)
                    {
                        switch (this.SynchronizedChannel.Value)
                        {
                            case 0:
                                _InterpretationData.SetAxisShiftingValueCh1(_Result, this.AxisZ);
                                break;
                            case 1:
                                _InterpretationData.SetAxisShiftingValueCh2(_Result, this.AxisZ, this.CurrentPath);
                                break;
                            case 2:
                                _InterpretationData.SetAxisShiftingValueCh3(_Result, this.AxisZ);
                                break;
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Añade la pausa al resultado de interpretacion
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="_Result">Resultado de interpretar la funcion</param>
        private void AddPause(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // A nested pause with time X = 0 is interpreted on the same path, and its action
            // blocks are appended to this result, so in Interprete the pause follows the switch
            // action block and precedes the tool blocks.
            PauseFunctionIsoC pauseFunctionIsoC = new PauseFunctionIsoC();
            pauseFunctionIsoC.CurrentPath = this.CurrentPath;
            pauseFunctionIsoC.Time = new FunctionParameterNumeric<double>("X", 0, null);

            foreach (var refAction in pauseFunctionIsoC.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
            {
                _Result.ActionBlocks.Add(refAction);
            }
        }

        /// <summary>
        /// Crea Cambio de eje segun parametros
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="axisNames">Ejes y canal</param>
        /// <param name="result">Resultado de interpretar funcion</param>
        /// <returns>DEvuelve cambio de eje</returns>
        protected AxisSwitchAction CreateAxisSwitchAction(InterpretationDataGeneral _InterpretationData, Tuple<List<string>, string> axisNames, InterpreterResult result)
        {
            // The default is Desconnect; only instances of the three
            // FreeAxisForSwitchingSynchronizedChannel types switch it to Connect, so the action is
            // decided by the runtime type of the subclass and not by any parameter.
            AxisSwitchAction.EnumSwitchAction oSwitchAction = AxisSwitchAction.EnumSwitchAction.Desconnect;
            if (this is FreeAxisForSwitchingSynchronizedChannel1 ||
                this is FreeAxisForSwitchingSynchronizedChannel2 ||
                this is FreeAxisForSwitchingSynchronizedChannel3)
            {
                oSwitchAction = AxisSwitchAction.EnumSwitchAction.Connect;
            }

            // Time is fixed at 0 and Channel is the current channel index; the axis list is the
            // validated names from InitializeVariables, for example X1 and Z2, with any axis that
            // failed validation left out.
            AxisSwitchAction oResult = new AxisSwitchAction();
            oResult.Time = 0;
            oResult.FunctionReference = this;
            oResult.Channel = _InterpretationData.CurrentChannelIndex;

            oResult.AxisNames = axisNames.Item1;
            oResult.SwitchAction = oSwitchAction;
            var disconnectparameter = oResult;

            // The action is wrapped in its own new block appended to the result, so it comes
            // before the pause and tool blocks added later; the same object is returned so the
            // caller can pass it to the simulator check and to registration.
            var blockPos = result.ActionBlocks;
            var actionBlock = new ActionBlock();
            var actions = new List<MachineAction>();
            actions.Add(disconnectparameter);
            actionBlock.AddActions(actions);
            blockPos.Add(actionBlock);
            return disconnectparameter;
        }

        /// <summary>
        /// Añade ejes por defecto al analisis
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="_Result">Resultado de interpretar la funcion</param>
        /// <returns>Devuelve Nombres de ejes y canal ejes</returns>
        protected Tuple<List<string>, string> InitializeVariables(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Axes are checked in the fixed order X, Y, Z, A, B, C; each present parameter forms
            // its name from the letter plus its value, so X=1 and Z=2 yield the list X1, Z2 and
            // the joined string X1Z2.
            List<string> retVal = new List<string>();

            string retChannel = "";

            // eje X
            if (this.AxisX != null)
            {
                int channelNum = this.AxisX.Value;
                string axisName = "X" + channelNum.ToString();
                // A name is valid if any channel of the machine owns an axis with that name, not
                // only the current or synchronized channel; an unknown name adds an exception
                // carrying the parameter text, is left out of both returned values, and checking
                // goes on with the next axis.
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisX.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // eje Y
            if (this.AxisY != null)
            {
                int channelNum = this.AxisY.Value;
                string axisName = "Y" + channelNum.ToString();
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisY.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // eje Z
            if (this.AxisZ != null)
            {
                int channelNum = this.AxisZ.Value;
                string axisName = "Z" + channelNum.ToString();
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisZ.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // eje A
            if (this.AxisA != null)
            {
                int channelNum = this.AxisA.Value;
                string axisName = "A" + channelNum.ToString();
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisA.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // eje B
            if (this.AxisB != null)
            {
                int channelNum = this.AxisB.Value;
                string axisName = "B" + channelNum.ToString();
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisB.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // eje C
            if (this.AxisC != null)
            {
                int channelNum = this.AxisC.Value;
                string axisName = "C" + channelNum.ToString();
                if (!_InterpretationData.GetMachine().GetChannels().Any(c => c.Value.Axes.Any(pos => pos.Value.Name == axisName)))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.AxisC.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                else
                {
                    retVal.Add(axisName);
                    retChannel = retChannel + axisName;
                }
            }

            // Q is tested twice independently, so one value can raise both exceptions: it must
            // differ from the current channel index and must be a key among the machine's
            // channels. For example, on channel 0, Q=0 fails the first test, and Q=5 on a machine
            // with channel keys 0 to 2 fails the second.
            if (this.SynchronizedChannel != null)
            {
                int synchronizedChannel = this.SynchronizedChannel.Value;
                if (synchronizedChannel == _InterpretationData.CurrentChannelIndex)
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionSynchronizedBothSynchronizedException, null);
                    interpreterSecuenceException.AddMessageArguments(this.SynchronizedChannel.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
                if (!_InterpretationData.GetMachine().GetChannels().ContainsKey(synchronizedChannel))
                {
                    var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException, null);
                    interpreterSecuenceException.AddMessageArguments(this.SynchronizedChannel.ToString());
                    _Result.Exceptions.Add(interpreterSecuenceException);
                }
            }
            else
            {
                // A missing Q parameter is itself an error, reported with the function's own text
                // as the message argument, even though every axis parameter is optional.
                var interpreterSecuenceException = new InterpreterException(ISOAnalyzerResources.ISOAnalyzerFunctionSynchronizedSynchronizedException, null);
                interpreterSecuenceException.AddMessageArguments(this.ToString());
                _Result.Exceptions.Add(interpreterSecuenceException);
            }

            // The subclass hook runs after every built-in check and adds to the same result, so
            // any exception it adds also blocks the switch in Interprete.
            this.TestSwitchingAxis(_InterpretationData, _Result);

            return new Tuple<List<string>, string>(retVal, retChannel);
        }

        /// <summary>
        /// Test de la desconexion de ejes
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="_Result">Resultado de interpretar la funcion</param>
        protected virtual void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
		}

        /// <summary>
        /// Cambia los ejes notificados en el datos de interpretacion
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretacion</param>
        /// <param name="_AxisNames">Ejes modificar</param>
        /// <param name="_SwitchAction">Tipo de cambio a realizar</param>
        protected void SwitchingAxis(InterpretationDataGeneral _InterpretationData, List<string> _AxisNames, AxisSwitchAction.EnumSwitchAction _SwitchAction)
        {
            // Nothing changes without a Q parameter or with an empty axis list. The synchronized
            // channel and the current channel are looked up by key in the interpretation data's
            // channels, and each name is then handled on its own.
            if (this.SynchronizedChannel != null)
            {
                if (_AxisNames.Any())
                {
                    //Canal sincronizado 
                    int SynchronizedChannel = this.SynchronizedChannel.Value;
                    var toChangeChannel = _InterpretationData.Channels.FirstOrDefault(pic => pic.Key == SynchronizedChannel);
                    var toChangeChannelMe = toChangeChannel.Value;
                    var fromChangeChannel = _InterpretationData.Channels.FirstOrDefault(pic => pic.Key == _InterpretationData.CurrentChannelIndex);
                    var fromChangeChannelMe = fromChangeChannel.Value;

                    //Recorremos los ejes asociados al canal correspondiente
                    foreach (var axisName in _AxisNames)
                    {
                        //Buscamos el eje en el canal sincronizado
                        Tuple<int, Axis> fromAxeValue = toChangeChannelMe.GetAxisWithName(axisName);

                        if (fromAxeValue != null && _SwitchAction == AxisSwitchAction.EnumSwitchAction.Desconnect)
                        {
                            // Desconnect exchanges by axis key: the named axis moves from the
                            // synchronized channel into the current channel as a free axis, and
                            // any current-channel axis with the same key goes the other way. For
                            // example, running on channel 0 with Q=1, if Z2 in channel 1 shares
                            // its key with Z1 in channel 0, channel 0 ends up with Z2 and channel
                            // 1 with Z1.
                            Tuple<int, Axis> toAxeSynchronized = fromChangeChannelMe.GetAxisWithKey(fromAxeValue.Item2.Key);
                            if (toAxeSynchronized != null)
                            {
                                // Both removals happen before either insert, so at no point does
                                // either channel hold two axes with the exchanged key.
                                fromChangeChannelMe.RemoveAxisWithKey(toAxeSynchronized.Item2.Key);
                            }
                            toChangeChannelMe.RemoveAxisWithKey(fromAxeValue.Item2.Key);
                            fromChangeChannelMe.InsertFreeAxis(fromAxeValue.Item2);

                            if (toAxeSynchronized != null)
                            {
                                toChangeChannelMe.InsertFreeAxis(toAxeSynchronized.Item2);
                            }
                        }
                        else if (fromAxeValue == null)
                        {
                            // Connect mirrors the exchange in the other direction: the named axis
                            // leaves the current channel for the synchronized one, and a
                            // synchronized-channel axis with the same key, if there is one, comes
                            // back to the current channel, again with both removals before the
                            // inserts.
                            fromAxeValue = fromChangeChannelMe.GetAxisWithName(axisName);
                            if (fromAxeValue != null && _SwitchAction == AxisSwitchAction.EnumSwitchAction.Connect)
                            {
                                Tuple<int, Axis> toAxeSynchronized = toChangeChannelMe.GetAxisWithKey(fromAxeValue.Item2.Key);
                                if (toAxeSynchronized != null)
                                {
                                    toChangeChannelMe.RemoveAxisWithKey(toAxeSynchronized.Item2.Key);
                                }

                                fromChangeChannelMe.RemoveAxisWithKey(fromAxeValue.Item2.Key);
                                toChangeChannelMe.InsertFreeAxis(fromAxeValue.Item2);

                                if (toAxeSynchronized != null)
                                {
                                    fromChangeChannelMe.InsertFreeAxis(toAxeSynchronized.Item2);
                                }

                            }
                        }
                    }
                }
            }
        }
    }
}
