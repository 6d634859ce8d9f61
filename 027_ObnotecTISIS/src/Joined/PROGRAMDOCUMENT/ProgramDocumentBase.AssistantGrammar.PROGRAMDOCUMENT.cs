// The analysis names the automatic assistants of ProgramDocumentBase.ISOAssistants.cs
// (RefreshPartVariableInitAssistants) read: the interpreter result of an editor's analysis result, the
// module results (with the mode functions they define), the channel's active mode counters by function,
// the rapid feed function, the feed mode usable for a result; and the names the ISO plot
// (ProgramDocumentBase.RunIsoAnalysis.cs) reads on a synchronised step and a machine action.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// The interpreter result of a module (a program file as a whole) with the mode functions it defines.
    /// </summary>
    public class Module : Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult
    {
        private readonly List<KeyValuePair<int, IFunction>> m_DefinedModeFunctions = new List<KeyValuePair<int, IFunction>>();

        /// <summary>The mode functions the module defines, with the channel each is defined for.</summary>
        public IList<KeyValuePair<int, IFunction>> DefinedModeFunctions
        {
            get { return m_DefinedModeFunctions; }
        }

        /// <summary>
        /// The function attributes of the mode functions defined for the channel (every channel for -1), as
        /// their classes declare them.
        /// </summary>
        public List<FunctionAttribute> GetDefinedModeFunctions_Attributes(int _ChannelId)
        {
            return m_DefinedModeFunctions
                .Where(p => p.Value != null && (_ChannelId == -1 || p.Key == _ChannelId))
                .SelectMany(p => p.Value.GetType().GetCustomAttributes(typeof(FunctionAttribute), true).OfType<FunctionAttribute>())
                .ToList();
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The modal functions whose activity a channel counts (<see cref="AssistantGrammarExtensions"/>).</summary>
    public enum EnumFunction
    {
        RapidFeed,
    }

    /// <summary>The rapid feed function (as the function attribute of the feed modes).</summary>
    public class RapidFeed : FunctionAttribute
    {
        public RapidFeed()
        {
            Name = nameof(RapidFeed);
        }
    }

    public static class AssistantGrammarExtensions
    {
        private static readonly ConditionalWeakTable<InterpretationDataChannel, int[]> s_ModeCounters = new ConditionalWeakTable<InterpretationDataChannel, int[]>();

        extension(ISOTextEditor.Data.IsoAnalyzerResult _Result)
        {
            /// <summary>The interpreter result of the analysis result: its first result of the interpreter's type.</summary>
            public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _iInterpreterResult
            {
                get
                {
                    return _Result.InterpreterResult != null
                        ? _Result.InterpreterResult.OfType<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult>().FirstOrDefault()
                        : null;
                }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
        {
            /// <summary>The interpretation state after the result (its start state when no end state was registered).</summary>
            public InterpretationDataGeneral InterpretationData => _Result.InterpretationDataAfter ?? _Result.InitialInterpretationData;
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>How many times each modal function (indexed by <see cref="EnumFunction"/>) is active on the channel.</summary>
            public int[] _ListModesActif => s_ModeCounters.GetValue(_Channel, c => new int[Enum.GetValues(typeof(EnumFunction)).Length]);
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _Step)
        {
            /// <summary>The number of the synchronised step (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep.StepIndex"/>).</summary>
            public int SynchronizationStep => _Step.StepIndex;
        }

        extension(MachineAction _Action)
        {
            /// <summary>The time the action takes (<see cref="MachineAction.Duration"/>).</summary>
            public double ActionTime => _Action.Duration;
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The document's part file.</summary>
        protected PartFile _Part
        {
            get { return this.PartFile; }
        }

        /// <summary>
        /// The feed mode usable for an interpreter result on the machine type: the feed mode current on the
        /// result's first channel after it; per revolution (G95) when the result carries no channel state.
        /// </summary>
        protected static EnumFeedMode GetEnumFeedModeForTypeUsable(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result, Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            InterpretationDataGeneral state = _Result != null ? _Result.InterpretationData : null;
            InterpretationDataChannel channel = state != null && state.InterpretationDataChannels != null
                ? state.InterpretationDataChannels.Values.FirstOrDefault(c => c != null)
                : null;
            return channel != null ? channel.CurrentFeedMode : EnumFeedMode.G95;
        }

        /// <summary>The feed mode usable for the part's data on the machine type: per revolution (G95).</summary>
        protected static EnumFeedMode GetEnumFeedModeForTypeUsable(object _PartData, Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            return EnumFeedMode.G95;
        }
    }

    public static class PartFileDataLiftExtensions
    {
        extension(PartFile _Part)
        {
            /// <summary>The part's data handed on with it (its information).</summary>
            public object DataLift => _Part.PartInfos;
        }
    }
}
