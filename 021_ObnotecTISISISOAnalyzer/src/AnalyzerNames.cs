using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The analyzer names parts of the data model (Obnotec.ISIS.ISOAnalyzer.Data) by other names
    /// than the model declares; these join each name to the declared member.
    /// </summary>
    internal static class AnalyzerNames
    {
        extension(ISOAnalyzerNode _Node)
        {
            /// <summary>Step of the node (<see cref="ISOAnalyzerNode.ISOSynchroStep"/>).</summary>
            internal ISOSynchroStep Step
            {
                get { return _Node.ISOSynchroStep; }
                set { _Node.ISOSynchroStep = value; }
            }

            /// <summary>Nodes that follow this one (<see cref="NodeBase.ChildNodes"/>).</summary>
            internal List<NodeBase> Next
            {
                get { return _Node.ChildNodes; }
            }

            /// <summary>Stored result of the critical path search (<see cref="NodeBase.CriticalPath"/>).</summary>
            internal List<NodeBase> Previus
            {
                get { return _Node.CriticalPath; }
                set { _Node.CriticalPath = value; }
            }

            /// <summary>Stored result of the longest path search (<see cref="NodeBase.LongestPath"/>).</summary>
            internal List<NodeBase> Node
            {
                get { return _Node.LongestPath; }
                set { _Node.LongestPath = value; }
            }

            /// <summary>
            /// Path from this node to the end node through which the steps take the longest
            /// (<see cref="NodePathFinding.FindCriticalPath"/>); each node appears on it once.
            /// </summary>
            internal List<NodeBase> GetNoRepeatedPaths(NodeBase _End)
            {
                return NodePathFinding.FindCriticalPath(_Node, _End);
            }
        }

        extension(ISOSynchroStep _Step)
        {
            /// <summary>Axes the step uses (<see cref="ISOSynchroStep.UsedAxes"/>).</summary>
            internal List<Axis> Axes
            {
                get { return _Step.UsedAxes; }
            }

            /// <summary>Channels the step is synchronised with (<see cref="ISOSynchroStep.LinkedChannel"/>).</summary>
            internal List<int> LinkedChannels
            {
                get { return _Step.LinkedChannel; }
            }

            /// <summary>Machine actions of the step (<see cref="ISOSynchroStep.MachineActions"/>).</summary>
            internal System.Collections.ObjectModel.ObservableCollection<MachineAction> UpdatedActions
            {
                get { return _Step.MachineActions; }
            }

            /// <summary>Blocks kept for the post processor (<see cref="ISOSynchroStep.PostProcessorDatas"/>).</summary>
            internal List<PostProcessorData> PostProcessorData
            {
                get { return _Step.PostProcessorDatas; }
            }

            /// <summary>Machine positions of the axes at the start of the step (<see cref="ISOSynchroStep.AxesMachinePositions"/>).</summary>
            internal Dictionary<Axis, double> StartAxisPositions
            {
                get { return _Step.AxesMachinePositions; }
                set { _Step.AxesMachinePositions = value; }
            }
        }

        extension(ActionBlock _Block)
        {
            /// <summary>Machine actions of the block (<see cref="ActionBlock.MachineActions"/>).</summary>
            internal IList<MachineAction> Actions
            {
                get { return _Block.MachineActions; }
            }
        }

        extension(LockElement _Lock)
        {
            /// <summary>Leading axis of the lock (<see cref="LockElement.LeaderAxis"/>).</summary>
            internal Axis FirstAxis
            {
                get { return _Lock.LeaderAxis; }
            }

            /// <summary>Following axis of the lock (<see cref="LockElement.FollowerAxis"/>).</summary>
            internal Axis SecondAxis
            {
                get { return _Lock.FollowerAxis; }
            }
        }

        extension(PostProcessorData _Data)
        {
            /// <summary>Block kept for the post processor (<see cref="PostProcessorData.FunctionBlock"/>).</summary>
            internal Block Block
            {
                get { return _Data.FunctionBlock; }
                set { _Data.FunctionBlock = value; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine, by number (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> Tools
            {
                get { return _Machine.ToolInformations; }
            }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>Functions of this kind may run in parallel (<see cref="IInterpretableFunction.Parallelizable"/>).</summary>
            internal bool CanBeParallel
            {
                get { return _Function.Parallelizable; }
            }
        }

        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>Machine position of the axis (<see cref="IAxisCoordinateValue.MachineCoordinate"/>).</summary>
            internal double Position
            {
                get { return _Value.MachineCoordinate; }
            }
        }
    }
}
