/*
 * Interprets a start-timer function. Interprete wraps one StartTimerAction, with no channel and a
 * duration read from embedded data, into a single InterpreterResult that also records this
 * function and the machine state. The action is stamped with the current channel timestamp, which
 * is then advanced by a separately read embedded integer, so following functions come after it. No
 * M code check or error path exists.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>
    /// Classe para representar un Start del Timer del proceso de fabricación
    /// </summary>
    [Function(Name = "ISOAnalyzerStartTimerFunctionName")]
    public partial class StartTimerFunction : ThreeMCodeFunctionBase
    {
        public StartTimerFunction() : base()
        {
        }

        /// <summary>
        /// Interpreta la función
        /// </summary>
        /// <param name="_InterpretationData"></param>
        /// <returns>Resultados de la interpretación</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var interpreterResult = new InterpreterResult();
            interpreterResult.AddProcessedFunction(this);
            interpreterResult.SetInitialMachineState(_InterpretationData.MachineState);

            //Hacer el Start del timer.
            var startTimerAction = new StartTimerAction();
            // The duration comes from its own embedded key rather than the inherited Duration
            // property, so setting Duration does not change this action.
            startTimerAction.SetDuration(EmbeddedDataReader.GetDouble(89108));
            startTimerAction.SetFunctionCodeElement(this);
            startTimerAction.SetTimestamp(_InterpretationData.ChannelTimestamp);
            startTimerAction.SetChannel(null);
            var actionBlock = startTimerAction.CreateActionBlock();
            // The advance uses a different key from the duration, so time added to the channel
            // need not equal the action's duration.
            _InterpretationData.ChannelTimestamp = _InterpretationData.ChannelTimestamp + EmbeddedDataReader.GetInt(89116);
            interpreterResult.ActionQueue.Enqueue(actionBlock);

            interpreterResult.SetFinalMachineState(_InterpretationData.MachineState);

            var interpreterResultList = new List<InterpreterResult>();
            interpreterResultList.Add(interpreterResult);
            return interpreterResultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // CreateInstance returns a new object bound to the parsed code element rather than
            // reusing this one.
            var simpleFunction = new StartTimerFunction();
            simpleFunction.SetFunctionCodeElement(_FunctionCodeElement);
            return simpleFunction;
        }
    }
}
