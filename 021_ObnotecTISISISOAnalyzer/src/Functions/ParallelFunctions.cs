/*
 * Interprets a group of child functions as one parallel unit. Interprete runs every function in
 * Functions against the same interpretation data and merges their machine actions into a single
 * ParallelMachineActions block. It also copies the children's errors and warnings into one result,
 * returned as a one-element list. Tool compensation on the starting channel is switched to an
 * embedded flag while the children run, then restored. When the channel's compensation type is not
 * NONE, no child runs and an error is reported instead.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public class ParallelFunctions : IInterpretableFunction, Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction
    {
        public Block Block { get; set; }
        public CodeElement CodeElement { get; set; }
        /// <summary>
        /// Not stored: the value is read from embedded data and cast on every access.
        /// </summary>
        public EnumSynchronizationConstraint SynchronizationConstraint { get { return (EnumSynchronizationConstraint)EmbeddedDataReader.ReadInt32(86136); } }

        /// <summary>
        /// Children in the order they are interpreted; the list starts empty and callers fill it.
        /// </summary>
        public List<IInterpretableFunction> Functions { get; set; }

        public ParallelFunctions()
        {
            Functions = new List<IInterpretableFunction>();
        }

        public IEnumerable<InterpreterResult> Interprete(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            // The starting channel is expected to be in Channels, since its Value is used below
            // with no null check.
            InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(c => c.Key == _InterpretationData.StartingChannel).Value;
            InterpreterResult result = new InterpreterResult();
            result.Function = this;

            result.ApplyCoordinateSystemOnResumeInterpretationData(_InterpretationData.StartingChannel);

            // The caller's compensation state is saved so it can be put back once the children
            // have run.
            bool lastToolCompensation = _InterpretationDataChannel.IsToolCompensationActive;
            _InterpretationDataChannel.IsToolCompensationActive = EmbeddedDataReader.ReadInt32(86140) != 0;
            if (_InterpretationDataChannel.ToolCompensationType == EnumToolCompensation.NONE)
            {

                ParallelMachineActions parallelMachineActions = new ParallelMachineActions();
                parallelMachineActions.Function = this;
                parallelMachineActions.CodeElements.Add(_InterpretationData.CurrentProcessingCodeElement);

                ParallelMachineActions pMachineActions = parallelMachineActions;
                // SelectMany runs the children lazily and in list order, all sharing
                // _InterpretationData, so each child sees any state changed by the ones before it.
                // Each child's action blocks are flattened one level, so only their inner machine
                // actions go into the parallel block.
                foreach (InterpreterResult res in Functions.SelectMany(f => f.Interprete(_InterpretationData)))
                {
                    foreach (var subAction in res.MachineActions)
                    {
                        foreach (var machineAction in subAction.MachineActions)
                            pMachineActions.MachineActions.Add(machineAction);
                    }

                    foreach (var r in res.Errors) result.Errors.Add(r);
                    foreach (var r in res.Warnonings) result.Warnonings.Add(r);
                }

                // The restore after the branch also covers the error path.
                _InterpretationDataChannel.IsToolCompensationActive = lastToolCompensation;

                ActionBlock actionBlockOut = pMachineActions;

                InterpretationDataGeneral _InterpretationDataOut = _InterpretationData;
                int lineNumberOut = _InterpretationDataOut.SecondaryCurrentLineNumber;
                // _InterpretationDataOut is the same object as the argument, so the caller's
                // secondary line number advances by the embedded amount, for example from 10 to 10
                // plus that value.
                _InterpretationDataOut.SecondaryCurrentLineNumber = lineNumberOut + EmbeddedDataReader.ReadInt32(86144);

                result.MachineActions.Add(actionBlockOut);
            }
            else if (_InterpretationDataChannel.ToolCompensationType != EnumToolCompensation.NONE)
            {
                result.Errors.Add(new InterpreterException(StringResources.ReadString(16164), null) { CodeElement = this.CodeElement });
            }
            _InterpretationDataChannel.IsToolCompensationActive = lastToolCompensation;

            // Closes the coordinate-system handling opened by
            // ApplyCoordinateSystemOnResumeInterpretationData at the start, and does so on both
            // paths.
            _InterpretationData.ApplyCoordinateSystemOnInterpretationFunctionDone(result);
            List<InterpreterResult> results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Returns a new, empty group bound to the given code element; the children must be added
        /// to its Functions afterwards.
        /// </summary>
        public IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ParallelFunctions lFunction = new ParallelFunctions();
            lFunction.CodeElement = _FunctionCodeElement;

            return lFunction;
        }

        public void PostInterprete(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result, List<InterpreterResult> _Results)
        {
        }

        /// <summary>
        /// The answer does not depend on the channel; it is true only when the embedded value is
        /// nonzero.
        /// </summary>
        public bool ResumeInterpretation(InterpretationDataChannel _InterpretationData)
        {
            return EmbeddedDataReader.ReadInt32(86148) != 0;
        }

        public bool Parallelizable
        {
            get
            {
                // True only when the embedded value is nonzero; it is read again on every access.
                return EmbeddedDataReader.ReadInt32(86152) != 0;
            }
        }
    }
}
