using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>
    /// Class describing Kiel code G222
    /// </summary>
    public class ActivationModeCAxis: SimpleFunction
    {
        #region Constructors
        /// <summary>
        /// Constructor of ActivationModeCAxis
        /// </summary>
        public ActivationModeCAxis()
        {
            CAxis = string.Empty;
            Spindle = string.Empty;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Interpretation of function
        /// </summary>
        /// <param name="_InterpretationData">Data used during interpretation</param>
        /// <returns>List of interpreted results</returns>
        public override IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            // Looks up the channel data of the active channel. If no entry matches, the value is
            // null and the axis check below cannot run.
            Interpreter.Data.InterpretationDataChannel usChannels = _InterpretationData.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == _InterpretationData.ActiveChannel).Value;
            Interpreter.Data.Results.InterpreterResult usResult = new Interpreter.Data.Results.InterpreterResult();
            usResult.Function = this;
            usResult.StartState = _InterpretationData.GenerateSnapshotState();
            // The axis is matched by its usual name. With CAxis still empty from the constructor,
            // it only passes if some axis has an empty name.
            if (usChannels.AxisRegisters.All(_A => _A.Key.UsualName != CAxis))
            {
                usResult.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { Block = Block });
            }
            else
            {
                // The spindle is matched by name. An unknown spindle gives null and is treated
                // like a stopped one.
                Interpreter.Data.SpindleRegister usSpindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(_S=>_S.Key.Name == Spindle).Value;
                // Speeds within 0.01 of zero in either direction count as stopped, so small
                // rounding residues do not trigger a stop.
                if (usSpindleRegister != null
                    && Math.Abs( usSpindleRegister.Value ) > 0.01)
                {
                    //dependent on state of spindle; see also function StopSpindle
                    List<InterpreterResult> usResults = new global::Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle { Block = Block, Spindle = Spindle }.Interprete(_InterpretationData).ToList();
                    foreach (Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock oAction in usResults.SelectMany(_F => _F.ActionBlocks))
                    {
                        usResult.ActionBlocks.Add(oAction);
                    }
                    foreach (InterpreterResult usSubResult in usResults)
                    {
                        usResult.Errors.AddRange(usSubResult.Errors);
                    }
                }
                // The mode switch and the reset of the part radius to half the machine's default
                // working diameter follow, once a turning spindle has been stopped above.
                usChannels.CAxisMode = true;
                usChannels.PartRadius = _InterpretationData.MachineDefinition.DefaultWorkingDiameter / 2;
            }
            // The end snapshot is taken last, so it reflects a stopped spindle and the new C axis
            // mode.
            usResult.EndState = _InterpretationData.GenerateSnapshotState();
            return new List<InterpreterResult> { usResult };
        }

        /// <summary>
        /// Creates a new instance of this function
        /// </summary>
        /// <param name="_FunctionCodeElement">Code element of the created function</param>
        /// <returns>New instance of this function</returns>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            return new ActivationModeCAxis { CodeElement = _FunctionCodeElement };
        }
        #endregion

        #region Properties
        /// <summary>
        /// C axis which will switch to C axis mode
        /// </summary>
        public string CAxis { get; set; }
        /// <summary>
        /// Spindle of C axis
        /// </summary>
        public string Spindle { get; set; }
        #endregion
    }
}
