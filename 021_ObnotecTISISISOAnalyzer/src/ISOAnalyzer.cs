/*
 * Analyzes synchronized ISO program steps across machine channels and collects errors, warnings
 * and interpretation results for each channel. AnalyzeISOPart builds one shared interpretation
 * state from the machine and program definitions and lays any start state given to the constructor
 * over it. It then feeds the steps, ordered by Start and then Channel, through InterpretStep,
 * which tokenizes, parses, can group functions that share a block, interprets and calculates
 * machine actions. The same state is carried from one step to the next. After each step it marks
 * locked movements and checks synchronization constraints; at the end GetLinks builds node chains
 * per channel, and these drive the spindle and axis-switch conflict checks between channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzer
    {
        #region Attributes
        /// <summary>
        /// Optional state given to the constructor. When it is non-null, SaveStartState copies its
        /// spindle, tool, axis, node-position and correction data over the newly built state at the
        /// start of each AnalyzeISOPart call.
        /// </summary>
        private Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral mStartState;
        /// <summary>
        /// Non-GLOBAL part variables keyed by Number. InitMachineVariables fills this map, and each
        /// analysis passes it on as VariableSettings.PartVariables.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, Obnotec.DNCLib.Part.Data.PartVariableValue> mMachineVariables;
        /// <summary>
        /// GLOBAL part variables grouped by Id and then by Number. For example, a GLOBAL variable
        /// with Id 2 and Number 100 is stored at [2][100]. The map is passed on as
        /// VariableSettings.MachineIndexedVariables.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.IDictionary<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue>> mMachineIndexedVariables;
        private Obnotec.TISIS.ISOAnalyzer.Data.ProgramDefinition mProgramDefinition;
        private Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig mConfig;
        /// <summary>
        /// InterpretStep sets this when WriteMCode is on. It stays true from one step to the next
        /// only while steps return early in OnlyPostProcessor mode; on every other path it is
        /// cleared before interpretation.
        /// </summary>
        private bool mUsePostInterpreter;

        #endregion Attributes

        #region Contructor
        /// <summary>
        /// Only the configuration is set here. mProgramDefinition and both variable maps stay null,
        /// and AnalyzeISOPart with any steps reads mProgramDefinition.HasPaths inside
        /// getStartState.
        /// </summary>
        public ISOAnalyzer(Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Config)
        {
            this.Config = _Config;
        }

        /// <summary>
        /// Keeps the optional start state for SaveStartState and the program definition for
        /// getStartState, and splits the part variables into the two maps that every analysis uses.
        /// </summary>
        public ISOAnalyzer(Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Config, System.Collections.ObjectModel.ObservableCollection<Obnotec.DNCLib.Part.Data.PartVariableValue> _PartVariables, Obnotec.TISIS.ISOAnalyzer.Data.ProgramDefinition _ProgramDefinition, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _StartState = null)
        {
            this.Config = _Config;
            this.mStartState = _StartState;
            this.mProgramDefinition = _ProgramDefinition;
            this.InitMachineVariables(_PartVariables);
        }

        #endregion Contructor

        #region Public methods

        /// <summary>
        /// This configuration is passed to each step's tokenizer, syntax analyzer and interpreter,
        /// supplies the unit for program variables, and is stored in the start state.
        /// </summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig Config
        {
            get
            {
                return this.mConfig;
            }
            set
            {
                this.mConfig = value;
            }
        }

        /// <summary>
        /// Analiza los pasos de un programa
        /// </summary>
        /// <param name="_IsoSynchroSteps">Pasos del programa (resultado de la comparación por tiempos)</param>
        /// <param name="_MachineDefinition">Máquina para el análisis</param>
        /// <param name="_Language">Lenguaje de la cnc para el análisis</param>
        /// <param name="_AnalyseId">Identificador del analisis</param>
        public ISOAnalyzerOutput AnalyzeISOPart(System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> _IsoSynchroSteps, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _MachineDefinition, Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage _Language, System.Guid? _AnalyseId = null)
        {
            // A caller-supplied id is kept. Otherwise a new Guid is created and assigned to the
            // output at the end.
            if (!_AnalyseId.HasValue)
            {
                _AnalyseId = Guid.NewGuid();
            }

            ISOAnalyzerOutput rresult = new ISOAnalyzerOutput();
            //Sin datos no se ejecuta el análisis
            if (_IsoSynchroSteps.Count == 0)
            {
                return rresult;
            }

            // The settings carry the part variables loaded by the constructor and the machine's
            // language. The CNC language's InitProgramVariables then fills them using the
            // configured unit, and getStartState reads the machine, global, channel and common
            // variables from this object afterwards.
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings variableSettings = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings();
            variableSettings.PartVariables = this.mMachineVariables;
            variableSettings.MachineIndexedVariables = this.mMachineIndexedVariables;
            variableSettings.Language = _MachineDefinition.Language;
            _Language.InitProgramVariables(variableSettings, this.Config.Unit);

            // The start state is first built fresh, and then SaveStartState lays the stored state
            // over it. Reversing the two calls would let the fresh registers replace the stored
            // ones. This single object is the context shared by every step below.
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral startState = this.getStartState(_Language, _MachineDefinition, this.mProgramDefinition, variableSettings);
            this.SaveStartState(startState);

            //En este diccionario se almacenan los resultados para cada canal
            System.Collections.Generic.Dictionary<int, ISOAnalyzerChannelResult> channelsResults = new Dictionary<int, ISOAnalyzerChannelResult>();

            // The machine's runtime data is given a newly created MachineRuntimeState before any
            // step is interpreted.
            _MachineDefinition.RuntimeData.Initialize(new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineRuntimeState());

            ISOAnalyzerChannelResult cChannelResult;
            System.Collections.ObjectModel.ObservableCollection<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction> cUpdatedActions;

            //Para cada paso... (tiene que estar ordenado)
            foreach (var cSynchroStep in _IsoSynchroSteps.OrderBy(op => op.Start).ThenBy(op => op.Channel))
            {
                // CompilePostInterpreterData fills StartAxisPositions for every step with this
                // Start, so only the first step at a given Start triggers it. All those steps get
                // the axis positions left by the steps with earlier Start values, before any of
                // them is interpreted.
                if (cSynchroStep.StartAxisPositions == null)
                {
                    this.CompilePostInterpreterData(startState, _IsoSynchroSteps, cSynchroStep.Start);
                }

                startState.CurrentStep = cSynchroStep;

                cChannelResult = this.InterpretStep(cSynchroStep, cSynchroStep.Channel, startState, _Language, variableSettings);

                //Si no existe el canal... se inicializa (aunque debería de existir para todos)
                if (!channelsResults.ContainsKey(cSynchroStep.Channel))
                {
                    channelsResults[cSynchroStep.Channel] = new ISOAnalyzerChannelResult();
                }

                channelsResults[cSynchroStep.Channel].Channel = cChannelResult.Channel;
                channelsResults[cSynchroStep.Channel].Errors.AddRange(cChannelResult.Errors);
                channelsResults[cSynchroStep.Channel].Warnings.AddRange(cChannelResult.Warnings);
                channelsResults[cSynchroStep.Channel].InterpretationResults.AddRange(cChannelResult.InterpretationResults);
                channelsResults[cSynchroStep.Channel].AnalyzedSteps.Add(cSynchroStep);

                //Se guardan las acciones del paso
                cUpdatedActions = new System.Collections.ObjectModel.ObservableCollection<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction>();
                foreach (var cInterpreterResult in cChannelResult.InterpretationResults)
                {
                    foreach (var cBlock in cInterpreterResult.ActionBlocks)
                    {
                        foreach (var cAction in cBlock.Actions)
                        {
                            cUpdatedActions.Add(cAction);
                        }
                    }
                }

                //Se marcan los movimientos de los ejes bloqueados
                foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> cChannelState in startState.ChannelStates)
                {
                    foreach (Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.LockElement cLockElement in cChannelState.Value.LockElements)
                    {
                        if (!cSynchroStep.Axes.Contains(cLockElement.FirstAxis) && !cSynchroStep.Axes.Contains(cLockElement.SecondAxis))
                        {
                            continue;
                        }

                        foreach (var cAction in cUpdatedActions.Where(w => w is Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement))
                        {
                            var cMovement = cAction as Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;
                            if (cMovement != null)
                            {
                                cMovement.IsLocked = true;
                            }
                        }
                    }
                }

                //Se comprueban las restricciones de sincronización
                foreach (var cAction in cUpdatedActions)
                {
                    if (cAction.Function == null || cAction.Function.Block == null)
                    {
                        continue;
                    }

                    var cConstraint = cAction.Function.SynchronizationConstraint;
                    if (cConstraint == Obnotec.ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.None)
                    {
                        continue;
                    }

                    if (cConstraint == Obnotec.ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.Before ||
                        cConstraint == Obnotec.ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.Both)
                    {
                        // If the first action has no Function, its block counts as null and never
                        // matches the checked action's non-null block, so every Before action then
                        // fails. The list cannot be empty here, because an action from it is being
                        // checked.
                        if (!Object.ReferenceEquals(cUpdatedActions.First().Function == null ? null : cUpdatedActions.First().Function.Block, cAction.Function.Block))
                        {
                            var cException = new Obnotec.TISIS.ISOAnalyzer.SynchronizationConstraints.SynchronizationConstraintException("", null);
                            cException.Block = cAction.Function.Block;
                            channelsResults[cSynchroStep.Channel].Errors.Add(cException);
                        }
                    }

                    if (cConstraint == Obnotec.ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.After ||
                        cConstraint == Obnotec.ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.Both)
                    {
                        if (!Object.ReferenceEquals(cUpdatedActions.Last().Function == null ? null : cUpdatedActions.Last().Function.Block, cAction.Function.Block))
                        {
                            var cException = new Obnotec.TISIS.ISOAnalyzer.SynchronizationConstraints.SynchronizationConstraintException("", null);
                            cException.Block = cAction.Function.Block;
                            channelsResults[cSynchroStep.Channel].Errors.Add(cException);
                        }
                    }
                }
            }

            // Once all steps have run, the per-channel results are handed to the shared state, and
            // the forced-width tool correction data gathered in that state is copied to the
            // output.
            startState.SetChannelResults(channelsResults);
            rresult.ForcedWidthToolCorrectionData = startState.ForcedWidthToolCorrectionData;

            // GetLinks fills cNodes with a start node, one node per step ordered by Channel and
            // then Start, and an end node. When there are too few steps it leaves cNodes empty,
            // and the conflict check below then finds nothing.
            System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode> cNodes = new System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode>();
            this.GetLinks(_IsoSynchroSteps, cNodes);

            // Each node is paired with nodes on higher-numbered channels whose step starts inside
            // its [Start, End) interval. For example, a channel 1 step from 10 to 20 pairs with a
            // channel 2 step starting at 15 but not with one starting at 20. The Step null test
            // drops the start and end nodes. Every node's channel already has an entry in
            // channelsResults, because each step went through the loop above.
            if (_MachineDefinition.CheckChannelConflicts)
            {
                foreach (KeyValuePair<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel> cChannel in _MachineDefinition.Channels)
                {
                    foreach (var cNode in cNodes.Where(predicate => predicate.Step != null && predicate.Step.Channel == cChannel.Key).OrderBy(orderBy => orderBy.Step.Start).ToList())
                    {
                        //Pasos de otros canales que empiezan mientras se ejecuta el paso actual
                        var cParallelNodes = cNodes.Where(predicate => predicate.Step != null &&
                            predicate.Step.Channel > cNode.Step.Channel &&
                            predicate.Step.Start >= cNode.Step.Start &&
                            predicate.Step.Start < cNode.Step.End);

                        // Collects the current node's spindle functions that set a speed. Each
                        // spindle function with state None in a parallel node is matched to these
                        // by spindle reference, and a match adds a warning on both channels with
                        // the spindle name as argument.
                        var cSpindleMotions = cNode.Step.UpdatedActions.Where(action => action is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction &&
                            ((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction)action).SpindleState == Obnotec.ISIS.ISOAnalyzer.Data.EnumSpindleState.Speed).ToList();

                        foreach (var cParallelNode in cParallelNodes)
                        {
                            foreach (var cSpindleStop in cParallelNode.Step.UpdatedActions.Where(action => action is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction &&
                                ((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction)action).SpindleState == Obnotec.ISIS.ISOAnalyzer.Data.EnumSpindleState.None))
                            {
                                var cSpindle = ((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction)cSpindleStop).Spindle;
                                var cSpindleMotion = cSpindleMotions.FirstOrDefault(action => Object.ReferenceEquals(((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SpindleFunction)action).Spindle, cSpindle));

                                if (cSpindleMotion != null)
                                {
                                    System.Collections.Generic.List<object> cArguments = new System.Collections.Generic.List<object>();
                                    cArguments.Add(cSpindle.Name);

                                    var cStopException = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException("", cArguments.ToArray());
                                    cStopException.Block = cSpindleStop.Function.Block;
                                    channelsResults[cParallelNode.Step.Channel].Warnings.Add(cStopException);

                                    var cMotionException = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException("", cArguments.ToArray());
                                    cMotionException.Block = cSpindleMotion.Function.Block;
                                    channelsResults[cNode.Step.Channel].Warnings.Add(cMotionException);
                                }
                            }

                            // For every axis the two steps share, an AxisSwitchAction covering
                            // that axis in either step adds an error on that step's own channel,
                            // with the axis name as argument. The two steps are checked
                            // independently, so both can get an error.
                            foreach (Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis cAxis in cParallelNode.Step.Axes)
                            {
                                if (!cNode.Step.Axes.Contains(cAxis))
                                {
                                    continue;
                                }

                                var cAxisSwitch = cParallelNode.Step.UpdatedActions.FirstOrDefault(action => action is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction &&
                                    ((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction)action).Axes.Contains(cAxis));
                                if (cAxisSwitch != null)
                                {
                                    System.Collections.Generic.List<object> cArguments = new System.Collections.Generic.List<object>();
                                    cArguments.Add(cAxis.Name);

                                    var cException = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException("", cArguments.ToArray());
                                    cException.Block = cAxisSwitch.Function.Block;
                                    channelsResults[cParallelNode.Step.Channel].Errors.Add(cException);
                                }

                                cAxisSwitch = cNode.Step.UpdatedActions.FirstOrDefault(action => action is Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction &&
                                    ((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction)action).Axes.Contains(cAxis));
                                if (cAxisSwitch != null)
                                {
                                    System.Collections.Generic.List<object> cArguments = new System.Collections.Generic.List<object>();
                                    cArguments.Add(cAxis.Name);

                                    var cException = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException("", cArguments.ToArray());
                                    cException.Block = cAxisSwitch.Function.Block;
                                    channelsResults[cNode.Step.Channel].Errors.Add(cException);
                                }
                            }
                        }
                    }
                }
            }

            //Se cargan los resultados
            foreach (KeyValuePair<int, ISOAnalyzerChannelResult> cResult in channelsResults.Where(where => startState.AnalysisOptions.OnlyPostProcessor || where.Value.InterpretationResults.Count > 0))
            {
                rresult.ChannelResults.Add(cResult.Value);
            }

            rresult.Id = _AnalyseId.GetValueOrDefault();
            //Se devuelven los resultados
            return rresult;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Gives every step whose Start equals _Start a new StartAxisPositions map, built from the
        /// ActualValue.Position of each axis register in all channel states. If an axis appears in
        /// several channels, it ends up with the value from the last channel enumerated.
        /// </summary>
        private void CompilePostInterpreterData(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _Context, System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> _IsoSynchroSteps, int _Start)
        {
            foreach (var cSynchroStep in _IsoSynchroSteps.Where(w => w.Start == _Start))
            {
                cSynchroStep.StartAxisPositions = new System.Collections.Generic.Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, double>();

                foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> cChannelState in _Context.ChannelStates)
                {
                    foreach (KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister> cAxisRegister in cChannelState.Value.AxisRegisters)
                    {
                        if (!cSynchroStep.StartAxisPositions.ContainsKey(cAxisRegister.Key))
                        {
                            cSynchroStep.StartAxisPositions.Add(cAxisRegister.Key, cAxisRegister.Value.ActualValue.Position);
                        }
                        else
                        {
                            cSynchroStep.StartAxisPositions[cAxisRegister.Key] = cAxisRegister.Value.ActualValue.Position;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the initial shared interpretation state. It creates one channel state per machine
        /// channel, with empty axis registers, a turret head index and the channel's lock elements.
        /// It then adds the variables, definitions and path setting, initializes spindles, axes,
        /// tools and locks, and adds the machine tools' forced-width correction data.
        /// </summary>
        private Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral getStartState(Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage _Language, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _MachineDefinition, Obnotec.TISIS.ISOAnalyzer.Data.ProgramDefinition _ProgramDefinition, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _VariableSettings)
        {
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral cResult = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral();

            //Se recorren los diferentes canales de la máquina
            foreach (KeyValuePair<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel> cChannel in _MachineDefinition.Channels)
            {
                // cChannelRegister is the ChannelStates map of cResult. Storing by channel key
                // replaces any earlier entry for that key.
                var cChannelRegister = cResult.ChannelStates;

                var cNumber = cChannel.Key;
                Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel cState = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel();

                cState.Channel = cChannel.Key;
                cState.AxisRegisters = new System.Collections.Generic.Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister>();

                // The index is FullRotation360 minus the default head's share (DefaultHead /
                // Heads) of FullRotation360, truncated to int.
                cState.TurretHeadIndex = (int)(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.FullRotation360 - _MachineDefinition.DefaultHead / _MachineDefinition.Heads * Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.FullRotation360);

                // The lock elements come from the machine channel; AnalyzeISOPart reads them to
                // mark locked movements.
                cState.LockElements = cChannel.Value.LockElements;

                //Se añade un estado inicial para el usuario
                cChannelRegister[cNumber] = cState;
            }

            /* Variables iniciales de la máquina */
            cResult.MachineVariables = _VariableSettings.MachineVariables;
            cResult.MachineIndexedVariables = _VariableSettings.MachineIndexedVariables;
            cResult.Language = _VariableSettings.Language;
            cResult.GlobalVariables = _VariableSettings.GlobalVariables;

            foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> cChannelState in cResult.ChannelStates)
            {
                // Channel, indexed and common variables are looked up by the state's Channel but
                // read by its dictionary key. Both hold the machine channel key set above, so they
                // agree.
                if (_VariableSettings.ChannelVariables.ContainsKey(cChannelState.Value.Channel))
                {
                    cChannelState.Value.ChannelVariables = _VariableSettings.ChannelVariables[cChannelState.Key];
                }

                if (_VariableSettings.ChannelIndexedVariables.ContainsKey(cChannelState.Value.Channel))
                {
                    cChannelState.Value.ChannelIndexedVariables = _VariableSettings.ChannelIndexedVariables[cChannelState.Key];
                }

                if (_VariableSettings.CommonVariables.ContainsKey(cChannelState.Value.Channel))
                {
                    cChannelState.Value.CommonVariables = _VariableSettings.CommonVariables[cChannelState.Key];
                }

                // Adds local variables numbered 1 through 33 to every channel, each starting as
                // VariableValue(0, 0.0).
                for (int cIndex = 1; cIndex < 34; cIndex++)
                {
                    cChannelState.Value.LocalVariables.Add(cIndex, new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue(0, 0.0));
                }
            }

            cResult.Config = this.Config;
            cResult.Definition = _MachineDefinition;
            cResult.ProgramDefinition = _ProgramDefinition;

            // Path analysis is enabled per channel only when the program has paths and
            // AnalyzerPaths is set; otherwise IgnorePaths keeps its initial value. When a stored
            // state exists, SaveStartState later overwrites IgnorePaths with !AnalyzerPaths.
            if (_ProgramDefinition.HasPaths)
            {
                if (_ProgramDefinition.AnalyzerPaths)
                {
                    foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> cChannelState in cResult.ChannelStates)
                    {
                        cChannelState.Value.IgnorePaths = false;
                    }
                }
            }

            // These initializers run after Config, Definition and ProgramDefinition have been set
            // on cResult.
            cResult.InitializeSpindles();
            cResult.InitializeAxes();
            cResult.InitializeTools();
            cResult.InitializeLocks();

            // Each machine tool gets a correction map, and for each Item1 only the first Item2
            // seen is kept. For example, CorrectorData (1,10), (1,20), (2,5) gives 1→10 and 2→5.
            // Entries that are already present stay.
            foreach (KeyValuePair<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation> cToolInformation in _MachineDefinition.Tools)
            {
                if (!cResult.ForcedWidthToolCorrectionData.ContainsKey(cToolInformation.Key))
                {
                    cResult.ForcedWidthToolCorrectionData.Add(cToolInformation.Key, new System.Collections.Generic.Dictionary<int, int>());
                }

                Dictionary<int, int> cTypeData = cResult.ForcedWidthToolCorrectionData[cToolInformation.Key];

                foreach (Tuple<int, int> cCorrector in cToolInformation.Value.CorrectorData)
                {
                    if (!cTypeData.ContainsKey(cCorrector.Item1))
                    {
                        cTypeData.Add(cCorrector.Item1, cCorrector.Item2);
                    }
                }
            }

            return cResult;
        }

        /// <summary>
        /// Without a stored start state nothing changes, not even the per-channel ProgramMode,
        /// IgnorePaths and CurrentSequence below. Otherwise the fresh state is adjusted and then
        /// overlaid: spindle registers, active tools and axis registers are replaced by the Clone()
        /// results of the stored ones, node positions are copied per channel, and forced-width
        /// correction data is merged.
        /// </summary>
        private void SaveStartState(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _StartState)
        {
            if (mStartState == null)
            {
                return;
            }

            // Each channel takes the program's mode, restarts at sequence 0, and ignores paths
            // exactly when AnalyzerPaths is off.
            foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> pair in _StartState.ChannelStates)
            {
                pair.Value.ProgramMode = _StartState.ProgramDefinition.ProgramMode;
                pair.Value.IgnorePaths = !_StartState.ProgramDefinition.AnalyzerPaths;
                pair.Value.CurrentSequence = 0;
            }

            foreach (KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.SpindleRegister> pair in mStartState.SpindleRegisters)
            {
                _StartState.SpindleRegisters[pair.Key] = (Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.SpindleRegister)pair.Value.Clone();
            }

            // Every channel key in the stored state must exist in the fresh state, because it is
            // reached through the indexer. Only the axes in the stored channel's registers are
            // replaced; other axes keep their fresh registers.
            foreach (KeyValuePair<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel> pair in mStartState.ChannelStates)
            {
                _StartState.ChannelStates[pair.Key].ActiveTool = (Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.ActiveToolValue)pair.Value.ActiveTool.Clone();

                foreach (KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister> axisRegister in pair.Value.AxisRegisters)
                {
                    _StartState.ChannelStates[pair.Key].AxisRegisters[axisRegister.Key] = (Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister)axisRegister.Value.Clone();
                }
            }

            foreach (KeyValuePair<int, double> pair in mStartState.CurrentSynchroNodePositionByChannel)
            {
                _StartState.CurrentSynchroNodePositionByChannel[pair.Key] = pair.Value;
            }

            // The merge keeps the fresh values: a stored correction entry is added only where that
            // tool and type are missing. For example, fresh tool 5 {1→2} and stored tool 5 {1→3,
            // 2→4} merge to {1→2, 2→4}.
            foreach (KeyValuePair<int, System.Collections.Generic.Dictionary<int, int>> pair in mStartState.ForcedWidthToolCorrectionData)
            {
                if (!_StartState.ForcedWidthToolCorrectionData.ContainsKey(pair.Key)) _StartState.ForcedWidthToolCorrectionData.Add(pair.Key, new System.Collections.Generic.Dictionary<int, int>());

                System.Collections.Generic.Dictionary<int, int> cTypeData = _StartState.ForcedWidthToolCorrectionData[pair.Key];

                foreach (KeyValuePair<int, int> pair2 in pair.Value)
                {
                    if (!cTypeData.ContainsKey(pair2.Key)) cTypeData.Add(pair2.Key, pair2.Value);
                }
            }
        }

        /// <summary>
        /// Builds a node graph over the steps and returns the non-repeated paths from a start node
        /// to an end node. Along the way it fills _ISOAnalyzerNodes, which the caller uses for the
        /// conflict checks, and sets OmitCalculation to false on the steps of the nodes in the
        /// returned paths.
        /// </summary>
        private System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.NodePath.NodeBase> GetLinks(System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> _IsoSynchroSteps, System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode> _ISOAnalyzerNodes)
        {
            // If there are no more steps than StepsCompareBefore, the method returns null and
            // leaves _ISOAnalyzerNodes untouched.
            if (_IsoSynchroSteps.Count <= Obnotec.ISIS.ISOAnalyzer.Data.AnalyzerConfig.StepsCompareBefore)
            {
                return null;
            }

            System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.NodePath.NodeBase> links = null;

            Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode start = new Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode();
            _ISOAnalyzerNodes.Add(start);

            Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode end = new Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode();
            Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode cPrevius = null;

            // Steps are chained per channel in Start order: start links to the first node of each
            // channel, each node to the next node of its channel, and each channel's last node to
            // end. A node is listed when its successor arrives or at the end, so each step node
            // appears once, in Channel then Start order, between start and end. For example, steps
            // 1@0, 1@5 and 2@0 give start→1@0→1@5→end and start→2@0→end.
            foreach (Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep cSynchroStep in _IsoSynchroSteps.OrderBy(op => op.Channel).ThenBy(op => op.Start))
            {
                Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode cNode = new Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode();
                cNode.Step = cSynchroStep;

                if (Object.ReferenceEquals(cPrevius, null))
                {
                    start.Next.Add(cNode);
                    cPrevius = cNode;
                }
                else if (cPrevius.Step.Channel == cNode.Step.Channel)
                {
                    cPrevius.Next.Add(cNode);
                    _ISOAnalyzerNodes.Add(cPrevius);
                    cPrevius = cNode;
                }
                else
                {
                    cPrevius.Next.Add(end);
                    _ISOAnalyzerNodes.Add(cPrevius);
                    start.Next.Add(cNode);
                    cPrevius = cNode;
                }
            }

            // The last channel's final node is listed and linked to end, and then end is listed
            // last.
            _ISOAnalyzerNodes.Add(cPrevius);
            cPrevius.Next.Add(end);
            _ISOAnalyzerNodes.Add(end);

            //Se enlazan los nodos con los de los canales sincronizados
            foreach (var cNode in _ISOAnalyzerNodes)
            {
                if (cNode.Step == null)
                {
                    continue;
                }

                foreach (int cLinkedChannel in cNode.Step.LinkedChannels)
                {
                    var cLinkedNode = _ISOAnalyzerNodes.FirstOrDefault(predicate => predicate.Step != null &&
                        predicate.Step.Channel == cLinkedChannel &&
                        predicate.Step.End == cNode.Step.End);

                    if (cLinkedNode == null)
                    {
                        continue;
                    }

                    int cLinkedIndex = _ISOAnalyzerNodes.IndexOf(cLinkedNode);
                    if (cLinkedIndex + Obnotec.ISIS.ISOAnalyzer.Data.AnalyzerConfig.StepsAnalyzeBefore <= _ISOAnalyzerNodes.Count - Obnotec.ISIS.ISOAnalyzer.Data.AnalyzerConfig.StepsAnalyzeAfter)
                    {
                        var nodeSearch = _ISOAnalyzerNodes[cLinkedIndex + Obnotec.ISIS.ISOAnalyzer.Data.AnalyzerConfig.StepsAnalyzeBefore];
                        cNode.Next.Add(nodeSearch);
                    }
                }
            }

            // Previus and Node are cleared on every listed node before GetNoRepeatedPaths walks
            // the graph from start to end.
            foreach (var cNode in _ISOAnalyzerNodes)
            {
                cNode.Previus = null;
                cNode.Node = null;
            }

            links = start.GetNoRepeatedPaths(end);

            // Steps on a found path are marked for calculation by setting OmitCalculation to
            // false. The start and end nodes carry no step and are skipped.
            foreach (var cLink in links)
            {
                Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode cLinkNode = (Obnotec.ISIS.ISOAnalyzer.Data.NodePath.ISOAnalyzerNode)cLink;
                if (!Object.ReferenceEquals(cLinkNode.Step, null))
                {
                    cLinkNode.Step.OmitCalculation = false;
                }
            }

            return links;
        }

        /// <summary>
        /// Runs one step through tokenizing, parsing, post-processor bookkeeping, optional grouping
        /// of functions that share a block, interpretation and action calculation. The errors and
        /// warnings from each stage are gathered into a new channel result. It reads and updates
        /// the shared _Context, resetting its block counter and execution time at the end.
        /// </summary>
        private ISOAnalyzerChannelResult InterpretStep(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _SynchroStep, int _Channel, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _Context, Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ILanguage _Language, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _VariableSettings)
        {
            ISOAnalyzerChannelResult cChannelResult = new ISOAnalyzerChannelResult();
            cChannelResult.Channel = _Channel;

            // The program context passed to the parser and the interpreter carries the channel and
            // whether the program has paths.
            Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context = new Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext();
            context.Channel = _Channel;
            context.HasPaths = _Context.ProgramDefinition.HasPaths;

            Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer cTokenizer = new Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer(this.Config);
            IEnumerable<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block> blocks = cTokenizer.Tokenize(_SynchroStep);

            cChannelResult.Errors.AddRange(cTokenizer.TokenizerErrors);
            cChannelResult.Warnings.AddRange(cTokenizer.TokenizerWarnings);

            Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.SyntaxAnalyzer cSyntaxAnalyzer = new Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.SyntaxAnalyzer(_Context.AnalysisOptions, _Language, this.Config);
            List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> cParsedResults = cSyntaxAnalyzer.ParseBlocks(blocks, context).ToList();

            cChannelResult.Errors.AddRange(cSyntaxAnalyzer.Errors);
            cChannelResult.Warnings.AddRange(cSyntaxAnalyzer.Warnings);

            //Se guardan los bloques que necesita el postprocesador
            if (_Context.AnalysisOptions.WriteMCode)
            {
                foreach (var cFunction in cParsedResults)
                {
                    foreach (Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute cAttribute in cFunction.GetType().GetCustomAttributes(typeof(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute), true).Cast<Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute>())
                    {
                        if (cAttribute.PostProcessor)
                        {
                            Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.PostProcessorData cData = new Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.PostProcessorData();
                            cData.Block = cFunction.Block;
                            _SynchroStep.PostProcessorData.Add(cData);
                        }
                    }
                }
            }

            // After these lines the flag is true whenever WriteMCode is set. If OnlyPostProcessor
            // is also set, the step stops here with its tokenizer and parser messages and
            // post-processor blocks, but with no interpretation results. On every other path the
            // flag is cleared before interpretation.
            if (!this.mUsePostInterpreter)
            {
                if (_Context.AnalysisOptions.WriteMCode)
                {
                    this.mUsePostInterpreter = true;
                }
            }

            if (_Context.AnalysisOptions.OnlyPostProcessor && this.mUsePostInterpreter)
            {
                return cChannelResult;
            }

            this.mUsePostInterpreter = false;

            //Se agrupan las funciones que se ejecutan en paralelo en el mismo bloque
            if (_Context.AnalysisOptions.ParallelFunctions)
            {
                List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> cParallelCandidates = cParsedResults.Where(w => w.CanBeParallel).ToList();

                int cLastIndex = -1;
                for (int i = 0; i < cParallelCandidates.Count; i++)
                {
                    var cFunction = cParallelCandidates[i];
                    // Any earlier candidate with the same block would already have grouped
                    // cFunction, so cFunction is always the group's first member and its partners
                    // come after it.
                    IList<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> cSameBlockFunctions = cParallelCandidates.Where(w => !Object.ReferenceEquals(w, cFunction) && Object.ReferenceEquals(w.Block, cFunction.Block)).ToList();

                    if (cSameBlockFunctions.Any())
                    {
                        Obnotec.TISIS.ISOAnalyzer.Functions.ParallelFunctions cParallel = new Obnotec.TISIS.ISOAnalyzer.Functions.ParallelFunctions();
                        cParallel.Block = cFunction.Block;
                        cParallel.Functions.Add(cFunction);
                        cParallel.Functions.AddRange(cSameBlockFunctions);

                        var cLastFunction = cParallel.Functions.Last();
                        foreach (var cGroupedFunction in cParallel.Functions.Where(w => !Object.ReferenceEquals(w, cLastFunction)))
                        {
                            cParsedResults.Remove(cGroupedFunction);
                            cParallelCandidates.Remove(cGroupedFunction);
                        }

                        int cIndex = cParsedResults.IndexOf(cLastFunction);
                        cParsedResults[cIndex] = cParallel;
                        cParallelCandidates.Remove(cLastFunction);

                        // Setting i to cLastIndex makes the loop continue at cLastIndex + 1, the
                        // first position left unchecked after the removals. For example, after
                        // grouping B and C at i = 1 with cLastIndex 0, the list is A, D and i = 1
                        // now points to D.
                        i = cLastIndex;
                    }
                    else
                    {
                        cLastIndex = i;
                    }
                }
            }

            Obnotec.TISIS.ISOAnalyzer.Interpreter.Interpreter cInterpreter = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Interpreter(_Context, this.Config);

            // If M-code output is requested while the channel has tool compensation active, an
            // error is reported on the first parsed block, and the step is still interpreted.
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel cChannelState = _Context.ChannelStates.FirstOrDefault(w => w.Key == _Channel).Value;
            if (cChannelState != null)
            {
                if (_Context.AnalysisOptions.WriteMCode && cParsedResults.Count > 0 && cChannelState.ToolCompensation != Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation.None)
                {
                    cChannelResult.Errors.Add(new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException("", cParsedResults[0].Block, null));
                }
            }

            // The interpreter is built on the shared _Context, and this step's execution time is
            // read from that context afterwards.
            List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> cInterpreteData = cInterpreter.Interprete(cParsedResults, context, _VariableSettings).ToList();

            cChannelResult.Errors.AddRange(cInterpreter.InterpretationErrors);
            cChannelResult.Warnings.AddRange(cInterpreter.InterpretationWarnings);

            // The step takes the execution time gathered in the context. The counter and the time
            // are then reset, so the next step's time starts at zero.
            _Context.BlockCounter = 0;
            _SynchroStep.ExecutionTime = _Context.ExecutionTime;
            _Context.ExecutionTime = new TimeSpan();

            //Se calculan las acciones de máquina del paso
            new Obnotec.TISIS.ISOAnalyzer.ActionCalculator.ActionCalculator().Calculate(_SynchroStep, cInterpreteData, _Context.AnalysisOptions);

            cChannelResult.InterpretationResults = cInterpreteData.ToList();

            cChannelResult.Errors.AddRange(_SynchroStep.ActionCalculateResult.Errors);
            cChannelResult.Warnings.AddRange(_SynchroStep.ActionCalculateResult.Warnings);

            return cChannelResult;
        }

        #region LOAD VARIABLES 

        /// <summary>
        /// Splits the part variables: non-GLOBAL ones go into a flat map by Number, and GLOBAL ones
        /// become VariableValue entries in a map by Id and then Number. A later variable with the
        /// same key replaces an earlier one.
        /// </summary>
        private void InitMachineVariables(System.Collections.ObjectModel.ObservableCollection<Obnotec.DNCLib.Part.Data.PartVariableValue> _PartVariables)
        {
            System.Collections.Generic.Dictionary<int, Obnotec.DNCLib.Part.Data.PartVariableValue> cMachineVariables = new Dictionary<int, Obnotec.DNCLib.Part.Data.PartVariableValue>();
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.IDictionary<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue>> cMachineIndexedVariables = new Dictionary<int, System.Collections.Generic.IDictionary<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue>>();

            foreach (Obnotec.DNCLib.Part.Data.PartVariableValue cVariable in _PartVariables)
            {
                if (cVariable.Type != Obnotec.DNCLib.Part.Data.EnumPartVariableType.GLOBAL)
                {
                    cMachineVariables[cVariable.Number] = cVariable;
                    continue;
                }

                if (!cMachineIndexedVariables.ContainsKey(cVariable.Id))
                {
                    cMachineIndexedVariables.Add(cVariable.Id, new Dictionary<int, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue>());
                }

                cMachineIndexedVariables[cVariable.Id][cVariable.Number] = GetVariableValue(cVariable, _PartVariables);
            }

            this.mMachineVariables = cMachineVariables;
            this.mMachineIndexedVariables = cMachineIndexedVariables;
        }

        /// <summary>
        /// Builds the interpreter's VariableValue for a part variable. The numeric value comes from
        /// GetVarNumber, and both VarNo and Number take the part variable's Number.
        /// </summary>
        private Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue GetVariableValue(Obnotec.DNCLib.Part.Data.PartVariableValue _PartVariableValue, System.Collections.Generic.IList<Obnotec.DNCLib.Part.Data.PartVariableValue> _PartVariables)
        {
            Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue rresult = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue();

            rresult.Value = GetVarNumber(_PartVariableValue, _PartVariables);
            rresult.HasDecimal = _PartVariableValue.HasDecimal;
            rresult.Address = _PartVariableValue.Address;
            rresult.Id = _PartVariableValue.Id;
            rresult.VarNo = _PartVariableValue.Number;
            rresult.Number = _PartVariableValue.Number;

            return rresult;
        }

        /// <summary>
        /// GetNumericValue receives the whole variable list. A null result becomes 0, so a variable
        /// without a numeric value reads as zero.
        /// </summary>
        private double GetVarNumber(Obnotec.DNCLib.Part.Data.PartVariableValue _VariableValue, System.Collections.Generic.IList<Obnotec.DNCLib.Part.Data.PartVariableValue> _PartVariables)
        {
            double? cVarNumber = _VariableValue.GetNumericValue(_PartVariables);

            if (cVarNumber.HasValue)
            {
                return cVarNumber.Value;
            }

            return 0;
        }

        #endregion LOAD VARIABLES

        #endregion Private methods
    }
}
