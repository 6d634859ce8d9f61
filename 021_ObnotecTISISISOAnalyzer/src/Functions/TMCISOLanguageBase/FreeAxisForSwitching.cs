/*
 * Interprets a free-axis-for-switching call. Each optional axis parameter X, Y, Z, A, B and C is
 * turned into an axis name such as "X2" and checked against the usual names of the axes of every
 * channel in the machine definition. The names that exist are concatenated into one string. The Q
 * parameter must name a channel that exists and is not the active one, and an error is recorded
 * when Q is absent. The single result holds snapshots taken before and after, plus one action
 * block with an AxisSwitchAction of kind Free for the active channel, and that same action is also
 * registered with the interpretation data. CreateInstance gives one instance per parsed code
 * element, and the function reports a Synchrone synchronization constraint.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    #region - Axis for switch function -

    /// <summary>
    /// The ISOAnalyzerFreeAxisForSwitching function.
    /// </summary>
    [ISIS.ISOAnalyzer.Data.Functions.Function(Name = "ISOAnalyzerFreeAxisForSwitchingName")]
    public class FreeAxisForSwitching : SimpleFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FreeAxisForSwitching"/> class.
        /// </summary>
        public FreeAxisForSwitching()
        {
            // Each parameter is created with its code letter, and Interprete hardcodes the same
            // letters as prefixes when it builds axis names, so a letter changed here must also be
            // changed there.
            this.AxisX = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("X");
            this.AxisY = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("Y");
            this.AxisZ = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("Z");
            this.AxisA = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("A");
            this.AxisB = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("B");
            this.AxisC = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("C");
            // Q carries a channel number; unlike the axes, its attribute does not mark it
            // optional, and Interprete records an error when it has no value.
            this.SynchronizedChannel = new ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int>("Q");
        }

        /// <summary>
        /// Gets or sets the axis x.
        /// </summary>
        /// <value>
        /// The axis x.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisXName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 1, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisX { get; set; }

        /// <summary>
        /// Gets or sets the axis y.
        /// </summary>
        /// <value>
        /// The axis y.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisYName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 2, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisY { get; set; }

        /// <summary>
        /// Gets or sets the axis z.
        /// </summary>
        /// <value>
        /// The axis z.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisZName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 3, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisZ { get; set; }

        /// <summary>
        /// Gets or sets the axis A.
        /// </summary>
        /// <value>
        /// The axis A.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisAName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 4, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisA { get; set; }

        /// <summary>
        /// Gets or sets the axis B.
        /// </summary>
        /// <value>
        /// The axis B.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisBName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 5, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisB { get; set; }

        /// <summary>
        /// Gets or sets the axis C.
        /// </summary>
        /// <value>
        /// The axis C.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisCName", Description = "ISOAnalyzerFreeAxisForSwitchingDescription", LineOrder = 6, IsOptional = true)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisC { get; set; }

        /// <summary>
        /// Gets or sets the synchronized channel.
        /// </summary>
        /// <value>
        /// The synchronized channel.
        /// </value>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingSynchronizedChannelName", Description = "ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription", LineOrder = 7)]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> SynchronizedChannel { get; set; }

        /// <summary>
        /// Interpretes the specified interpretation data.
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data.</param>
        /// <returns>
        /// The result of the interpretation.
        /// </returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Only one result is ever produced; it is added to the list first and filled in
            // afterwards, and the list is what gets returned.
            List<InterpreterResult> interpreterResults = new List<InterpreterResult>();
            InterpreterResult result = new InterpreterResult();
            interpreterResults.Add(result);

            result.Function = this;
            // The start snapshot is taken before the switch action is registered below, so it
            // shows the state without that action.
            result.StartState = _InterpretationData.GenerateSnapshotState();

            // Collects the valid axis names with no separator; for example, valid X1 and Z1 give
            // "X1Z1". It stays empty when no axis parameter is given or none of the given axes
            // exists.
            string axes = string.Empty;

            if (this.AxisX.HasValue)
            {
                // The name is the letter followed by the integer value, so AxisX = 1 gives "X1". A
                // match in any channel passes, not only in the active channel.
                string axisName = "X" + this.AxisX.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                       _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    // An unknown axis is reported at the parameter's own code element and left out
                    // of the axes string, and interpretation goes on.
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisX.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }
                
            // The Y, Z, A, B and C blocks repeat the X check with their own letter, so names
            // appear in the string in the order of these blocks.
            if (this.AxisY.HasValue)
            {
                string axisName = "Y" + this.AxisY.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                     _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisY.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }

            if (this.AxisZ.HasValue)
            {
                string axisName = "Z" + this.AxisZ.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                     _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisZ.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }

            if (this.AxisA.HasValue)
            {
                string axisName = "A" + this.AxisA.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                       _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisA.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }

            if (this.AxisB.HasValue)
            {
                string axisName = "B" + this.AxisB.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                     _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisB.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }

            if (this.AxisC.HasValue)
            {
                string axisName = "C" + this.AxisC.Value;
                if (!_InterpretationData.MachineDefinition.Channels.Any(_Channel =>
                     _Channel.Value.Axes.Any(_A => _A.Value.UsualName == axisName)))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = this.AxisC.CodeElement });
                }
                else
                {
                    axes += axisName;
                }
            }

            if (this.SynchronizedChannel.HasValue)
            {
                int syncChannel = SynchronizedChannel.Value;
                // The two checks are independent, so a Q that equals the active channel and is
                // also missing from the definition yields two errors.
                if (syncChannel == _InterpretationData.ActiveChannel)
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterSameChannelNumber") { CodeElement = this.SynchronizedChannel.CodeElement });
                }

                if (!_InterpretationData.MachineDefinition.Channels.ContainsKey(syncChannel))
                {
                    result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterNoChannelNumber") { CodeElement = this.SynchronizedChannel.CodeElement });
                }
            }
            else
            {
                // A missing Q is reported at the function's own code element, since there is no
                // parameter element to point to.
                result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterMissQParameter") { CodeElement = this.CodeElement });
            }


            // The action is built and added whether or not errors were recorded above. Duration is
            // zero, and Path is the active channel rather than the Q channel.
            AxisSwitchAction switchAct = new AxisSwitchAction
            {
                Duration = 0,
                Function = this,
                Path = _InterpretationData.ActiveChannel,
                SwitchAxes = axes,
                SwitchAction = AxisSwitchAction.EnumSwitchAction.Free
            };

            result.ActionBlocks.Add(new ActionBlock { MachineActions = new List<MachineAction> { switchAct } });
            // Registering the action changes the interpretation data, so the end snapshot has to
            // be taken after this call to include it.
            _InterpretationData.AddAxisSwistchAction(switchAct);
            result.EndState = _InterpretationData.GenerateSnapshotState();

            return interpreterResults;
        }

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="_FunctionCodeElement">The code element of the function.</param>
        /// <returns>
        /// An instance of the interpretable function.
        /// </returns>
        public override IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // Returns a new instance for each code element; the constructor gives it its own
            // parameter objects.
            return new FreeAxisForSwitching { CodeElement = _FunctionCodeElement };
        }

        /// <summary>
        /// The synchronization constraint.
        /// </summary>
        public override ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                // The same constraint applies to every instance.
                return ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.Synchrone;
            }
        }
    }

    #endregion - Axis for switch function -
}
