using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Xunit;

namespace TISIS.Tests
{
    public class AnalyzerDataTests
    {
        private static MachineAction Action(double _Duration)
        {
            return new MachineAction { Duration = _Duration };
        }

        // A step as the analyzer fills it: its duration follows its actions, parallel actions
        // count with their longest member.
        [Fact]
        public void StepDurationFollowsItsActions()
        {
            ISOSynchroStep step = new ISOSynchroStep();
            ParallelMachineActions parallel = new ParallelMachineActions();
            parallel.MachineActions.Add(Action(2.0));
            parallel.MachineActions.Add(Action(5.5));
            step.MachineActions.Add(parallel);
            MachineAction dwell = Action(1.5);
            step.MachineActions.Add(dwell);

            Assert.Equal(7.0, step.Duration);
            Assert.Equal(2, step.NumberElement);

            step.MachineActions.Remove(dwell);
            Assert.Equal(5.5, step.Duration);
        }

        // The critical path follows the longest steps (each step counts at least 1000); the
        // longest path follows the most actions.
        [Fact]
        public void PathSearchesChooseTheHeaviestBranch()
        {
            ISOAnalyzerNode start = new ISOAnalyzerNode();
            ISOAnalyzerNode shortBranch = new ISOAnalyzerNode { ISOSynchroStep = new ISOSynchroStep() };
            shortBranch.ISOSynchroStep.MachineActions.Add(Action(500));
            shortBranch.ISOSynchroStep.MachineActions.Add(Action(100));
            ISOAnalyzerNode longBranch = new ISOAnalyzerNode { ISOSynchroStep = new ISOSynchroStep() };
            longBranch.ISOSynchroStep.MachineActions.Add(Action(2500));
            ISOAnalyzerNode end = new ISOAnalyzerNode();
            start.ChildNodes.Add(shortBranch);
            start.ChildNodes.Add(longBranch);
            shortBranch.ChildNodes.Add(end);
            longBranch.ChildNodes.Add(end);

            Assert.Equal(new List<NodeBase> { start, longBranch, end }, NodePathFinding.FindCriticalPath(start, end));
            Assert.Equal(new List<NodeBase> { start, shortBranch, end }, NodePathFinding.FindLongestPath(start, end));
        }

        // Code elements compare on their key text and type only; blocks compare element by element.
        [Fact]
        public void CodeElementsCompareOnKeyAndType()
        {
            CodeElement x10 = new CodeElement();
            x10.Key.Value = "X";
            x10.Value.Value = "10";
            CodeElement x20 = new CodeElement();
            x20.Key.Value = "X";
            x20.Value.Value = "20";
            CodeElement y10 = new CodeElement();
            y10.Key.Value = "Y";
            y10.Value.Value = "10";

            Assert.Equal(x10, x20);
            Assert.NotEqual(x10, y10);
            Assert.Equal("X:10", x10.ToString());
            Assert.Same(x10, x10.Key.CodeElement);

            Block first = new Block();
            first.CodeElements.AddRange(new[] { x10, y10 });
            Block second = new Block();
            second.CodeElements.AddRange(new[] { x20, y10 });
            Block swapped = new Block();
            swapped.CodeElements.AddRange(new[] { y10, x10 });
            Assert.Equal(first, second);
            Assert.NotEqual(first, swapped);
        }

        // A parameter holds a value only once one is set; reading an empty one is an error.
        [Fact]
        public void FunctionParameterWithoutValueRefusesToBeRead()
        {
            FunctionParameter<string> parameter = new FunctionParameter<string>("F", null, null);
            Assert.False(parameter.HasVariable);
            Assert.Throws<ISOAnalyzerNoVariableException>(() => parameter.Value);

            parameter.Value = "0.1";
            Assert.True(parameter.HasVariable);
            Assert.Equal("0.1", parameter.Value);
            Assert.Equal(typeof(string), parameter.ParameterType);
        }
    }
}
