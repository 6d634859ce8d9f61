// The step tree the gantt's operation elements match synchronized steps and
// operations by: a step's block has its operations' blocks as children, in text order.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>
    /// A block of the step tree: the block of a synchronized step, or the block of one of its
    /// operations (whose parent is the step's block). There is one block per step and per
    /// operation, so blocks compare by reference.
    /// </summary>
    public sealed class ISOStepBlock
    {
        private static readonly ConditionalWeakTable<ProgramEditor.SynchronizedStep, ISOStepBlock> s_StepBlocks = new ConditionalWeakTable<ProgramEditor.SynchronizedStep, ISOStepBlock>();
        private static readonly ConditionalWeakTable<Operation, ISOStepBlock> s_OperationBlocks = new ConditionalWeakTable<Operation, ISOStepBlock>();

        private ISOStepBlock(ProgramEditor.SynchronizedStep _Step, Operation _Operation)
        {
            SynchronizedStep = _Step;
            Operation = _Operation;
        }

        /// <summary>The block of a synchronized step.</summary>
        public static ISOStepBlock Of(ProgramEditor.SynchronizedStep _Step)
        {
            return _Step == null ? null : s_StepBlocks.GetValue(_Step, _Key => new ISOStepBlock(_Key, null));
        }

        /// <summary>The block of an operation.</summary>
        public static ISOStepBlock Of(Operation _Operation)
        {
            return _Operation == null ? null : s_OperationBlocks.GetValue(_Operation, _Key => new ISOStepBlock(null, _Key));
        }

        /// <summary>The step of a step's block (null for an operation's block).</summary>
        public ProgramEditor.SynchronizedStep SynchronizedStep { get; }

        /// <summary>The operation of an operation's block (null for a step's block).</summary>
        public Operation Operation { get; }

        /// <summary>The block of the step holding an operation's block (set once the step's children were read).</summary>
        public ISOStepBlock Parent { get; private set; }

        /// <summary>The blocks of the step's operations, in text order (none for an operation's block).</summary>
        public IList<ISOStepBlock> Children
        {
            get
            {
                if (SynchronizedStep == null || SynchronizedStep.Operations == null)
                    return new List<ISOStepBlock>();
                List<ISOStepBlock> children = SynchronizedStep.Operations.Select(Of).ToList();
                foreach (ISOStepBlock child in children)
                {
                    child.Parent = this;
                }
                return children;
            }
        }

        /// <summary>The block of the step's first operation (null: none).</summary>
        public ISOStepBlock FirstChild => Children.FirstOrDefault();

        /// <summary>The block of the step's last operation (null: none).</summary>
        public ISOStepBlock LastChild => Children.LastOrDefault();
    }

    internal static class ISOStepBlockNames
    {
        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The step's block in the step tree.</summary>
            public ISOStepBlock Step => ISOStepBlock.Of(_Step);
        }

        extension(Operation _Operation)
        {
            /// <summary>The operation's block in the step tree.</summary>
            public ISOStepBlock Source => ISOStepBlock.Of(_Operation);
        }
    }
}
